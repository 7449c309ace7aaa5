/*
 * Loads SED-ML files and archives into the host's SED-ML plugin by clicking its buttons and
 * answering the modal dialogs they open, then checks the listed models, the drawn curves and the
 * error dialogs. The constructor copies the sedml data folder into a fresh temporary folder, so
 * tests can add files there; Dispose deletes that folder and every open form. Click runs a timer
 * while the button's click handler blocks. The timer fills in the file dialog, or closes any other
 * dialog and records its caption in dialogs, which the tests then inspect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using SedMLPlugin;
using SimDriverNET;
using Xunit;
using ZedGraph;

/// <summary>The SED-ML plug-in in the host, as the host finds it and hands it its graph and providers.</summary>
[Collection("SimDriverNET")]
public class SedMLPluginTests : IDisposable
{
    static readonly string Data = SimulationToolAPITests.Data("sedml");
    readonly string folder = Path.Combine(Path.GetTempPath(), "sedml-" + Guid.NewGuid().ToString("N"));
    readonly MainForm host = Host.Start();
    readonly ControlSedML plugin;
    readonly List<string> dialogs = new List<string>();

    public SedMLPluginTests()
    {
        // Mono's file dialog opens in the folder it remembers from earlier runs and hangs when that folder is gone.
        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("RemoveClass").Invoke(null, new object[] { "FileDialog" });
        Directory.CreateDirectory(folder);
        foreach (string file in Directory.GetFiles(Data))
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        // The plugin is shown before any test clicks its buttons.
        plugin = (ControlSedML)Host.Plugin(host, "SED-ML", "SED-ML Support");
    }

    public void Dispose()
    {
        Host.DisposeAll();
        Directory.Delete(folder, true);
    }

    /// <summary>Clicks a button of the plug-in; a file dialog is answered with fileName, other dialogs are closed and their titles kept.</summary>
    void Click(string button, string fileName = null)
    {
        // A Windows Forms timer ticks on the UI thread, so it still fires while the clicked
        // button's handler is inside a modal dialog's message loop.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                var controls = All(dialog).ToList();
                // The file name box is recognised as a plain ComboBox, with subclasses excluded,
                // in DropDown style; a dialog without one is treated as a message box.
                var name = controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    name.Text = fileName;
                    // Ampersands are stripped because they mark keyboard shortcuts in button text.
                    controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }
                else
                {
                    dialogs.Add(dialog.Text);
                    dialog.Close();
                }
            }
        };
        timer.Start();
        Host.Field<Button>(plugin, button).PerformClick();
        // The timer is stopped only after the click returns, so every dialog the handler opened
        // has been handled.
        timer.Stop();
        timer.Dispose();
    }

    static IEnumerable<Control> All(Control parent)
    {
        // Walks the control tree depth first, yielding each control before its children.
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    List<string> ModelList()
    {
        return Host.Field<ListBox>(plugin, "listBox1").Items.Cast<string>().ToList();
    }

    CurveItem[] Curves()
    {
        // Collects curves from every pane, as a run may draw into more than one.
        return host.Graph.MasterPane.PaneList.SelectMany(p => p.CurveList).ToArray();
    }

    /// <summary>The curve's points match f(t) closely.</summary>
    static void AssertFollows(CurveItem curve, Func<double, double> f, int numPoints)
    {
        // Compares each point's Y with f at its X to five decimal places.
        Assert.Equal(numPoints, curve.Points.Count);
        for (int i = 0; i < curve.Points.Count; i++)
            Assert.Equal(f(curve.Points[i].X), curve.Points[i].Y, 5);
    }

    [Fact]
    public void OpensSedmlFileListsItsModelAndDrawsTheTimeCourse()
    {
        Click("cmdOpenSEDML", Path.Combine(folder, "decay-sbml.sedml"));
        Assert.Equal(new List<string> { "Decay of S1" }, ModelList());

        Click("cmRunSedML");
        Assert.Empty(dialogs);
        var curve = Assert.Single(Curves());
        Assert.Equal("S1", curve.Label.Text);
        // S1 decays from 10 at rate 0.5 over 41 points.
        AssertFollows(curve, t => 10 * Math.Exp(-0.5 * t), 41);
    }

    [Fact]
    public void OpensAndRunsTheExperimentFromSedxAndOmexArchives()
    {
        string sedx = Path.Combine(folder, "decay.sedx");
        // A .sedx archive holds the SED-ML file and its model side by side at the root.
        using (var zip = ZipFile.Open(sedx, ZipArchiveMode.Create))
        {
            zip.CreateEntryFromFile(Path.Combine(folder, "decay-sbml.sedml"), "decay-sbml.sedml");
            zip.CreateEntryFromFile(Path.Combine(folder, "decay.xml"), "decay.xml");
        }
        string omex = Path.Combine(folder, "decay.omex");
        using (var zip = ZipFile.Open(omex, ZipArchiveMode.Create))
        {
            // The OMEX manifest lists the model and the SED-ML file under experiment/, each with
            // its format, so the plugin has to resolve them from there.
            using (var writer = new StreamWriter(zip.CreateEntry("manifest.xml").Open()))
                writer.Write("<omexManifest xmlns='http://identifiers.org/combine.specifications/omex-manifest'>"
                    + "<content location='./experiment/decay.xml' format='http://identifiers.org/combine.specifications/sbml'/>"
                    + "<content location='./experiment/run.xml' format='http://identifiers.org/combine.specifications/sed-ml'/></omexManifest>");
            zip.CreateEntryFromFile(Path.Combine(folder, "decay-sbml.sedml"), "experiment/run.xml");
            zip.CreateEntryFromFile(Path.Combine(folder, "decay.xml"), "experiment/decay.xml");
        }

        foreach (string archive in new[] { sedx, omex })
        {
            Click("cmdOpenSEDML", archive);
            Assert.Equal(new List<string> { "Decay of S1" }, ModelList());
            Click("cmRunSedML");
            AssertFollows(Assert.Single(Curves()), t => 10 * Math.Exp(-0.5 * t), 41);
        }
        Assert.Empty(dialogs);
    }

    [Fact]
    public void RepeatedTaskOverParameterRangeDrawsOneCurvePerValue()
    {
        Click("cmdOpenSEDML", Path.Combine(folder, "scan.sedml"));
        Click("cmRunSedML");

        Assert.Empty(dialogs);
        var curves = Curves();
        Assert.Equal(3, curves.Length);
        double[] k1 = { 0.5, 1.0, 1.5 };
        // Each curve of the repeated task follows the decay at its own k1, in the order 0.5, 1 and
        // 1.5.
        for (int i = 0; i < 3; i++)
            AssertFollows(curves[i], t => 10 * Math.Exp(-k1[i] * t), 41);
    }

    [Fact]
    public void CellmlModelRunsThroughSedml()
    {
        Click("cmdOpenSEDML", Path.Combine(folder, "decay-cellml.sedml"));
        Click("cmRunSedML");

        Assert.Empty(dialogs);
        // The CellML model decays from 2 at rate 1.5 over 21 points.
        AssertFollows(Assert.Single(Curves()), t => 2 * Math.Exp(-1.5 * t), 21);
    }

    [Fact]
    public void InvalidFileShowsErrorAndLeavesNothingToRun()
    {
        Click("cmdOpenSEDML", Path.Combine(folder, "decay-sbml.sedml"));
        // Opening a plain model file after a good SED-ML file fails with one dialog and empties
        // the model list.
        Click("cmdOpenSEDML", Path.Combine(folder, "decay.xml"));
        Assert.Equal(new List<string> { "SED-ML file could not be loaded" }, dialogs);
        Assert.Empty(ModelList());

        Click("cmRunSedML");
        // Running with nothing loaded opens no further dialog and draws no curve.
        Assert.Single(dialogs);
        Assert.Empty(Curves());

        // a file that loads but cannot run: its variable names a species the model lacks
        File.WriteAllText(Path.Combine(folder, "broken.sedml"), File.ReadAllText(Path.Combine(folder, "decay-sbml.sedml")).Replace("@id='S1'", "@id='S9'"));
        Click("cmdOpenSEDML", Path.Combine(folder, "broken.sedml"));
        Click("cmRunSedML");
        // Loading this file succeeds silently; only running it shows the execution error.
        Assert.Equal("SED-ML file could not be executed", dialogs.Last());
    }

    [Fact]
    public void OpenSelectedModelHandsItToTheHostAndItsPlugins()
    {
        // The scan plugin is looked up without being shown, so it learns of the model only through
        // the host.
        var scan = (ScanPlugin.ScanControlPlugin)host.Categories["Analysis"].Single(p => p.Title == "General Scan");
        Click("cmdOpenSEDML", Path.Combine(folder, "decay-sbml.sedml"));
        Host.Field<ListBox>(plugin, "listBox1").SelectedIndex = 0;
        Click("cmdOpenSelected");

        Assert.Empty(dialogs);
        Assert.True(plugin.SBWSimulator.HasModel);
        // The scan plugin sees k1 once the selected model reaches the host.
        Assert.Contains("k1", scan.Parameters);
    }
}
