/*
 * Carries the settings for a scan in one mutable object with no logic or checks of its own: a
 * simulator, output names, a time range, a point count and two parameter names with value lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanPlugin
{
        public class ScanArguments
        {
            public bool LogX { get; set; }
            public bool LogY { get; set; }
            public SimulationToolAPI.Utils.ISimulator Simulator { get; set; }
            /// <summary>
            /// The list properties have no initializer, so they stay null until a caller assigns
            /// them.
            /// </summary>
            public List<string> Output { get; set; }
            public bool IsTwoParameter { get; set; }
            public bool CalculateSteadyState { get; set; }
            public int NumPoints { get; set; }
            public double TimeStart { get; set; }
            public double TimeEnd { get; set; }
            public string FirstParameter { get; set; }
            public List<double> FirstValues { get; set; }
            public string SecondParameter { get; set; }
            public List<double> SecondValues { get; set; }
    }
}
