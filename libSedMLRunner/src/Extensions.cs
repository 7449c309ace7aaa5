namespace libSedMLRunner
{
    public static class Extensions
    {
        /// <summary>Turns jagged rows into a rectangular array (rows x columns of the first row).</summary>
        public static double[,] ToSqare(this double[][] rows)
        {
            int numCols = rows.Length == 0 ? 0 : rows[0].Length;
            var result = new double[rows.Length, numCols];
            for (int row = 0; row < rows.Length; row++)
                for (int col = 0; col < numCols; col++)
                    result[row, col] = rows[row][col];
            return result;
        }
    }
}
