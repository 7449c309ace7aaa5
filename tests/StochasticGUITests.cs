/*
 * Drives the stochastic timecourse plugin inside a started host form loaded with the A-to-B model,
 * checking its species list, grid and sample-period runs, population display modes, stopping a
 * long run and reporting a bad field. xUnit builds a new instance per test, so each test gets a
 * fresh host from the field initialiser. The constructor looks up the plugin and sets the seed
 * box, and Dispose tears every host down. Tests set the plugin's private controls through
 * Host.Field, call host.Run, then read CurrentResult, CurrentHeaders and the graph's curves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SimDriverNET;
using StochasticGUI;
using Xunit;
using ZedGraph;

/// <summary>
/// Classes in the same xUnit collection do not run in parallel with one another, so these tests
/// never share the host with another running test.
/// </summary>
[Collection("SimDriverNET")]
public class StochasticGUITests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor body, so the host already exists when the
    /// plugin is looked up.
    /// </summary>
    readonly MainForm host = Host.Start(SimulationToolAPITests.Data("AtoB.xml"));
    readonly ControlPlugin plugin;

    public StochasticGUITests()
    {
        plugin = (ControlPlugin)Host.Plugin(host, "Timecourse", "Stochastic");
        // Every test starts from the same seed text of 7.
        Text("edtRandomSeed").Text = "7";
    }

    /// <summary>
    /// xUnit calls this after each test.
    /// </summary>
    public void Dispose()
    {
        Host.DisposeAll();
    }

    TextBox Text(string name)
    {
        return Host.Field<TextBox>(plugin, name);
    }

    void Check(string radioButton)
    {
        Host.Field<RadioButton>(plugin, radioButton).Checked = true;
    }

    /// <summary>
    /// A falls and B rises by whole molecules, A + B stays 100.
    /// </summary>
    static void AssertConversion(double[,] result)
    {
        // Row 0, column 1 is A at the start time, which must be 100.
        Assert.Equal(100, result[0, 1]);
        for (int i = 0; i < result.GetLength(0); i++)
        {
            // The nine-decimal tolerance lets averaged population results pass as long as A + B
            // still sums to 100.
            Assert.Equal(100, result[i, 1] + result[i, 2], 9);
            // A may stay level between rows but never rises.
            if (i > 0) Assert.True(result[i, 1] <= result[i - 1, 1]);
        }
    }

    [Fact]
    public void HostListsTheStochasticPluginAndTheModelFillsItsAxes()
    {
        var species = Host.Field<CheckedListBox>(plugin, "lbSelectionList");
        Assert.Equal(new[] { "time", "A", "B" }, species.Items.Cast<string>());
        // Time is offered in the list but starts unchecked, while both species start checked.
        Assert.Equal(new[] { "A", "B" }, species.CheckedItems.Cast<string>());
        var xAxis = Host.Field<ComboBox>(plugin, "cboXAxis");
        Assert.Equal(new[] { "time", "A", "B" }, xAxis.Items.Cast<string>());
        Assert.Equal(0, xAxis.SelectedIndex);
    }

    [Fact]
    public void SingleRunOnAGridAndBySamplePeriodShowsTheTimeCourse()
    {
        Check("rdoSelectGrid");
        host.Run();
        Assert.Equal(new[] { "time", "A", "B" }, plugin.CurrentHeaders);
        // Eleven rows with the last at time 10.
        Assert.Equal(11, plugin.CurrentResult.GetLength(0));
        Assert.Equal(10, plugin.CurrentResult[10, 0], 9);
        AssertConversion(plugin.CurrentResult);
        // At least one conversion has happened by the end time.
        Assert.True(plugin.CurrentResult[10, 1] < 100);
        Assert.Equal(new[] { "A", "B" }, host.Graph.GraphPane.CurveList.Select(c => c.Label.Text));
        // The raw-data box holds one non-blank line per result row.
        Assert.Equal(11, Text("edtRawData").Lines.Count(line => line.Length > 0));

        Check("rdoPeriod");
        host.Run();
        double[,] result = plugin.CurrentResult;
        AssertConversion(result);
        // a row after every reaction event, then one at the end time
        int last = result.GetLength(0) - 1;
        // The last row is skipped because the end-time row need not follow a reaction event.
        for (int i = 1; i < last; i++)
        {
            // Each event lowers A by exactly one molecule, e.g. 100, 99, 98.
            Assert.Equal(result[i - 1, 1] - 1, result[i, 1]);
        }
        Assert.Equal(10, result[last, 0]);
    }

    [Fact]
    public void ASpeciesUncheckedWithoutSelectingItIsLeftOutOfTheRun()
    {
        Check("rdoSelectGrid");
        // Index 2 is B. The item is unchecked without being selected.
        Host.Field<CheckedListBox>(plugin, "lbSelectionList").SetItemChecked(2, false);
        host.Run();
        Assert.Equal(new[] { "time", "A" }, plugin.CurrentHeaders);
        Assert.Equal(2, plugin.CurrentResult.GetLength(1));
    }

    [Fact]
    public void PopulationRunsOverlayAverageAndShowErrorBarsWithALegend()
    {
        Text("edtPopulation").Text = "4";
        Check("rdoSelectGrid");
        Check("rdoOverlay");
        host.Run();
        // Four runs times two species give 8 overlaid curves.
        Assert.Equal(8, host.Graph.GraphPane.CurveList.Count);
        // Only one curve per species shows its label, so the legend lists A and B once each.
        Assert.Equal(new[] { "A", "B" }, host.Graph.GraphPane.CurveList.Where(c => c.Label.IsVisible).Select(c => c.Label.Text));

        Check("rdoMean");
        host.Run();
        Assert.Equal(2, host.Graph.GraphPane.CurveList.Count);
        AssertConversion(plugin.CurrentResult);

        Check("rdoMeanPlusSD");
        host.Run();
        Assert.Equal(2, host.Graph.GraphPane.CurveList.OfType<ErrorBarItem>().Count());
        Assert.Equal(10, plugin.CurrentResult.GetLength(0));
        // Clicking the Legend menu item must open a form titled Legend.
        host.MainMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "&Legend").PerformClick();
        Assert.Contains("Legend", Application.OpenForms.Cast<Form>().Select(form => form.Text));
    }

    [Fact]
    public void StopEndsALongRunAndABadFieldIsReported()
    {
        host.LoadModelFile(SimulationToolAPITests.Data("production_degradation.xml"));
        Text("edtEndTime").Text = "1e7";
        Check("rdoSelectGrid");
        Text("edtGridStep").Text = "1e5";
        using (var stop = new Timer { Interval = 500 })
        {
            // After half a second the timer clicks button1 while the run is still going.
            stop.Tick += (s, e) => Host.Field<Button>(plugin, "button1").PerformClick();
            stop.Start();
            host.Run();
        }
        // The run ended before reaching the end time of 1e7.
        Assert.True(plugin.CurrentResult[plugin.CurrentResult.GetLength(0) - 1, 0] < 1e7);

        Text("edtEndTime").Text = "abc";
        // A non-numeric end time must raise exactly one dialog.
        Assert.Single(Host.DismissingDialogs(host.Run));
        Text("edtEndTime").Text = "5";
        Text("edtGridStep").Text = "1";
        host.Run();
        // Valid fields after the error still run through to time 5.
        Assert.Equal(5, plugin.CurrentResult[plugin.CurrentResult.GetLength(0) - 1, 0], 9);
    }
}
