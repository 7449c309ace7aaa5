/*
 * Runs a SED-ML experiment end to end and shows it in a ZedGraph control. ComputeDataGenerators
 * runs each task that a data generator refers to, on the first simulator that accepts the model's
 * language, and flattens the result into blocks, each a list of column names with a data matrix.
 * It then evaluates every data generator row by row, once per block. ToResult turns each output
 * into a plot or report result built from those values, and Draw turns that result into one graph
 * pane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using libSedML;
using ZedGraph;

namespace libSedMLRunner
{
    /// <summary>
    /// Runs a whole SED-ML experiment: each task the data generators need, on the simulator that can
    /// solve its model's language; then the data generators, the outputs' results and their graphs.
    /// </summary>
    public static class SimpleRunner
    {
        /// <summary>Models that give no language are taken as SBML.</summary>
        const string DefaultLanguage = "urn:sedml:language:sbml";

        /// <summary>
        /// Curves take these colours in order and wrap around after the ninth, so curve index 9 is
        /// blue again.
        /// </summary>
        static readonly Color[] Colors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Magenta, Color.Teal, Color.Black };

        /// <summary>Runs the experiment and draws one pane per output into graph. Throws on failure.</summary>
        public static void RunAndGraphSedML(SedMLInfo info, ZedGraphControl graph)
        {
            // All tasks run before the graph is cleared, so an exception thrown by a task or a
            // data generator leaves the existing panes in place.
            var values = ComputeDataGenerators(info);
            graph.MasterPane.PaneList.Clear();
            foreach (var output in info.ListOfOutputs)
                graph.MasterPane.Add(Draw(ToResult(output, values), output));
        }

        static ITaskSimulator[] Simulators()
        {
            // Builds a new array on each call. The order matters because the first simulator whose
            // CanSolveUrn accepts the language is used, and SBMLSimulator accepts any urn that
            // contains "sbml".
            return new ITaskSimulator[] { new CellMLSimulator(), new SBMLSimulator() };
        }

        /// <summary>The values of each data generator: one array per repeat of its tasks (e.g. per range value).</summary>
        static Dictionary<string, List<double[]>> ComputeDataGenerators(SedMLInfo info)
        {
            // the data blocks of each task with their column names
            var blocks = new Dictionary<string, List<KeyValuePair<List<string>, double[,]>>>();
            // Only tasks referenced by some data generator variable are run, and each runs once,
            // even when several generators use it.
            foreach (string taskId in info.ListOfDataGenerators.SelectMany(d => d.Variables).Select(v => v.TaskReference).Distinct())
            {
                Task task = info.ListOfTasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null || task.Model == null)
                    throw new ArgumentException(string.Format("Task '{0}' is not in the file or has no model.", taskId));
                // These are the ids the task must record, taken from the targets of this task's
                // variables; symbol variables such as time have no target and are skipped here.
                var needed = info.ListOfDataGenerators.SelectMany(d => d.Variables)
                    .Where(v => v.TaskReference == taskId && v.Target != null)
                    .Select(v => libSedML.Util.GetIdFromTarget(v.Target)).Distinct().ToList();
                string language = task.Model.Language ?? DefaultLanguage;
                ITaskSimulator simulator = Simulators().FirstOrDefault(s => s.CanSolveUrn(language));
                if (simulator == null)
                    throw new NotSupportedException(string.Format("No simulator can run models of the language '{0}'.", language));
                // Each dimension of each result component becomes one block, in order, and every
                // block carries its component's column names; the repeat index below is a position
                // in this list.
                blocks[taskId] = simulator.ComputeResults(task, needed).ResultComponents
                    .SelectMany(rc => rc.Dimensions.Select(d => new KeyValuePair<List<string>, double[,]>(rc.ColumnNames, d))).ToList();
            }

            var result = new Dictionary<string, List<double[]>>();
            foreach (var dg in info.ListOfDataGenerators)
            {
                var repeats = new List<double[]>();
                // A generator that spans several tasks is computed only as many times as its
                // shortest block list allows, and a generator with no variables is computed once.
                // For example, tasks with 3 and 5 blocks give 3 repeats, pairing block i of each
                // task.
                int numRepeats = dg.Variables.Select(v => blocks[v.TaskReference].Count).DefaultIfEmpty(1).Min();
                for (int repeat = 0; repeat < numRepeats; repeat++)
                {
                    // column of each variable in this repeat's block
                    var columns = dg.Variables.ToDictionary(v => v.Id, v =>
                    {
                        var block = blocks[v.TaskReference][repeat];
                        // Any variable with a symbol is read as time, whatever the symbol is; a
                        // variable with a target is looked up by the id taken from that target.
                        string id = v.Symbol != null ? "time" : libSedML.Util.GetIdFromTarget(v.Target);
                        // When a symbol variable's block has no time column, column 0 is used in
                        // its place; otherwise a missing id gives -1, which triggers the exception
                        // below.
                        int col = v.Symbol != null && !block.Key.Contains("time") ? 0 : block.Key.IndexOf(id);
                        if (col < 0)
                            throw new ArgumentException(string.Format("Variable '{0}' ({1}) is not among the results of task '{2}'.", v.Id, id, v.TaskReference));
                        return new KeyValuePair<double[,], int>(block.Value, col);
                    });
                    // Rows are cut to the shortest matrix among the generator's variables, so
                    // blocks of 101 and 51 rows give 51 values; a generator with no variables
                    // gives one row.
                    int numRows = columns.Values.Select(c => c.Key.GetLength(0)).DefaultIfEmpty(1).Min();
                    var data = new double[numRows];
                    // The generator's math is evaluated once per row, and each name it asks for
                    // resolves to that variable's value in the same row.
                    for (int row = 0; row < numRows; row++)
                        data[row] = dg.Evaluate(name =>
                        {
                            // Only the generator's own variable ids resolve; any other name the
                            // math asks for throws.
                            if (!columns.ContainsKey(name))
                                throw new ArgumentException(string.Format("Data generator '{0}' uses an unknown name '{1}'.", dg.Id, name));
                            return columns[name].Key[row, columns[name].Value];
                        });
                    repeats.Add(data);
                }
                result[dg.Id] = repeats;
            }
            return result;
        }

        static List<double[]> Values(Dictionary<string, List<double[]>> values, string dataGenerator)
        {
            // A missing or null reference throws instead of yielding an empty curve.
            if (dataGenerator == null || !values.ContainsKey(dataGenerator))
                throw new ArgumentException(string.Format("Data generator '{0}' is not in the file.", dataGenerator));
            return values[dataGenerator];
        }

        static RunResult ToResult(Output output, Dictionary<string, List<double[]>> values)
        {
            if (output is Plot2D)
            {
                var plot = (Plot2D)output;
                var curves = new List<KeyValuePair<double[], double[]>>();
                var labels = new List<string>();
                foreach (var curve in plot.Curves)
                {
                    List<double[]> x = Values(values, curve.XDataReference), y = Values(values, curve.YDataReference);
                    // Once the shorter list runs out, its last repeat is reused, so a single x
                    // array pairs with each of several y repeats: x with 1 repeat and y with 4
                    // repeats give 4 curves, all sharing x[0].
                    int count = Math.Max(x.Count, y.Count);
                    for (int i = 0; i < count; i++)
                    {
                        curves.Add(new KeyValuePair<double[], double[]>(x[Math.Min(i, x.Count - 1)], y[Math.Min(i, y.Count - 1)]));
                        labels.Add(Label(curve.Name ?? curve.Id, i, count));
                    }
                }
                return new Plot2DResult(plot, curves, labels);
            }
            if (output is Plot3D)
            {
                var plot = (Plot3D)output;
                var surfaces = new List<Tripple<double[]>>();
                var xlabels = new List<string>();
                var ylabels = new List<string>();
                var zlabels = new List<string>();
                foreach (var surface in plot.Surfaces)
                {
                    List<double[]> x = Values(values, surface.XDataReference), y = Values(values, surface.YDataReference), z = Values(values, surface.ZDataReference);
                    // Unlike 2-D curves, surfaces pair repeats only up to the shortest of the
                    // three lists, with no reuse.
                    int count = new[] { x.Count, y.Count, z.Count }.Min();
                    for (int i = 0; i < count; i++)
                    {
                        surfaces.Add(new Tripple<double[]>(x[i], y[i], z[i]));
                        // The x and y labels are the bare data generator ids, while only the z
                        // label gets the surface name with its repeat number.
                        xlabels.Add(surface.XDataReference);
                        ylabels.Add(surface.YDataReference);
                        zlabels.Add(Label(surface.Name ?? surface.Id, i, count));
                    }
                }
                return new Plot3DResult(plot, surfaces, xlabels, ylabels, zlabels);
            }
            // Any output that is neither a Plot2D nor a Plot3D is cast to Report, and this cast
            // throws InvalidCastException for any other kind.
            var report = (Report)output;
            var table = new ReportResult { Report = report };
            foreach (var dataSet in report.DataSets)
            {
                List<double[]> data = Values(values, dataSet.DataReference);
                // Each repeat of a data set becomes a column of its own.
                for (int i = 0; i < data.Count; i++)
                    table.AddColumn(Label(dataSet.Label ?? dataSet.Id, i, data.Count), data[i]);
            }
            return table;
        }

        static string Label(string name, int repeat, int numRepeats)
        {
            // A one-based number is appended only when there is more than one repeat: repeat 0 of
            // 3 for "S1" gives "S1 [1]", while a single repeat gives just "S1".
            return numRepeats > 1 ? string.Format("{0} [{1}]", name, repeat + 1) : name;
        }

        /// <summary>A pane with the result's curves; 3-D plots as z over x, reports as their columns over the first.</summary>
        static GraphPane Draw(RunResult result, Output output)
        {
            var pane = new GraphPane { Title = { Text = output.Name ?? output.Id } };
            var curves = new List<KeyValuePair<string, KeyValuePair<double[], double[]>>>();
            if (result is Plot2DResult)
            {
                var plot = (Plot2DResult)result;
                // Labels run parallel to curves, because ToResult adds exactly one label for each
                // pair it adds.
                curves.AddRange(plot.Curves.Select((c, i) => new KeyValuePair<string, KeyValuePair<double[], double[]>>(plot.Labels[i], c)));
            }
            else if (result is Plot3DResult)
            {
                var plot = (Plot3DResult)result;
                // A surface is drawn as a 2-D curve of z over x; its y values are dropped.
                curves.AddRange(plot.Surfaces.Select((s, i) => new KeyValuePair<string, KeyValuePair<double[], double[]>>(plot.ZLabels[i], new KeyValuePair<double[], double[]>(s.X, s.Z))));
            }
            else
            {
                var report = (ReportResult)result;
                // Column 0 serves as the x axis for every other column, so a report with a single
                // column draws nothing.
                for (int col = 1; col < report.NumColumns; col++)
                    curves.Add(new KeyValuePair<string, KeyValuePair<double[], double[]>>(report.Headers[col], new KeyValuePair<double[], double[]>(report.Columns[0], report.Columns[col])));
            }
            for (int i = 0; i < curves.Count; i++)
            {
                double[] x = curves[i].Value.Key, y = curves[i].Value.Value;
                // Each curve is cut to the shorter of its two arrays, so an x of 101 values and a
                // y of 51 values draw 51 points.
                int n = Math.Min(x.Length, y.Length);
                pane.AddCurve(curves[i].Key, x.Take(n).ToArray(), y.Take(n).ToArray(), Colors[i % Colors.Length], SymbolType.None);
            }
            return pane;
        }
    }
}
