/*
 * Internal subclass that only passes its message on; callers outside the assembly catch it as
 * EMatrixException.
 */
namespace Pelrotra {
    internal class EMatrixIndexOutOfBounds : EMatrixException {
        public EMatrixIndexOutOfBounds(string str) : base(str) { }
    }
}
