/*
 * Holds a SED-ML report as a table of named columns of doubles, with row access and conversion to
 * NuML through CSVUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libSBRML;
using libSedML;
using libSBRML.NuML;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CompareData;

namespace libSedMLRunner
{
    [Serializable()]
    public class ReportResult : RunResult
    {
        /// <summary>
        /// Restores the report, headers and columns from the serialization keys _Report, _Headers
        /// and _Columns.
        /// </summary>
        protected ReportResult(SerializationInfo info, StreamingContext context)
        {
            this.Report = (libSedML.Report)info.GetValue("_Report", typeof(libSedML.Report));
            this.Headers = (List<string>)info.GetValue("_Headers", typeof(List<string>));
            this.Columns = (List<double[]>)info.GetValue("_Columns", typeof(List<double[]>));
        }

        /// <summary>
        /// Chains to the parameterless constructor, then replaces its empty lists with the given
        /// ones.
        /// </summary>
        public ReportResult(Report report, List<string> headers, List<double[]> columns) : this()
        {
            this.Report = report;
            this.Headers = headers;
            this.Columns = columns;
        }

        public ReportResult()
        {
            this.Headers = new List<string>();
            this.Columns = new List<double[]>();
        }

        public Report Report { get; set; }
        public List<string> Headers { get; set; }
        public List<double[]> Columns { get; set; }

        public int NumRows
        {
            get
            {
                if (Columns == null)
                    return 0;

                // Row count is the length of the shortest column. Appending int.MaxValue keeps Min
                // from failing on an empty list; for example, columns of lengths 10 and 7 give 7.
                int minColLength = Columns.Select(item => item.Length).Concat(new int[] { int.MaxValue }).Min();

                if (minColLength == int.MaxValue)
                    minColLength = 0;

                return minColLength;
            }
        }

        public int NumColumns
        {
            get
            {
                if (Columns == null)
                    return 0;

                return Columns.Count;
            }
        }

        /// <summary>
        /// Collects element index from each column in column order. The index must be below every
        /// column's length, or array indexing throws.
        /// </summary>
        public double[] GetNthRow(int index)
        {
            double[] row = new double[NumColumns];

            for (int colIndex = 0; colIndex < NumColumns; colIndex++)
            {
                row[colIndex] = Columns[colIndex][index];
            }

            return row;
        }

        public void AddColumn(string header, double[] colData)
        {
            if(this.Headers == null)
                this.Headers = new List<string>();
            
            if(this.Columns == null)
                this.Columns = new List<double[]>();

            // A duplicate header throws before anything is added, so headers and columns stay
            // paired by position.
            if(this.Headers.Contains(header))
                throw new ArgumentException("Table already contains a header with this name", "header");
            this.Headers.Add(header);
            
            this.Columns.Add(colData);
        }

        public Numl ToNuml()
        {
            return new Numl(new CSVUtil(this.Headers, this.Columns.ToArray()));
        }
    }
}
