/*
 * Holds the output of a 3D plot: the SED-ML plot definition, a list of surfaces held as Tripple
 * values of arrays, and separate x, y and z label lists, in a serializable form.
 */
using System;
using System.Collections.Generic;
using libSedML;

namespace libSedMLRunner
{
    [Serializable()]
    public class Plot3DResult : RunResult
    {
        public Plot3DResult() { }
        /// <summary>
        /// The curves argument is stored as Surfaces.
        /// </summary>
        public Plot3DResult(Plot3D plot, List<Tripple<double[]>> curves, List<string> xlabels, List<string> ylabels, List<string> zlabels)
            : this()
        {
            this.Plot = plot;
            this.Surfaces = curves;
            this.XLabels = xlabels;
            this.YLabels = ylabels;
            this.ZLabels = zlabels;
        }

        public List<string> XLabels { get; set; }
        public List<string> YLabels { get; set; }
        public List<string> ZLabels { get; set; }
        public Plot3D Plot { get; set; }
        public List<Tripple<double[]>> Surfaces { get; set; }
    }
}
