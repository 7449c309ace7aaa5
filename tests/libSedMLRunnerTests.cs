/*
 * Tests ReportResult's column bookkeeping and its conversion to a NuML result, then runs a SED-ML
 * experiment on a CellML model into a ZedGraph control. RunCellml copies the model and an edited
 * copy of the SED-ML into a fresh temporary folder, runs it, gathers the curves of every pane, and
 * deletes the folder even when the run throws. The two runner tests differ only in the edit they
 * apply to the SED-ML text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using libSedMLRunner;
using Xunit;
using ZedGraph;

public class libSedMLRunnerTests
{
    [Fact]
    public void ReportResultKeepsUniqueHeadersCountsShortestColumnAndConvertsToNuml()
    {
        var report = new ReportResult();
        report.AddColumn("time", new[] { 0.0, 1.0, 2.0 });
        // This column is shorter, so the report counts 2 rows, not 3.
        report.AddColumn("S1", new[] { 5.0, 4.0 });

        // A duplicate header throws and leaves the headers as they were.
        Assert.Throws<ArgumentException>(() => report.AddColumn("S1", new[] { 9.0 }));
        Assert.Equal(new List<string> { "time", "S1" }, report.Headers);
        Assert.Equal(2, report.NumColumns);
        Assert.Equal(2, report.NumRows);
        // Row 1 takes time 1.0 and S1 4.0.
        Assert.Equal(new[] { 1.0, 4.0 }, report.GetNthRow(1));

        var component = Assert.Single(report.ToNuml().ResultComponents);
        Assert.Equal(report.Headers, component.ColumnNames);
        var data = Assert.Single(component.Dimensions);
        // Time 2.0 is dropped because rows stop at the shortest column.
        Assert.Equal(new double[,] { { 0, 5 }, { 1, 4 } }, data);

        // An empty report has zero rows.
        Assert.Equal(0, new ReportResult().NumRows);
    }

    /// <summary>Runs the CellML experiment of tests/data/sedml, edited by edit, and returns its curves.</summary>
    static CurveItem[] RunCellml(Func<string, string> edit)
    {
        string data = SimulationToolAPITests.Data("sedml");
        // The "N" format gives 32 hex digits without hyphens, so each call gets its own folder.
        string folder = Path.Combine(Path.GetTempPath(), "sedml-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            File.Copy(Path.Combine(data, "decay.cellml"), Path.Combine(folder, "decay.cellml"));
            // The model keeps its name beside run.sedml, so the SED-ML's relative source
            // "decay.cellml" still finds it.
            File.WriteAllText(Path.Combine(folder, "run.sedml"), edit(File.ReadAllText(Path.Combine(data, "decay-cellml.sedml"))));
            using (var graph = new ZedGraphControl())
            {
                SimpleRunner.RunAndGraphSedML(new libSedML.SedMLInfo(Path.Combine(folder, "run.sedml")), graph);
                // Curves are collected before the graph control is disposed.
                return graph.MasterPane.PaneList.SelectMany(p => p.CurveList).ToArray();
            }
        }
        finally
        {
            // A recursive delete removes the copied files with the folder.
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ChangedCellmlModelRunsFromItsEditedText()
    {
        // The self-closing model element becomes one holding a change that sets the initial value
        // of a to 3.
        var curve = Assert.Single(RunCellml(sedml => sedml.Replace("source=\"decay.cellml\"/>", "source=\"decay.cellml\"><listOfChanges>"
            + "<changeAttribute target=\"/cellml:model/cellml:component[@name='main']/cellml:variable[@name='a']/@initial_value\" newValue=\"3\"/>"
            + "</listOfChanges></model>")));
        // Each point must match 2·e^(−3x) to five decimals, e.g. 2 at x = 0.
        for (int i = 0; i < curve.Points.Count; i++)
            Assert.Equal(2 * Math.Exp(-3 * curve.Points[i].X), curve.Points[i].Y, 5);
    }

    [Fact]
    public void ModelInALanguageNoSimulatorSolvesIsRefused()
    {
        // An unsolvable language URN must throw NotSupportedException, and the finally block still
        // deletes the folder.
        Assert.Throws<NotSupportedException>(() => RunCellml(sedml => sedml.Replace("urn:sedml:language:cellml.1_0", "urn:sedml:language:vcml")));
    }
}
