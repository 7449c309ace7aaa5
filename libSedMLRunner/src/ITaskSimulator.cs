using System.Collections.Generic;

namespace libSedMLRunner
{
    /// <summary>Runs SED-ML tasks for the model languages it can solve.</summary>
    public interface ITaskSimulator
    {
        bool CanSolveUrn(string urn);
        libSBRML.NuML.Numl ComputeResults(libSedML.Task task, List<string> neededVariables, bool reload = true);
    }
}
