// Stand-in for the outside library libSBRML (NuML result documents), which cannot be had here.
// Only the members that libSedMLRunner and the libSedML stand-in call: a result document holding
// result components, each with its column names and its blocks of simulation data.
using System.Collections.Generic;
using System.Linq;
using CompareData;

namespace libSBRML.NuML
{
    public class ResultComponent
    {
        public ResultComponent(List<string> columnNames)
        {
            ColumnNames = new List<string>(columnNames);
            Dimensions = new List<double[,]>();
        }

        /// <summary>Column names of every data block, in column order.</summary>
        public List<string> ColumnNames { get; private set; }

        /// <summary>The data blocks (rows = points, columns = ColumnNames); empty until data is written.</summary>
        public List<double[,]> Dimensions { get; private set; }

        public object UserData { get; set; }
    }

    public class Numl
    {
        public Numl(ResultComponent rc)
        {
            ResultComponents = new List<ResultComponent> { rc };
        }

        /// <summary>One component from a table; its rows stop at the shortest column.</summary>
        public Numl(CSVUtil csv)
        {
            var rc = new ResultComponent(csv.Headers);
            int rows = csv.Columns.Select(c => c.Length).DefaultIfEmpty(0).Min();
            var data = new double[rows, csv.Columns.Length];
            for (int col = 0; col < csv.Columns.Length; col++)
                for (int row = 0; row < rows; row++)
                    data[row, col] = csv.Columns[col][row];
            rc.Dimensions.Add(data);
            ResultComponents = new List<ResultComponent> { rc };
        }

        public List<ResultComponent> ResultComponents { get; set; }
    }
}

namespace CompareData
{
    /// <summary>A table given as named columns.</summary>
    public class CSVUtil
    {
        public CSVUtil(List<string> headers, double[][] columns)
        {
            Headers = headers;
            Columns = columns;
        }

        public List<string> Headers { get; private set; }
        public double[][] Columns { get; private set; }
    }
}
