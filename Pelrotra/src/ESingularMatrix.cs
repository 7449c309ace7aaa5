/*
 * Internal exception that just forwards its message upward; outside the assembly, handle it by
 * catching the public EMatrixException.
 */
namespace Pelrotra {
    internal class ESingularMatrix : EMatrixException {
        public ESingularMatrix(string str) : base(str) { }
    }
}
