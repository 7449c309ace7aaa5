/*
 * Internal exception that carries only a message; being internal, it can be caught outside this
 * assembly only as EMatrixException.
 */
namespace Pelrotra {
    internal class EMatrixSizeError : EMatrixException {
        public EMatrixSizeError(string str) : base(str) { }
    }
}
