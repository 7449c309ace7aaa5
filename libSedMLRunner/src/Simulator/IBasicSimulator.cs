using System.Collections.Generic;

namespace libSedMLRunner.Simulator
{
    /// <summary>
    /// The simulator a SED-ML simulation or change acts on. libSedML's Simulation.Simulate and
    /// SetValue.ApplyNthChange take it, so this file is compiled into the libSedML assembly, which
    /// libSedMLRunner references (see stubs/libSedML/libSedML.csproj).
    /// </summary>
    public interface IBasicSimulator
    {
        /// <summary>Ids of the values getSelectedValues and simulateEx return, in column order.</summary>
        List<string> SelectionList { get; }
        void setValue(string id, double value);
        /// <summary>Advances by step and returns the new time.</summary>
        double oneStep(double now, double step);
        double[] getSelectedValues();
        double steadyState();
        double getValue(string id);
        void setTolerances(double aTol, double rTol, int maxSteps);
        /// <summary>Time course: rows = points, columns = SelectionList.</summary>
        double[,] simulateEx(double timeStart, double timeEnd, int numPoints);
        void reset();
    }
}
