/*
 * Drives the General Scan plugin inside a started host against the production and degradation test
 * model, then checks its result tables, graph curves and gnuplot window; the last test calls
 * ComputeScans.ComputeScan directly. StartScan shows the plugin and fills its first parameter
 * definition through a private field. Run clears the old result, starts the host's run and pumps
 * messages until the Run button is enabled again. Dispose disposes every open form after each
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScanPlugin;
using SimDriverNET;
using SimulationToolAPI.Utils;
using Xunit;
using ZedGraph;

[Collection("SimDriverNET")]
public class ScanPluginTests : IDisposable
{
    public void Dispose()
    {
        Host.DisposeAll();
    }

    /// <summary>
    /// Sets a linear range in which steps counts intervals, so min 1, max 5 and 4 steps give the
    /// values 1 to 5.
    /// </summary>
    static ScanControlPlugin StartScan(MainForm host, string first, double min, double max, int steps)
    {
        var scan = (ScanControlPlugin)Host.Plugin(host, "Analysis", "General Scan");
        var definition = Host.Field<ControlScanDefinition>(scan, "ctrlFirstParameter");
        definition.SelectedParameter = first;
        definition.Min = min;
        definition.Max = max;
        definition.NumSteps = steps;
        definition.Logarithmic = false;
        return scan;
    }

    static void Run(MainForm host, ScanControlPlugin scan)
    {
        // Cleared first so an assertion cannot pass on the previous run's result.
        scan.CurrentResult = null;
        host.Run();
        // The scan is taken as finished once its Run button is enabled again.
        Host.WaitFor(() => Host.Field<Button>(scan, "cmdRun").Enabled);
    }

    [Fact]
    public void SteadyStateScanFollowsProductionOverDegradation()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        ScanControlPlugin scan = StartScan(host, "k1", 1, 5, 4);
        Run(host, scan);
        Assert.Equal(new[] { "k1", "S1" }, scan.CurrentHeaders);
        Assert.Equal(5, scan.CurrentResult.GetLength(0));
        for (int i = 0; i < 5; i++)
        {
            // Column 0 holds the scanned k1 value and column 1 the steady state of S1; for
            // example, k1 3 gives 3 / 0.5 = 6.
            Assert.Equal(i + 1, scan.CurrentResult[i, 0], 9);
            Assert.Equal((i + 1) / 0.5, scan.CurrentResult[i, 1], 6);
        }
        // After the scan, k1 is back at 2, the model's own value.
        Assert.Equal(2, scan.SBWSimulator.getValue("k1"));
    }

    [Fact]
    public void AModelThatFailsToLoadLeavesTheLoadedOneToScan()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        ScanControlPlugin scan = StartScan(host, "k1", 1, 5, 4);
        // Points S1 at a compartment the model lacks, so loading this changed SBML fails.
        string unknownCompartment = host.GetChangedSBML().Replace("<species id=\"S1\" compartment=\"cell\"", "<species id=\"S1\" compartment=\"nowhere\"");
        Assert.Equal(new[] { "The model could not be loaded" }, Host.DismissingDialogs(() => host.LoadModel(unknownCompartment)));
        Assert.Empty(Host.DismissingDialogs(() => Run(host, scan)));
        // The scan still runs on the model loaded before; its last row, at k1 5, gives 10.
        Assert.Equal(5 / 0.5, scan.CurrentResult[4, 1], 6);
    }

    [Fact]
    public void TimeCourseScanDrawsOneCurvePerValueOverALinearTimeAxis()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        ScanControlPlugin scan = StartScan(host, "k1", 1, 2, 1);
        // Logarithmic is switched on after StartScan and LoadFinished is called before the run;
        // the x axis must still be linear, because it shows time.
        Host.Field<ControlScanDefinition>(scan, "ctrlFirstParameter").Logarithmic = true;
        scan.CalculateSteadyState = false;
        scan.LoadFinished();
        Run(host, scan);
        var curves = host.Graph.GraphPane.CurveList;
        Assert.Equal(AxisType.Linear, host.Graph.GraphPane.XAxis.Type);
        // One labelled curve is drawn for each k1 value, 1 and 2.
        Assert.Equal(new[] { "S1 (k1 = 1)", "S1 (k1 = 2)" }, curves.Select(c => c.Label.Text));
        for (int k1 = 1; k1 <= 2; k1++)
        {
            IPointList points = curves[k1 - 1].Points;
            for (int i = 0; i < points.Count; i++)
            {
                // Each curve follows S1 starting from zero; for example, k1 2 at time 2 gives 4 ×
                // (1 − e^-1) ≈ 2.53.
                Assert.Equal(k1 / 0.5 * (1 - Math.Exp(-0.5 * points[i].X)), points[i].Y, 6);
            }
        }
    }

    [Fact]
    public void TwoParameterScansReachTheGnuplotWindow()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        ScanControlPlugin scan = StartScan(host, "k1", 1, 2, 1);
        // The second definition gives k2 the values 0.5, 0.75 and 1.
        var second = Host.Field<ControlScanDefinition>(scan, "ctrlSecondParameter");
        second.SelectedParameter = "k2";
        second.Min = 0.5;
        second.Max = 1;
        second.NumSteps = 2;
        Host.Field<CheckBox>(scan, "chkTwoParameter").Checked = true;
        // The gnuplot window is a private field of the plugin and is read before the run.
        var gnuplot = Host.Field<FormGnuPlot>(scan, "_gnuplot");

        Run(host, scan);
        Assert.True(gnuplot.Visible);
        Assert.Equal(3, gnuplot.CurrentResult.Dimensions);
        // two tables (k1) of three rows (k2) side by side, each row [k1, k2, S1]
        Assert.Equal(6, scan.CurrentHeaders.Count);
        Assert.Equal(new[] { 3, 6 }, new[] { scan.CurrentResult.GetLength(0), scan.CurrentResult.GetLength(1) });
        // Row 1 is k2 0.75 and column 5 is S1 in the k1 2 table, so the steady state is 2 / 0.75.
        Assert.Equal(2 / 0.75, scan.CurrentResult[1, 5], 6);

        scan.CalculateSteadyState = false;
        Run(host, scan);
        // A time-course two-parameter scan adds time as a fourth dimension.
        Assert.Equal(4, gnuplot.CurrentResult.Dimensions);
        Assert.Equal(new[] { "time", "k1", "k2", "S1" }, gnuplot.CurrentResult.CombinedHeaders);
        gnuplot.Close();
        // Closing the gnuplot window only hides it, so it stays usable for later runs.
        Assert.False(gnuplot.IsDisposed);
        Assert.False(gnuplot.Visible);
    }

    [Fact]
    public void CancelledScanIsReportedAndThePluginRunsAgain()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        // 100000 steps keep the scan busy long enough for the Cancel click to land mid-scan.
        ScanControlPlugin scan = StartScan(host, "k1", 1, 5, 100000);
        List<string> dialogs = Host.DismissingDialogs(() =>
        {
            host.Run();
            Host.Field<Button>(scan, "cmdCancel").PerformClick();
            Host.WaitFor(() => Host.Field<Button>(scan, "cmdRun").Enabled);
        });
        // A cancelled scan is reported with the dialog captioned Error during scan and leaves no
        // result.
        Assert.Equal(new[] { "Error during scan" }, dialogs);
        Assert.Null(scan.CurrentResult);

        Host.Field<ControlScanDefinition>(scan, "ctrlFirstParameter").NumSteps = 2;
        Run(host, scan);
        // Two steps give three rows, which shows the plugin runs again after a cancel.
        Assert.Equal(3, scan.CurrentResult.GetLength(0));
    }

    /// <summary>
    /// Scans init(S1) over 1 and 3 and, for two-parameter scans, k2 over 0.5 and 1. A time course
    /// has three points from 0 to 2, so the times are 0, 1 and 2.
    /// </summary>
    static ScanArguments Arguments(RoadRunner simulator, bool steadyState, bool two)
    {
        return new ScanArguments
        {
            Simulator = simulator, CalculateSteadyState = steadyState, IsTwoParameter = two,
            Output = new List<string> { "time", "S1" }, TimeStart = 0, TimeEnd = 2, NumPoints = 3,
            FirstParameter = "init(S1)", FirstValues = new List<double> { 1, 3 },
            SecondParameter = "k2", SecondValues = new List<double> { 0.5, 1 }
        };
    }

    [Fact]
    public void ComputeScanLaysOutEachKindOfScanAndRestoresTheSimulator()
    {
        var simulator = new RoadRunner();
        simulator.loadSBML(File.ReadAllText(SimulationToolAPITests.Data("production_degradation.xml")));
        ComputeScans.GetCancelOperation = null;

        ScanResult steady = ComputeScans.ComputeScan(Arguments(simulator, true, false));
        Assert.Equal(2, steady.Dimensions);
        Assert.Equal(new[] { "init(S1)", "S1" }, steady.CombinedHeaders);
        // Row 1 is init(S1) 3; the steady state of S1 is 2 / 0.5 = 4 whatever its start.
        Assert.Equal(new[] { 3.0, 4.0 }, steady.Data2D[1]);

        ScanResult steady2 = ComputeScans.ComputeScan(Arguments(simulator, true, true));
        Assert.Equal(3, steady2.Dimensions);
        // In table 1, row 1 is init(S1) 3 with k2 1, and S1 settles at 2 / 1 = 2.
        Assert.Equal(new[] { 3.0, 1.0, 2.0 }, steady2.Data3D[1][1]);

        ScanResult course = ComputeScans.ComputeScan(Arguments(simulator, false, false));
        Assert.Equal(new[] { "time", "init(S1)", "S1" }, course.CombinedHeaders);
        Assert.Equal(2, course.Data3D.Count);
        // Data3D is indexed by scanned value, then time point, then column; at time 0, S1 equals
        // its initial value 3.
        Assert.Equal(3, course.Data3D[1][0][2], 9);
        // At time 1, S1 has moved from 3 towards 4, giving 4 − (4 − 3)e^-0.5.
        Assert.Equal(4 - Math.Exp(-0.5), course.Data3D[1][1][2], 6);

        ScanResult course2 = ComputeScans.ComputeScan(Arguments(simulator, false, true));
        Assert.Equal(4, course2.Dimensions);
        // Data4D[1][1][2] is init(S1) 3, k2 1 and time 2, so S1 is 2 + (3 − 2)e^-2.
        Assert.Equal(new[] { 2.0, 3.0, 1.0 }, course2.Data4D[1][1][2].Take(3));
        Assert.Equal(2 + Math.Exp(-2), course2.Data4D[1][1][2][3], 6);
        // A four-dimensional result has no flat array form, so ToArray returns null.
        Assert.Null(course2.ToArray(out List<string> headers));

        // After the scans, init(S1), k2 and the selection list are back at the values the
        // simulator was loaded with.
        Assert.Equal(0, simulator.getValue("init(S1)"));
        Assert.Equal(0.5, simulator.getValue("k2"));
        Assert.Equal(new[] { "time", "S1" }, simulator.getSelectionList().Cast<string>());

        ScanArguments wrong = Arguments(simulator, true, false);
        wrong.FirstParameter = "nothing";
        // An unknown parameter does not throw; instead the result carries the error and the
        // arguments it ran with.
        ScanResult failed = ComputeScans.ComputeScan(wrong);
        Assert.True(failed.HasError);
        Assert.NotNull(failed.LastError);
        Assert.Same(wrong, failed.Operation);
    }
}
