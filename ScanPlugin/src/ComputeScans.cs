namespace ScanPlugin
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Runs the scan described by a ScanArguments on its simulator. Called on the scan worker
  /// thread, so it reads nothing but the arguments.
  /// </summary>
  public static class ComputeScans
  {
    /// <summary>
    /// Polled before every point: true when the user has cancelled.
    /// </summary>
    public static GetBoolDelegate GetCancelOperation { get; set; }

    /// <summary>
    /// Requests cancellation of the running scan.
    /// </summary>
    public static SetBoolDelegate SetCancelOperation { get; set; }

    /// <summary>
    /// Never throws. Layouts: steady state with one parameter gives 2 dimensions (rows of
    /// [p1, outputs]); steady state with two gives 3 (a table per p1 of [p1, p2, outputs]); a time
    /// course with one parameter gives 3 (a table per p1 of [time, p1, outputs]); with two it gives
    /// 4 (a cube per p1, a table per p2 of [time, p1, p2, outputs]). Returns null when cancelled;
    /// an error ends the scan with LastError set and the rows computed so far.
    /// </summary>
    public static ScanResult ComputeScan(ScanArguments args)
    {
      bool two = args.IsTwoParameter;
      var outputs = args.Output.Where(o => o != "time" && o != args.FirstParameter && !(two && o == args.SecondParameter)).ToList();
      var result = new ScanResult((args.CalculateSteadyState ? 2 : 3) + (two ? 1 : 0));
      result.Operation = args;
      int header = 0;
      if (!args.CalculateSteadyState) result.Headers[header++].Add("time");
      result.Headers[header++].Add(args.FirstParameter);
      if (two) result.Headers[header++].Add(args.SecondParameter);
      result.Headers[header].AddRange(outputs);

      var simulator = args.Simulator;
      ArrayList oldSelection = simulator.getSelectionList();
      ArrayList oldSteadyStateSelection = simulator.getSteadyStateSelectionList();
      var oldValues = new Dictionary<string, double>();
      try
      {
        oldValues[args.FirstParameter] = simulator.getValue(args.FirstParameter);
        if (two) oldValues[args.SecondParameter] = simulator.getValue(args.SecondParameter);
        simulator.setSteadyStateSelectionList(new ArrayList(outputs));
        var selection = new ArrayList { "time" };
        selection.AddRange(outputs);
        simulator.setSelectionList(selection);
        simulator.setTimeStart(args.TimeStart);
        simulator.setTimeEnd(args.TimeEnd);
        simulator.setNumPoints(args.NumPoints);

        foreach (double first in args.FirstValues)
        {
          if (two && args.CalculateSteadyState) result.AddTable();
          if (two && !args.CalculateSteadyState) result.AddCube();
          foreach (double second in two ? args.SecondValues : new List<double> { double.NaN })
          {
            if (GetCancelOperation != null && GetCancelOperation()) return null;
            var point = two ? new[] { first, second } : new[] { first };
            simulator.reset();
            simulator.setValue(args.FirstParameter, first);
            if (two) simulator.setValue(args.SecondParameter, second);
            if (args.CalculateSteadyState)
            {
              simulator.steadyState();
              result.AddRow(point.Concat(simulator.computeSteadyStateValues()).ToArray());
              continue;
            }
            double[,] run = simulator.simulate();
            var table = new double[run.GetLength(0), run.GetLength(1) + point.Length];
            for (int i = 0; i < run.GetLength(0); i++)
            {
              table[i, 0] = run[i, 0];
              for (int j = 0; j < point.Length; j++) table[i, j + 1] = point[j];
              for (int j = 1; j < run.GetLength(1); j++) table[i, j + point.Length] = run[i, j];
            }
            result.AddTable(table);
          }
        }
      }
      catch (Exception ex)
      {
        result.LastError = ex;
        result.ErrorMessage = ex.Message;
      }
      finally
      {
        // The simulator is shared with the host, so the scan leaves it as it found it.
        foreach (var value in oldValues) simulator.setValue(value.Key, value.Value);
        simulator.setSelectionList(oldSelection);
        simulator.setSteadyStateSelectionList(oldSteadyStateSelection);
      }
      return result;
    }
  }
}
