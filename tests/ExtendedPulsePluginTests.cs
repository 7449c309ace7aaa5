/*
 * Tests the Extended Pulse plug-in inside the SimDriverNET host and also tests its pulse classes
 * on their own. Start opens a host, takes the plug-in listed under Timecourse and loads the pulse
 * model, into which Model injects an annotation. The helpers then set the plug-in's controls by
 * name and raise clicks and mouse events through protected methods, so pulses are added, saved,
 * run and dragged as a user would do it. Other tests call GetValueForTime on each pulse kind with
 * a step of 0.1 and a base value of 10, and check the values before, across and after the window.
 * Dispose closes the hosts after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ExtendedPulsePlugin;
using SimDriverNET;
using Xunit;
using ZedGraph;

/// <summary>The pulse plug-in in the host, as the host finds it and hands it its graph and providers.</summary>
[Collection("SimDriverNET")]
public class ExtendedPulsePluginTests : IDisposable
{
    /// <summary>
    /// Holds one signal of each of the five kinds on the parameters k, d and X, with the ramp
    /// disabled and additive set, and the first test expects them in this order.
    /// </summary>
    const string Signals =
        "<listOfSignals xmlns=\"http://sys-bio.org/SignalGenerator\" additive=\"true\">" +
        "<pulse parameter=\"k\" startTime=\"1\" endTime=\"2\" enabled=\"true\" height=\"0.5\"/>" +
        "<ramp parameter=\"d\" startTime=\"2\" endTime=\"4\" enabled=\"false\" height=\"1.5\"/>" +
        "<sine parameter=\"X\" startTime=\"3\" endTime=\"6\" enabled=\"true\" amplitude=\"2\" angularFrequency=\"6.28\" phase=\"0.5\"/>" +
        "<square parameter=\"X\" startTime=\"4\" endTime=\"8\" enabled=\"true\" amplitude=\"3\" angularFrequency=\"12.5\" phase=\"1\"/>" +
        "<customFunction parameter=\"k\" startTime=\"5\" endTime=\"9\" enabled=\"true\" function=\"sin(x)\" variableName=\"x\"/>" +
        "</listOfSignals>";

    /// <summary>
    /// The annotation becomes the first child of the model element, but only where the file has
    /// this exact start tag; with no argument the annotation is empty.
    /// </summary>
    static string Model(string annotation = "")
    {
        string sbml = File.ReadAllText(SimulationToolAPITests.Data("pulse_model.xml"));
        return sbml.Replace("<model id=\"pulse_model\">", "<model id=\"pulse_model\"><annotation>" + annotation + "</annotation>");
    }

    static MainForm Start(string sbml, out PulseControlPlugin plugin)
    {
        MainForm host = Host.Start();
        // The cast throws if the plug-in found under that name is of another type.
        plugin = (PulseControlPlugin)Host.Plugin(host, "Timecourse", "Extended Pulse");
        host.LoadModel(sbml);
        return host;
    }

    /// <summary>
    /// xUnit makes a new instance for each test and calls Dispose after it, so no host outlives its
    /// test.
    /// </summary>
    public void Dispose()
    {
        Host.DisposeAll();
    }

    static T Find<T>(Control control, string name) where T : Control
    {
        return (T)control.Controls.Find(name, true).Single();
    }

    static void Click(Control control, string name)
    {
        // Button.PerformClick does nothing unless the button can be selected, so the protected
        // OnClick is invoked to raise Click whatever the plug-in's state.
        typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>(control, name), new object[] { EventArgs.Empty });
    }

    static List<Pulse> Pulses(Control plugin)
    {
        return Find<CheckedListBox>(plugin, "lstPulses").Items.Cast<Pulse>().ToList();
    }

    /// <summary>
    /// The values come in name and value pairs: each name must match the first cell of exactly one
    /// grid row, whose second cell takes the value, so "StartTime", "2" sets the start to 2. The
    /// new pulse is taken to be the last item in the list.
    /// </summary>
    static Pulse Add(Control plugin, string type, string parameter, params string[] values)
    {
        Find<ComboBox>(plugin, "cboParameter").Text = parameter;
        Find<ComboBox>(plugin, "cboPulseType").Text = type;
        Click(plugin, "cmdAdd");
        var grid = Find<DataGridView>(plugin, "gridValues");
        for (int i = 0; i < values.Length; i += 2)
        {
            grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == values[i]).Cells[1].Value = values[i + 1];
        }
        return Pulses(plugin).Last();
    }

    static string Describe(Pulse pulse)
    {
        // Sorting by key makes the text independent of dictionary order, giving for example "Pulse
        // k True EndTime=2;Height=0.5;StartTime=1".
        return pulse.Type + " " + pulse.Parameter + " " + pulse.Enabled + " " +
               string.Join(";", pulse.GetCurrentValues().OrderBy(value => value.Key).Select(value => value.Key + "=" + value.Value));
    }

    static void Mouse(ZedGraphControl graph, string method, double x, double y)
    {
        // Converts graph axis coordinates to control pixels, rounded because MouseEventArgs takes
        // integers.
        var point = graph.GraphPane.GeneralTransform(x, y, CoordType.AxisXYScale);
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(graph, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(point.X), (int)Math.Round(point.Y), 0) });
    }

    /// <summary>
    /// One down, one move and one up, so the plug-in sees a single drag from the first point to the
    /// second.
    /// </summary>
    static void Drag(ZedGraphControl graph, double x0, double y0, double x1, double y1)
    {
        Mouse(graph, "OnMouseDown", x0, y0);
        Mouse(graph, "OnMouseMove", x1, y1);
        Mouse(graph, "OnMouseUp", x1, y1);
    }

    [Fact]
    public void PulsesOfEachKindAreReadFromTheAnnotationAndSavedBack()
    {
        PulseControlPlugin plugin;
        // The JDesignerLayout element sits beside the signals to show that saving keeps other
        // annotation content.
        MainForm host = Start(Model(Signals + "<jd2:JDesignerLayout xmlns:jd2=\"http://www.sys-bio.org/sbml\" version=\"2.0\"/>"), out plugin);
        var read = Pulses(plugin).Select(Describe).ToList();
        Assert.Equal(new[]
        {
            "Pulse k True EndTime=2;Height=0.5;StartTime=1",
            "Ramp d False EndTime=4;Height=1.5;StartTime=2",
            "Sine X True Amplitude=2;AngularFrequency=6.28;EndTime=6;Phase=0.5;StartTime=3",
            "Square X True Amplitude=3;AngularFrequency=12.5;EndTime=8;Phase=1;StartTime=4",
            "CustomFunction k True EndTime=9;Function=sin(x);StartTime=5;VariableName=x",
        }, read);
        Assert.True(Find<CheckBox>(plugin, "chkAdditive").Checked);

        // The added pulse is appended to the expected list, so after saving the list must hold the
        // five read pulses and then the new one.
        read.Add(Describe(Add(plugin, "Pulse", "d", "StartTime", "6", "EndTime", "7")));
        Click(plugin, "cmdSave");
        Assert.Contains("JDesignerLayout", host.GetChangedSBML());
        Assert.Equal(read, Pulses(plugin).Select(Describe));
    }

    [Fact]
    public void PulsesRemovedFromTheListAreRemovedFromTheAnnotation()
    {
        var pulses = ListOfPulses.ReadFromSBML(Model(Signals));
        pulses.Clear();
        // Writing an emptied list back into a model that had five signals must leave none to read.
        Assert.Empty(ListOfPulses.ReadFromSBML(pulses.AddToModel(Model(Signals))));
    }

    [Fact]
    public void AnErrorOfARunIsShownAndTheHostStaysOpen()
    {
        PulseControlPlugin plugin;
        MainForm host = Start(Model(), out plugin);
        // A pulse with an empty parameter makes the run fail, and DismissingDialogs runs the call
        // and returns the texts of the dialogs it closed, here exactly one.
        Add(plugin, "Pulse", "");
        Assert.Equal(new[] { "The plugin could not run" }, Host.DismissingDialogs(host.Run));
    }

    static double[] S1(PulseControlPlugin plugin, params int[] rows)
    {
        // The column is looked up by its header, and rows follow time in steps of 0.1, so row 35
        // is time 3.5.
        int column = plugin.CurrentHeaders.IndexOf("S1");
        return rows.Select(row => plugin.CurrentResult[row, column]).ToArray();
    }

    // $X -> S1 at k*X, S1 -> at d*S1 with X at 0 outside the window 2..5; rows are 0.1 apart.
    [Fact]
    public void RunAppliesASquareOrCustomPulseOnXSoThatS1RisesInsideTheWindowAndFallsAfter()
    {
        PulseControlPlugin plugin;
        MainForm host = Start(Model(), out plugin);
        var square = Add(plugin, "Square", "X", "StartTime", "2", "EndTime", "5");
        host.Run();
        // Rows 20, 35, 50 and 80 are times 2, 3.5, 5 and 8: S1 is still 0 at the window start,
        // grows through the window and has fallen by time 8.
        var s1 = S1(plugin, 20, 35, 50, 80);
        Assert.Equal(0, s1[0], 9);
        Assert.True(s1[0] < s1[1] && s1[1] < s1[2] && s1[3] < s1[2]);
        // The graph holds one box for the square pulse, tagged with the pulse object itself.
        Assert.Equal(square, host.Graph.GraphPane.GraphObjList.OfType<BoxObj>().Single().Tag);

        // Unchecking the square pulse leaves the custom pulse as the only one acting on X.
        Find<CheckedListBox>(plugin, "lstPulses").SetItemChecked(0, false);
        Add(plugin, "CustomFunction", "X", "StartTime", "2", "EndTime", "5", "Function", "abs(x)");
        host.Run();
        var custom = S1(plugin, 20, 35, 50, 80);
        Assert.Equal(0, custom[0], 9);
        Assert.True(custom[0] < custom[1] && custom[1] < custom[2] && custom[3] < custom[2]);
        // By the window end the abs(x) pulse has driven S1 lower than the square pulse did.
        Assert.True(custom[2] < s1[2]);

        // Both on X: additive they add up, otherwise the last one that applies sets X.
        Find<CheckedListBox>(plugin, "lstPulses").SetItemChecked(0, true);
        host.Run();
        Assert.Equal(custom, S1(plugin, 20, 35, 50, 80));
        Find<CheckBox>(plugin, "chkAdditive").Checked = true;
        host.Run();
        // S1 depends linearly on X and starts at 0, so with additive pulses the value at time 5 is
        // the sum of the two single runs, to 3 decimals.
        Assert.Equal(s1[2] + custom[2], S1(plugin, 50)[0], 3);
    }

    [Fact]
    public void DraggingAPulseBoxMovesItsWindowAndHeightButNotBeforeTimeZero()
    {
        PulseControlPlugin plugin;
        MainForm host = Start(Model(), out plugin);
        var pulse = Add(plugin, "Square", "X", "StartTime", "2", "EndTime", "5");
        host.Run();
        // Grabbing the box inside its window at 3.5 and moving it right by 1 shifts the whole
        // window from 2..5 to 3..6.
        Drag(host.Graph, 3.5, 0.5, 4.5, 0.5);
        Assert.Equal(3, pulse.StartTime, 1);
        Assert.Equal(6, pulse.EndTime, 1);
        // Grabbing just right of the start and releasing at 2.55 moves only the start edge, by
        // 2.55 - 3.05 = -0.5, to 2.5.
        Drag(host.Graph, pulse.StartTime + 0.05, 0.5, 2.55, 0.5);
        Assert.Equal(2.5, pulse.StartTime, 1);
        Assert.Equal(6, pulse.EndTime, 1);
        // In the same way the end edge moves from 5.95 to 6.95, which puts the end at 7.
        Drag(host.Graph, pulse.EndTime - 0.05, 0.5, 6.95, 0.5);
        Assert.Equal(7, pulse.EndTime, 1);
        // Moving the top edge up by 0.5 sets the height to 1.5.
        Drag(host.Graph, 4, 0.98, 4, 1.48);
        Assert.Equal(1.5, pulse.Height, 1);
        // A move of -3.5 would put the start at -1, so the window stays where it was and the start
        // remains 2.5.
        Drag(host.Graph, 4, 0.5, 0.5, 0.5);
        Assert.Equal(2.5, pulse.StartTime, 1);
    }

    [Fact]
    public void AnUnknownPulseIsNotAddedAndAnUnparsableFormulaLeavesTheIdentity()
    {
        PulseControlPlugin plugin;
        MainForm host = Start(Model(), out plugin);
        // A type that the plug-in does not know adds no pulse.
        Find<ComboBox>(plugin, "cboPulseType").Text = "Triangle";
        Click(plugin, "cmdAdd");
        Assert.Empty(Pulses(plugin));
        var custom = Add(plugin, "CustomFunction", "k", "StartTime", "0", "EndTime", "1", "Function", "x +* (");
        // The expected 10.25 is the value 10 plus x, where x is the 0.25 of the window that has
        // passed, so a formula that fails to parse acts as x itself.
        Assert.Equal(10.25, custom.GetValueForTime(0.25, 0.1, 10), 9);
    }

    static double[] Values(Pulse pulse, params double[] times)
    {
        // Rounding to 6 decimals lets values such as 2·sin(π) compare equal to exact numbers.
        return times.Select(time => Math.Round(pulse.GetValueForTime(time, 0.1, 10), 6)).ToArray();
    }

    // Window 1..3 on a value of 10: before the window, at its start, inside, at its end, after it.
    [Fact]
    public void EachPulseKindChangesTheValueOnlyInsideItsWindowEdgesIncluded()
    {
        // A height of 2 applies across the whole window, both edges included.
        Assert.Equal(new double[] { 10, 12, 12, 12, 10 }, Values(new SinglePulse("k", 1, 3, 2), 0.5, 1, 2, 3, 3.5));
        // The ramp adds the height times the fraction of the window passed: 0, 1 and 2 at times 1,
        // 2 and 3.
        Assert.Equal(new double[] { 10, 10, 11, 12, 10 }, Values(new RampPulse("k", 1, 3, 2), 0.5, 1, 2, 3, 3.5));
        // The expected values fit amplitude·sin(ω·f + phase), with f the fraction of the window
        // passed: f = 0.5 gives 10 + 2·sin(π/2) = 12, and f = 1 gives 10 again.
        Assert.Equal(new double[] { 10, 10, 12, 10, 10 }, Values(new SinePulse("k", 1, 3, 2, Math.PI, 0), 0.5, 1, 2, 3, 3.5));
        // With ω = 2π, f = 0.25 gives 12 and f = 0.75 gives 8, which are the square's high and low
        // levels.
        Assert.Equal(new double[] { 10, 10, 12, 8, 10 }, Values(new SquarePulse("k", 1, 3, 2, 2 * Math.PI, 0), 0.5, 1, 1.5, 2.5, 3.5));
        var custom = new CustomFunctionPulse { StartTime = 1, EndTime = 3, Function = "2*x" };
        // The custom function gets the fraction passed as x, so 2*x adds 1 midway and 2 at the
        // end.
        Assert.Equal(new double[] { 10, 10, 11, 12, 10 }, Values(custom, 0.5, 1, 2, 3, 3.5));
    }

    // A step size of 0 is allowed; a window of no length is at its start.
    [Fact]
    public void PulsesTakeAStepSizeOfZeroAndAWindowOfNoLength()
    {
        Assert.Equal(11, new RampPulse("k", 1, 3, 2).GetValueForTime(2, 0, 10), 9);
        Assert.Equal(12, new SinePulse("k", 1, 3, 2, Math.PI, 0).GetValueForTime(2, 0, 10), 9);
        Assert.Equal(12, new SquarePulse("k", 1, 3, 2, 2 * Math.PI, 0).GetValueForTime(1.5, 0, 10), 9);
        Assert.Equal(11, new CustomFunctionPulse { StartTime = 1, EndTime = 3, Function = "2*x" }.GetValueForTime(2, 0, 10), 9);
        // At time 1, a window from 1 to 1 leaves the value at 10 for both kinds.
        Assert.Equal(10, new RampPulse("k", 1, 1, 2).GetValueForTime(1, 0.1, 10), 9);
        Assert.Equal(10, new SquarePulse("k", 1, 1, 2, Math.PI, 0).GetValueForTime(1, 0.1, 10), 9);
    }

    /// <summary>
    /// Builds a SerializationInfo from name and value pairs and calls the non-public
    /// deserialization constructor as a formatter would. GetConstructor gives null when no such
    /// constructor exists, and the call on it then throws.
    /// </summary>
    static T Deserialize<T>(params object[] namesAndValues)
    {
        var info = new SerializationInfo(typeof(T), new FormatterConverter());
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            info.AddValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        return (T)typeof(T).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null)
            .Invoke(new object[] { info, new StreamingContext() });
    }

    [Fact]
    public void DeserializedPulsesKeepFractionalAndNegativeValues()
    {
        // The names are the underscored field names that the constructor reads, and the checks
        // show that fractions and signs survive.
        Assert.Equal(-1.5, Deserialize<SinglePulse>("_Height", -1.5).Height);
        Assert.Equal(2.5, Deserialize<RampPulse>("_Height", 2.5).Height);
        var sine = Deserialize<SinePulse>("_Amplitude", -2.5, "_AngularFrequency", 3.14, "_Phase", -0.5);
        Assert.Equal(new[] { -2.5, 3.14, -0.5 }, new[] { sine.Amplitude, sine.AngularFrequency, sine.Phase });
        var square = Deserialize<SquarePulse>("_Amplitude", 300.5, "_AngularFrequency", 3.14, "_Phase", -1.0);
        Assert.Equal(new[] { 300.5, 3.14, -1.0 }, new[] { square.Amplitude, square.AngularFrequency, square.Phase });
    }

    [Fact]
    public void CustomFunctionTakesTheArgumentOfLog10AndAcceptsAUnaryMinus()
    {
        var log = new CustomFunctionPulse { StartTime = 0, EndTime = 1, Function = "log10(x)" };
        // log10 receives the fraction passed, 0.5, so the result is 10 + log10(0.5).
        Assert.Equal(10 + Math.Log10(0.5), log.GetValueForTime(0.5, 0.1, 10), 9);
        var minus = new CustomFunctionPulse { StartTime = 0, EndTime = 1, Function = "-x" };
        // A leading minus negates x: 10 - 0.5 = 9.5.
        Assert.Equal(9.5, minus.GetValueForTime(0.5, 0.1, 10), 9);
    }
}
