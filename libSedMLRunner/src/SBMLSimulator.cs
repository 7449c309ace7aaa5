using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SimulationToolAPI.Utils;

namespace libSedMLRunner
{
    /// <summary>
    /// Runs SED-ML tasks on SBML models with the simulation tool's RoadRunner; the SBML counterpart
    /// of CellMLSimulator.
    /// </summary>
    public class SBMLSimulator : ITaskSimulator, Simulator.IBasicSimulator
    {
        readonly RoadRunner roadRunner = new RoadRunner();

        /// <summary>
        /// Loads the model (unless reload is false and a model is loaded), then runs the task once, or
        /// for a repeated task once per value of its range, applying the changes before each run.
        /// Subtasks of the same model continue on the loaded model.
        /// </summary>
        public libSBRML.NuML.Numl ComputeResults(libSedML.Task task, List<string> neededVariables, bool reload = true)
        {
            if (reload || !roadRunner.HasModel)
            {
                roadRunner.loadSBML(task.Model.ModelContent);
                ArrayList selection = roadRunner.getSelectionList();
                foreach (string id in neededVariables.Where(id => !selection.Contains(id)))
                    selection.Add(id);
                roadRunner.setSelectionList(selection);
            }

            var numl = new libSBRML.NuML.Numl(new libSBRML.NuML.ResultComponent(SelectionList) { UserData = task.ModelReference });
            var repeated = task as libSedML.RepeatedTask;
            var ranges = repeated != null ? repeated.Ranges : new List<libSedML.Range>();
            int iterations = repeated != null && repeated.NestedRange != null ? repeated.NestedRange.NumElements : 1;
            for (int iterationIndex = 0; iterationIndex < iterations; iterationIndex++)
            {
                foreach (var change in task.Changes)
                    change.ApplyNthChange(iterationIndex, ranges, this);
                if (task.Simulation != null)
                    task.Simulation.Simulate(this, numl);
                foreach (var subTask in task.OrderedSubTasks)
                    numl.ResultComponents.AddRange(ComputeResults(subTask, neededVariables, subTask.ModelReference != task.ModelReference).ResultComponents);
                if (task.ResetModel)
                    reset();
            }
            return numl;
        }

        public bool CanSolveUrn(string urn)
        {
            return urn.ToLowerInvariant().Contains("sbml");
        }

        public List<string> SelectionList
        {
            get { return roadRunner.getSelectionList().Cast<string>().ToList(); }
        }

        public void setValue(string id, double value)
        {
            roadRunner.setValue(id, value);
        }

        public double oneStep(double now, double step)
        {
            roadRunner.simulateEx(now, now + step, 2);
            return now + step;
        }

        public double[] getSelectedValues()
        {
            return SelectionList.Select(roadRunner.getValue).ToArray();
        }

        public double steadyState()
        {
            return roadRunner.steadyState();
        }

        public double getValue(string id)
        {
            return roadRunner.getValue(id);
        }

        public void setTolerances(double aTol, double rTol, int maxSteps)
        {
            // RoadRunner chooses its own steps
        }

        public double[,] simulateEx(double timeStart, double timeEnd, int numPoints)
        {
            return roadRunner.simulateEx(timeStart, timeEnd, numPoints);
        }

        public void reset()
        {
            roadRunner.reset();
        }
    }
}
