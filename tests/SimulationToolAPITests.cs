/*
 * Tests the simulator wrapper, the plugin directory catalog, the legend form and the graphing and
 * LaTeX helpers directly, without a host. Data resolves test files from the data folder beside the
 * test assembly and is shared by the other test classes; Load reads one file into a new
 * RoadRunner. Several simulator checks compare against the closed-form solution of the production
 * and degradation model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SimulationToolAPI.Controls;
using SimulationToolAPI.Utils;
using Xunit;
using ZedGraph;

public class SimulationToolAPITests
{
    internal static string Data(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(SimulationToolAPITests).Assembly.Location), "data", name);
    }

    static RoadRunner Load(string name)
    {
        var simulator = new RoadRunner();
        simulator.loadSBML(File.ReadAllText(Data(name)));
        return simulator;
    }

    [Fact]
    public void TimeCourseFollowsTheAnalyticSolution()
    {
        var simulator = Load("production_degradation.xml");
        // Eleven points from 0 to 10 give whole-number times; column 0 is time and column 1 is S1.
        double[,] result = simulator.simulateEx(0, 10, 11);
        Assert.Equal(11, result.GetLength(0));
        for (int i = 0; i < 11; i++)
        {
            Assert.Equal(i, result[i, 0], 9);
            // S1 rises from 0 towards 4; for example, at time 2 it is 4 × (1 − e^-1) ≈ 2.53.
            Assert.Equal(4 * (1 - Math.Exp(-0.5 * i)), result[i, 1], 6);
        }
    }

    [Fact]
    public void SteadyStateIsProductionOverDegradation()
    {
        var simulator = Load("production_degradation.xml");
        simulator.setValue("k1", 3);
        // The value steadyState returns must be below 1e-9; the steady state of S1 is then 3 / 0.5
        // = 6.
        Assert.True(simulator.steadyState() < 1e-9);
        Assert.Equal(6, simulator.computeSteadyStateValues()[0], 6);
    }

    [Fact]
    public void SteadyStateWithAConservedTotalIsReachedByIntegration()
    {
        var simulator = Load("AtoB.xml");
        // At steady state, A is empty and B holds 100.
        Assert.True(simulator.steadyState() < 1e-6);
        Assert.Equal(0, simulator.getValue("A"), 4);
        Assert.Equal(100, simulator.getValue("B"), 4);
    }

    [Fact]
    public void NameListsFollowTheModel()
    {
        var simulator = Load("production_degradation.xml");
        Assert.Equal(new[] { "X0" }, simulator.getBoundarySpeciesNames().Cast<string>());
        Assert.Equal(new[] { "k1", "k2" }, simulator.getGlobalParameterNames().Cast<string>());
        // Initial conditions are named init(id), the form that setValue and the scans use.
        Assert.Equal(new[] { "init(S1)" }, simulator.getFloatingSpeciesInitialConditionNames().Cast<string>());
        Assert.Equal(new[] { "time", "S1" }, simulator.getSelectionList().Cast<string>());
        Assert.Equal(new[] { "S1" }, simulator.getSteadyStateSelectionList().Cast<string>());
    }

    [Fact]
    public void InitialValueSurvivesResetAndStartsTheTimeCourse()
    {
        var simulator = Load("production_degradation.xml");
        // Sets S1's initial value, then runs and resets; reset must restore S1 to 10.
        simulator.setValue("init(S1)", 10);
        simulator.setTimeStart(0);
        simulator.setTimeEnd(4);
        simulator.setNumPoints(3);
        simulator.simulate();
        simulator.reset();
        Assert.Equal(10, simulator.getValue("S1"));
        Assert.Equal(10, simulator.getValue("init(S1)"));
        double[,] result = simulator.simulate();
        // result[2,1] is S1 at time 4: 4 + (10 − 4)e^-2.
        Assert.Equal(4 + 6 * Math.Exp(-0.5 * 4), result[2, 1], 6);
    }

    [Fact]
    public void ABrokenModelIsRefused()
    {
        var simulator = new RoadRunner();
        Assert.Throws<ArgumentException>(() => simulator.loadSBML("<sbml>"));
        Assert.False(simulator.HasModel);
        // Asking for an unknown name throws ArgumentException.
        Assert.Throws<ArgumentException>(() => Load("AtoB.xml").getValue("nothing"));
    }

    [Fact]
    public void DirectoryCatalogSkipsIgnoredAndBrokenFiles()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        try
        {
            // One real assembly and one junk dll: the catalog still finds parts despite the broken
            // file, and listing the real file as ignored leaves none.
            File.Copy(typeof(RoadRunner).Assembly.Location, Path.Combine(folder, "SimulationToolAPI.dll"));
            File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");
            Assert.NotEmpty(new DirectoryCatalog(folder, "*.dll", new List<string>()).Parts);
            Assert.Empty(new DirectoryCatalog(folder, "*.dll", new List<string> { "SimulationToolAPI.dll" }).Parts);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void LegendListsErrorBarCurves()
    {
        var graph = new ZedGraphControl();
        graph.GraphPane.AddCurve("S1", new double[] { 0, 1 }, new double[] { 1, 2 }, Color.Red);
        // An error-bar curve with no points must still appear in the legend.
        graph.GraphPane.AddErrorBar("e", new PointPairList(), Color.Orange);
        using (var legend = new FormLegend(graph))
        {
            var view = (System.Windows.Forms.ListView)legend.Controls.Find("view", true).Single();
            Assert.Equal(new[] { "S1", "e" }, view.Items.Cast<System.Windows.Forms.ListViewItem>().Select(item => item.Text));
        }
    }

    [Fact]
    public void GraphAddsAPaneWhenNotClearingAndNamesSeriesListsAfterTheXRow()
    {
        var graph = new ZedGraphControl();
        // Passing false adds a second pane instead of clearing. The first row holds the x values,
        // and each later row is a series named by the matching header.
        Util.Graph(graph, new List<double[]> { new double[] { 0, 1 }, new double[] { 1, 2 } }, new List<string> { "time", "S1" }, false);
        Assert.Equal(2, graph.MasterPane.PaneList.Count);
        Assert.Equal("S1", graph.MasterPane.PaneList[1].CurveList.Single().Label.Text);

        // The list-of-lists overload on the current pane names curves from the headers after time.
        Util.Graph(graph, new List<List<double>> { new List<double> { 0, 1 }, new List<double> { 1, 2 }, new List<double> { 3, 4 } }, new List<string> { "time", "S1", "S2" });
        Assert.Equal(new[] { "S1", "S2" }, graph.GraphPane.CurveList.Select(curve => curve.Label.Text));
    }

    [Fact]
    public void LatexNumbersUseAPointWhateverTheCulture()
    {
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // German culture writes decimals with a comma, so matching points in the output shows
        // numbers are formatted with a point.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Contains("(0.5, 1.5)", Util.GenerateTex(new double[,] { { 0.5, 1.5 } }, new List<string> { "time", "S1" }));
            var pane = new GraphPane();
            pane.AddCurve("S1", new double[] { 0.5 }, new double[] { 1.5 }, Color.Red);
            pane.XAxis.Scale.Max = 2.5;
            var master = new MasterPane();
            master.PaneList.Add(pane);
            string tex = Util.GenerateTex(master);
            Assert.Contains("(0.5, 1.5)", tex);
            Assert.Contains("xmax=2.5,", tex);
        }
        finally
        {
            // Restores the thread's culture so later tests are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
