/*
 * Runs SED-ML tasks against CellML models and implements the basic simulator interface on top of
 * libCellMLSimCS.CellMLSim. Every model operation is a call on that type rather than on an
 * instance, so all CellMLSimulator objects drive one shared loaded model. Each ComputeResults
 * overload first optionally resets the engine, then loads the model, builds a Numl seeded with one
 * result component over the current variable list, applies changes and simulates. Repeated tasks
 * loop over their nested range and delegate each pass to RunOnce, which may recurse back into
 * ComputeResults for sub-tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace libSedMLRunner
{
    public class CellMLSimulator : ITaskSimulator, Simulator.IBasicSimulator
    {
        /// <summary>
        /// Computes results for a single task. With no simulation attached, it runs the ordered
        /// sub-tasks recursively, always reloading, and appends their result components after the
        /// seeded one.
        /// </summary>
        public libSBRML.NuML.Numl ComputeResults(libSedML.SingleTask task, List<string> neededVariables, bool reload = true)
        {
            CellMLSimulator csim = new CellMLSimulator();

            // The model source resolves to a local path here when possible. A null path is what
            // sends loading on to the URL or in-memory branches.
            string filePath = libSedML.Util.GetLocalFileName(task.Model.Source);
            if (reload == true)
                libCellMLSimCS.CellMLSim.Reset();
            // Loads from file or URL only when the model has no changes; otherwise ModelContent is
            // loaded from memory.
            if (task.Model.ListOfChanges.Count == 0 && filePath != null)
                libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(filePath);
            else if (task.Model.ListOfChanges.Count == 0 && libSedML.Util.IsHttpSource(task.Model.Source)) 
                libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(task.Model.Source);
            else
                libCellMLSimCS.CellMLSim.LoadCellMLFromString(task.Model.ModelContent);

            //Result data structures
            libSBRML.NuML.ResultComponent rc = new libSBRML.NuML.ResultComponent(csim.SelectionList);
            // Tags the component with the task's model reference so its results can later be
            // matched to that model.
            rc.UserData = task.ModelReference;
            libSBRML.NuML.Numl resultNuml = new libSBRML.NuML.Numl(rc);

            //Apply changes
            foreach (libSedML.SetValue change in task.Changes)
            {
                // A change without its own model reference inherits the task's before it is
                // applied.
                if (string.IsNullOrEmpty(change.ModelReference))
                    change.ModelReference = task.ModelReference;

                // Single tasks have no ranges, so each change is applied as iteration 0 with an
                // empty range list.
                change.ApplyNthChange(0, new List<libSedML.Range>(), csim);
            }
            
            //Simulate
            if(task.Simulation != null) 
            {
                try
                {
                    task.Simulation.Simulate(csim, resultNuml);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Task '{0}' could not be carried out. Please make sure that the parameters of the simulation are correct.", task.Id), ex);
                }
            }
            else
            {
                foreach (var item in task.OrderedSubTasks)
                {
                    var numl = ComputeResults(item, neededVariables);
                    resultNuml.ResultComponents.AddRange(numl.ResultComponents);
                }
            }

            // Resetting happens after the results are gathered, so the returned Numl is
            // unaffected.
            if (task.ResetModel)
                csim.reset();

            return resultNuml;
        }

        /// <summary>
        /// Performs one pass of a repeated task and writes into numlResult in place. It simulates
        /// the task's own simulation, or the simulation of its only sub-task, or otherwise computes
        /// every sub-task in order. Any failure while simulating is rethrown with the task id.
        /// </summary>
        void RunOnce(libSedML.RepeatedTask task, List<string> neededVariables, Simulator.IBasicSimulator simulator, libSBRML.NuML.Numl numlResult, List<string> sIds)
        {
            libSBRML.NuML.Numl iterationRes = null;
            if (task.Simulation != null)
            {
                //One nested Uniform Time course 
                try
                {
                    iterationRes = task.Simulation.Simulate(simulator, numlResult);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Task '{0}' could not be carried out. Please make sure that the parameters of the simulation are correct.",
                        task.Id), ex);
                }
            }
            else if ((task.OrderedSubTasks.Count == 1) && task.OrderedSubTasks[0].Simulation != null)
            {
                try
                {
                    iterationRes = task.OrderedSubTasks[0].Simulation.Simulate(simulator, numlResult);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Task '{0}' could not be carried out. Please make sure that the parameters of the simulation are correct.",
                    task.Id), ex);
                }
            }
            else
            {
                foreach (var subTask in task.OrderedSubTasks)
                {
                    // A sub-task reloads the model only when it refers to a different model than
                    // the repeated task.
                    iterationRes = ComputeResults(subTask, neededVariables, task.ModelReference != subTask.ModelReference);                    

                    //The ResultComponents of the nested task have to replace the ones in the numl
                    if (numlResult.ResultComponents.Count == 1 && numlResult.ResultComponents[0].Dimensions.Count == 0)
                        numlResult.ResultComponents = iterationRes.ResultComponents;
                    else
                        numlResult.ResultComponents.AddRange(iterationRes.ResultComponents);
                }
            }

            // After a uniform time course, a fresh empty component is appended to take the next
            // pass's data.
            if (task.Simulation is libSedML.UniformTimeCourse)
                numlResult.ResultComponents.Add(new libSBRML.NuML.ResultComponent(simulator.SelectionList) { UserData = task.ModelReference });

            if (task.ResetModel)
                simulator.reset();
        }

        /// <summary>
        /// A simulator that can be reused when reload is false.
        /// </summary>
        libSedMLRunner.Simulator.IBasicSimulator LastSimulator { get; set; }

        /// <summary>
        /// Computes results for a repeated task. Without ranges it runs once; otherwise it applies
        /// all changes for each index of the nested range and then runs a pass. For example, a
        /// nested range of 5 elements gives 5 passes, with changes applied at indices 0 through 4,
        /// and every pass accumulates into the same Numl.
        /// </summary>
        public libSBRML.NuML.Numl ComputeResults(libSedML.RepeatedTask task, List<string> neededVariables, bool reload = true)
        {
            libSedMLRunner.Simulator.IBasicSimulator csim = LastSimulator;
            // A new simulator is created whenever a reload is requested or nothing is cached.
            if (reload || csim == null)
            {
                csim = new CellMLSimulator();
            }

            string filePath = libSedML.Util.GetLocalFileName(task.Model.Source);
            if (reload == true)
                libCellMLSimCS.CellMLSim.Reset();
            if (task.Model.ListOfChanges.Count == 0 && filePath != null)
            {
                libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(filePath);
            }
            else if (task.Model.ListOfChanges.Count == 0 && libSedML.Util.IsHttpSource(task.Model.Source))
                libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(task.Model.Source);
            else
            {
                libCellMLSimCS.CellMLSim.LoadCellMLFromString(task.Model.ModelContent);
            }

            // Needs at least one model variable, since the seed result component is built from the
            // variable list.
            if (csim.SelectionList == null || csim.SelectionList.Count == 0)
                throw new System.Exception("could not find any variables in the model");

            libSBRML.NuML.ResultComponent rc = new libSBRML.NuML.ResultComponent(csim.SelectionList);
            rc.UserData = task.ModelReference;
            libSBRML.NuML.Numl numlResult = new libSBRML.NuML.Numl(rc);

            if (task.Ranges.Count == 0)
            {
                //Neither range nor nested range
                RunOnce(task, neededVariables,
                                            csim,
                                            numlResult, csim.SelectionList);
                return numlResult;
            }
            else
            {
                libSedML.Range nestedRange = task.NestedRange;

                for (int iterationIndex = 0; iterationIndex < nestedRange.NumElements; iterationIndex++)
                {
                    foreach (var change in task.Changes)
                    {
                        if (string.IsNullOrEmpty(change.ModelReference))
                            change.ModelReference = task.ModelReference;

                        // Falls back to the model's own id only when the task also has no model
                        // reference.
                        if (string.IsNullOrEmpty(change.ModelReference) && task.Model != null)
                            change.ModelReference = task.Model.Id;

                        change.ApplyNthChange(iterationIndex, task.Ranges, csim);
                    }

                    RunOnce(task, neededVariables,
                                           csim,
                                           numlResult, csim.SelectionList);
                }

                return numlResult;
            }
        }

        /// <summary>
        /// Sends repeated and single tasks to their typed overloads. Any other task type is loaded,
        /// with edited content going through a temp file, and its simulation is run directly.
        /// </summary>
        public libSBRML.NuML.Numl ComputeResults(libSedML.Task task, List<string> neededVariables, bool reload = true)
        {
            libSedML.RepeatedTask repTask = task as libSedML.RepeatedTask;
            if (repTask != null)
                return ComputeResults(repTask, neededVariables, reload);
            else
            {
                libSedML.SingleTask singleTask = task as libSedML.SingleTask;
                if (singleTask != null)
                    return ComputeResults(singleTask, neededVariables, reload);
                else
                {
                    var csim = new CellMLSimulator();

                    libSBRML.NuML.Numl result;
                    string filePath = libSedML.Util.GetLocalFileName(task.Model.Source);
                    if (reload == true)
                        libCellMLSimCS.CellMLSim.Reset();
                    if (task.Model.ListOfChanges.Count == 0 && filePath != null)
                        libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(filePath);
                    else if (task.Model.ListOfChanges.Count == 0 && libSedML.Util.IsHttpSource(task.Model.Source))
                        libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(task.Model.Source);
                    else
                    {
                        // Edited content is written to a temp file here because this branch loads
                        // only from a path. The file is deleted once it is loaded.
                        string tempName = System.IO.Path.GetTempFileName();
                        System.IO.File.WriteAllText(tempName, task.Model.ModelContent);
                        libCellMLSimCS.CellMLSim.LoadCellMLFromUrl(tempName);
                        System.IO.File.Delete(tempName);
                    }
                    try
                    {
                        // The simulation receives a Numl seeded with one component over the
                        // current variables.
                        result = task.Simulation.Simulate(csim, new libSBRML.NuML.Numl(new libSBRML.NuML.ResultComponent(csim.SelectionList) { UserData = task.ModelReference }));
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Task '{0}' could not be carried out. Please make sure that the parameters of the simulation are correct.", task.Id), ex);
                    }
                    return result;
                }
            }

        }

        /// <summary>
        /// Case-insensitive substring test, so any URN containing "cellml" in any casing is
        /// accepted.
        /// </summary>
        public bool CanSolveUrn(string urn)
        {
            return urn.ToLowerInvariant().Contains("cellml");
        }

        /// <summary>
        /// Re-queried from the engine on every access, so it reflects the model currently loaded.
        /// </summary>
        public List<string> SelectionList
        {
            get
            {
                return libCellMLSimCS.CellMLSim.GetVariables();
            }
        }
        public void setValue(string id, double value)
        {
            libCellMLSimCS.CellMLSim.SetValue(id, value);
        }
        //Perform a single step:
        public double oneStep(double now, double step)
        {
            libCellMLSimCS.CellMLSim.OneStep(step);
            return now + step;
        }
        public double[] getSelectedValues()
        {
            return libCellMLSimCS.CellMLSim.GetValues();
        }
        /// <summary>
        /// The value returned is 1.0 whatever the engine call does.
        /// </summary>
        public double steadyState()
        {
            libCellMLSimCS.CellMLSim.SteadyState();
            return 1.0;
        }
        /// <summary>
        /// Reads the value at the id's position in the variable list, which assumes GetValues
        /// returns values in the same order. An unknown id gives 0.0.
        /// </summary>
        public double getValue(string id)
        {
            int index = SelectionList.IndexOf(id);
            if (index >= 0)
            {
                return getSelectedValues()[index];
            }
            else
                return 0.0;
        }
        public void setTolerances(double aTol, double rTol, int maxSteps)
        {
            libCellMLSimCS.CellMLSim.SetTolerances(aTol, rTol, maxSteps);
        }
        /// <summary>
        /// The engine's output is converted to a rectangular 2-D array by ToSqare.
        /// </summary>
        public double[,] simulateEx(double timeStart, double timeEnd, int numPoints)
        {
            return libCellMLSimCS.CellMLSim.Simulate(0.0, timeStart, timeEnd, numPoints).ToSqare();
        }
        public void reset()
        {
            libCellMLSimCS.CellMLSim.Reset();
        }   
    }
}
