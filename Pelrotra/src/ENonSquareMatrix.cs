/*
 * Internal exception that adds nothing beyond the message given to EMatrixException, through which
 * external code catches it.
 */
namespace Pelrotra {
    internal class ENonSquareMatrix : EMatrixException {
        public ENonSquareMatrix(string str) : base(str) { }
    }
}
