namespace Pelrotra {
    /// <summary>
    /// A dense matrix of doubles with 0-based indices; an index outside it raises
    /// EMatrixIndexOutOfBounds.
    /// </summary>
    public class Matrix {
        private readonly double[,] data;

        public Matrix(int rows, int cols) {
            if (rows < 0 || cols < 0)
                throw new EMatrixSizeError("a matrix cannot have " + rows + " rows and " + cols + " columns");
            data = new double[rows, cols];
        }

        /// <summary>Number of rows.</summary>
        public int r { get { return data.GetLength(0); } }

        /// <summary>Number of columns.</summary>
        public int c { get { return data.GetLength(1); } }

        public double this[int row, int col] {
            get { Check(row, col); return data[row, col]; }
            set { Check(row, col); data[row, col] = value; }
        }

        private void Check(int row, int col) {
            if (row < 0 || row >= r || col < 0 || col >= c)
                throw new EMatrixIndexOutOfBounds("index [" + row + ", " + col + "] is outside a " + r + " x " + c + " matrix");
        }
    }
}
