/*
 * Holds the output of a 2D plot: the SED-ML plot definition, its curves as pairs of x and y
 * arrays, and a list of labels, in a serializable form.
 */
using System;
using System.Collections.Generic;
using libSedML;
using System.Windows.Forms;

namespace libSedMLRunner
{
    [Serializable()]
    public class Plot2DResult : RunResult
    {
        public Plot2DResult() { }
        /// <summary>
        /// Stores the given lists as they are, without copying.
        /// </summary>
        public Plot2DResult(Plot2D plot, List<KeyValuePair<double[], double[]>> curves, List<string> labels)
            : this()
        {
            this.Plot = plot;
            this.Curves = curves;
            this.Labels = labels;
        }

        public Plot2D Plot { get; set; }
        public List<KeyValuePair<double[], double[]>> Curves { get; set; }

        public List<string> Labels { get; set; }
    }
}
