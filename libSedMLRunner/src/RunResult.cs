using System;

namespace libSedMLRunner
{
    /// <summary>Base of the results of one SED-ML output (plot or report).</summary>
    [Serializable()]
    public class RunResult
    {
    }
}
