using System.Collections;

namespace SimulationToolAPI.Utils
{
    /// <summary>
    /// The model simulator the host shares with its plugins. Name lists hold strings; getValue and
    /// setValue accept every name they contain, and "init(X)" for a floating species' initial value.
    /// </summary>
    public interface ISimulator
    {
        bool HasModel { get; }

        ArrayList getBoundarySpeciesNames();
        ArrayList getGlobalParameterNames();
        ArrayList getFloatingSpeciesInitialConditionNames();

        /// <summary>
        /// Columns of simulate(): "time" first, then the floating species, unless changed.
        /// </summary>
        ArrayList getSelectionList();
        void setSelectionList(ArrayList selectionList);

        ArrayList getSteadyStateSelectionList();
        void setSteadyStateSelectionList(ArrayList selectionList);

        double getValue(string name);
        void setValue(string name, double value);

        /// <summary>
        /// Moves the model to its steady state and returns the remaining size of the rates.
        /// </summary>
        double steadyState();
        double[] computeSteadyStateValues();

        void reset();
        void setTimeStart(double timeStart);
        void setTimeEnd(double timeEnd);
        void setNumPoints(int numPoints);
        double[,] simulate();
    }
}
