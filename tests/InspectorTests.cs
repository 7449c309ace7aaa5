/*
 * Drives the Inspector window the way a user would. It finds a method in the module tree, types
 * text into its argument boxes, clicks Call and reads the result box, and it also checks the text
 * parser that turns typed arguments into SBW values. The fixture registers Gillespie.exe through
 * the base class and serves an echo module from inside this process, so each argument kind can be
 * sent and read back. xUnit makes a new InspectorTests for every test, so each test gets its own
 * freshly shown window, while the modules and EchoService.Calls are shared by all of them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SBW;
using Xunit;

/// <summary>A service served from the test process itself, with a method for each kind of
/// argument the Inspector reads.</summary>
public class EchoService
{
    /// <summary>
    /// Static and shared across tests; a test reads it before and after to prove that no call got
    /// through.
    /// </summary>
    public static int Calls;
    public double[] scale(double[] values, double factor) { Calls++; return values.Select(v => v * factor).ToArray(); }
    public int[] negate(int[] values) { Calls++; return values.Select(v => -v).ToArray(); }
    /// <summary>
    /// Rows are indexed by the first row's length, so [[1, 2], [3, 4.5]] becomes [[1, 3], [2,
    /// 4.5]].
    /// </summary>
    public double[][] transpose(double[][] m) { Calls++; return Enumerable.Range(0, m[0].Length).Select(j => m.Select(row => row[j]).ToArray()).ToArray(); }
    public ArrayList reverse(ArrayList list) { Calls++; var r = new ArrayList(list); r.Reverse(); return r; }
    public SBWComplex conjugate(SBWComplex c) { Calls++; return new SBWComplex(c.Real, -c.Imag); }
}

/// <summary>Gillespie.exe registered (GillespieModuleFixture) and the echo module serving from
/// this process.</summary>
public class InspectorModulesFixture : GillespieModuleFixture
{
    /// <summary>
    /// The Lazy builds the echo module at most once per process, even if the fixture is built more
    /// than once.
    /// </summary>
    static readonly Lazy<bool> echo = new Lazy<bool>(() =>
    {
        object service = new EchoService();
        // The module is Unique. Its one service, echo, is served by the EchoService instance made
        // above, and EnableServices starts serving it with no command-line arguments.
        var module = new ModuleImplementation("test.echo", "Echo", LowLevel.ModuleManagementType.Unique, "Returns what it is given");
        module.addService("echo", "Echo", "/Test", "Echoes arguments", ref service);
        module.EnableServices(new string[0]);
        return true;
    });

    public InspectorModulesFixture()
    {
        // The base constructor has already registered Gillespie.exe when this runs.
        Assert.True(echo.Value);
    }
}

public class InspectorTests : IClassFixture<InspectorModulesFixture>, IDisposable
{
    readonly Inspector.MainForm inspector = new Inspector.MainForm();

    public InspectorTests()
    {
        // Show followed by DoEvents lets the form handle its pending messages before any test
        // looks at the tree.
        inspector.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        inspector.Dispose();
    }

    TreeNode Node(params string[] path)
    {
        TreeNodeCollection nodes = inspector.tree.Nodes;
        TreeNode node = null;
        foreach (string name in path)
        {
            // Module and service nodes match on their exact Name. Method nodes carry the full
            // signature, so "simulate" finds "double[][] simulate(double timeStart, …)" by way of
            // " simulate(". The first match wins.
            node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Name == name || n.Name.Contains(" " + name + "("));
            Assert.True(node != null, "no tree node " + name);
            nodes = node.Nodes;
        }
        return node;
    }

    /// <summary>Selects the method, types the arguments into its boxes and clicks Call.</summary>
    string Call(string module, string service, string method, params string[] args)
    {
        // Selecting the node builds one input box per parameter, and the count check makes sure
        // the test supplies exactly that many.
        inspector.tree.SelectedNode = Node(module, service, method);
        Application.DoEvents();
        Assert.Equal(args.Length, inspector.inputs.Count);
        for (int i = 0; i < args.Length; i++)
            inspector.inputs[i].Args.Text = args[i];
        // The click runs the call on this thread, so the result box already holds the answer,
        // "void", a formatted value or "Error: …", once it returns.
        inspector.callButton.PerformClick();
        return inspector.resultText.Text;
    }

    [Fact]
    public void TreeShowsModulesServicesAndSignatures()
    {
        TreeNode module = Node(GillespieModuleFixture.Module);
        Assert.Equal("Gillespie Direct Method (edu.evtavik.gillespieDM)", module.Text);
        TreeNode service = Node(GillespieModuleFixture.Module, "gillespie");
        Assert.Contains("double[][] simulate(double timeStart, double timeEnd, int samplePeriod)", service.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // The gillespie service lists 9 methods.
        Assert.Equal(9, service.Nodes.Count);
        inspector.tree.SelectedNode = Node(GillespieModuleFixture.Module, "gillespie", "simulateOnGrid");
        Application.DoEvents();
        Assert.Equal(3, inspector.inputs.Count);
        // One label per parameter, in signature order, shows the name and type that the Inspector
        // reads from the signature.
        Assert.Equal(new[] { "double timeStart", "double timeEnd", "double gridStep" },
            inspector.argumentPanel.Controls.OfType<Label>().Select(l => l.Text));
    }

    [Fact]
    public void MethodsAreCalledWithTypedArguments()
    {
        const string M = GillespieModuleFixture.Module;
        string sbml = File.ReadAllText(SimulationToolAPITests.Data("AtoB.xml"));
        Assert.Equal("void", Call(M, "gillespie", "loadSBML", sbml));
        Assert.Equal("void", Call(M, "gillespie", "setSeed", "-5"));
        Assert.Equal("void", Call(M, "gillespie", "setSelectionList", "['A', \"B\"]"));
        // From 0 to 10 in steps of 2.5 the grid has 5 rows: t = 0, 2.5, 5, 7.5, 10.
        string course = Call(M, "gillespie", "simulateOnGrid", "0", "10", "2.5");
        Assert.StartsWith("[[0, 100, 0], [2.5, ", course);
        // The result text is parsed back with the same parser that reads arguments, so formatting
        // and parsing must round-trip.
        var rows = (double[][])new Inspector.SWBType("double[][]").Parse(course);
        Assert.Equal(new[] { 0, 2.5, 5, 7.5, 10 }, rows.Select(r => r[0]));
        Assert.All(rows, r => Assert.Equal(100, r[1] + r[2]));
        Call(M, "gillespie", "setSeed", "-5");
        Assert.Equal(course, Call(M, "gillespie", "simulateOnGrid", "0", "10", "2.5"));

        Assert.Equal("[2, -5, 0.5]", Call("test.echo", "echo", "scale", "[1, -2.5, 0.25]", "2"));
        // 0x10 is read as hex 16, so negating [1, -2, 16] gives [-1, 2, -16].
        Assert.Equal("[-1, 2, -16]", Call("test.echo", "echo", "negate", "[1, -2, 0x10]"));
        Assert.Equal("[[1, 3], [2, 4.5]]", Call("test.echo", "echo", "transpose", "[[1, 2], [3, 4.5]]"));
        // Single-quoted input is shown double-quoted with the inner quote escaped, and the list
        // comes back in reverse order.
        Assert.Equal("{[1, 2], \"a\\\"b\", true, -1.5}", Call("test.echo", "echo", "reverse", "{-1.5, true, 'a\"b', [1, 2]}"));
        Assert.Equal("(1.5+-2i)", Call("test.echo", "echo", "conjugate", "(1.5+2i)"));
    }

    [Fact]
    public void MalformedArgumentsAreReportedAndNotSent()
    {
        // Parsing fails before anything is sent, so the echo methods never run and Calls stays
        // where it was.
        int calls = EchoService.Calls;
        // The error names the argument by its 1-based position and by its type.
        Assert.Equal("Error: Argument 1 (int[]): expected ',' or ']', found EOF Token", Call("test.echo", "echo", "negate", "[1,2"));
        Assert.Equal("Error: Argument 2 (double): illegal character", Call("test.echo", "echo", "scale", "[1]", "abc"));
        Assert.Equal(calls, EchoService.Calls);
    }

    [Fact]
    public void RegisteredModuleAppearsAndCanBeCalled()
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gillespie.exe");
        // Register opens a modal dialog. A WinForms Timer still ticks inside that modal loop, so
        // it fills in the dialog and clicks OK, which lets PerformClick return.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<Inspector.RegisterModuleForm>().FirstOrDefault();
            if (dialog == null)
                return;
            // The timer stops at the first tick that finds the dialog, so OK is clicked only once.
            timer.Stop();
            dialog.ModuleName = "test.gillespieCopy";
            dialog.DisplayName = "Gillespie copy";
            dialog.CommandLine = "mono \"" + exe + "\"";
            dialog.HelpString = "registered by a test";
            dialog.ManagementType = 1;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        };
        timer.Start();
        try
        {
            inspector.registerButton.PerformClick();
            // An empty result box means registering raised no error.
            Assert.Equal("", inspector.resultText.Text);
            Assert.Equal("Gillespie copy (test.gillespieCopy)", Node("test.gillespieCopy").Text);
            Assert.Equal(LowLevel.ModuleManagementType.SelfManaging, HighLevel.GetModule("test.gillespieCopy").ManagementType);
            Assert.Equal("void", Call("test.gillespieCopy", "gillespie", "setSeed", "3"));
        }
        finally
        {
            timer.Dispose();
            // Stops the copy even when an assert fails, so no extra Gillespie process outlives the
            // test.
            HighLevel.StopModule("test.gillespieCopy");
        }
    }

    [Theory]
    [InlineData("int", "-5", "-5", typeof(int))]
    [InlineData("int", " 0x1F ", "31", typeof(int))]
    [InlineData("int", "-0x1F", "-31", typeof(int))]
    [InlineData("int", "017", "15", typeof(int))]
    [InlineData("byte", "255", "255", typeof(byte))]
    [InlineData("double", "1.5e-3", "0.0015", typeof(double))]
    [InlineData("double", "-2.5E2", "-250", typeof(double))]
    [InlineData("double", "7", "7", typeof(double))]
    [InlineData("double", ".5", "0.5", typeof(double))]
    [InlineData("string", "'it\\'s'", "\"it's\"", typeof(string))]
    [InlineData("string", "\"a\\tb\\x41\\u0042\\101\\q\"", "\"a\\tbABAq\"", typeof(string))]
    [InlineData("string", "<sbml/>", "\"<sbml/>\"", typeof(string))]
    [InlineData("boolean", "TRUE", "true", typeof(bool))]
    [InlineData("boolean", "false", "false", typeof(bool))]
    [InlineData("complex", "(1.5+2i)", "(1.5+2i)", typeof(SBWComplex))]
    [InlineData("{}", "{}", "{}", typeof(ArrayList))]
    [InlineData("{}", "{1, {2.5, 'x'}, [1, 2], (0+1i)}", "{1, {2.5, \"x\"}, [1, 2], (0+1i)}", typeof(ArrayList))]
    [InlineData("int[]", "[1,-2]", "[1, -2]", typeof(int[]))]
    [InlineData("double[]", "[1, 2.5]", "[1, 2.5]", typeof(double[]))]
    [InlineData("string[]", "['a', \"b\"]", "[\"a\", \"b\"]", typeof(string[]))]
    [InlineData("complex[]", "[(1+2i)]", "[(1+2i)]", typeof(SBWComplex[]))]
    [InlineData("int[]", "[]", "[]", typeof(int[]))]
    [InlineData("boolean[]", " [] ", "[]", typeof(bool[]))]
    [InlineData("{}[]", "[]", "[]", typeof(ArrayList[]))]
    [InlineData("{}[]", "[{1}, {}]", "[{1}, {}]", typeof(ArrayList[]))]
    [InlineData("double[][]", "[[1], [2.5, 3]]", "[[1], [2.5, 3]]", typeof(double[][]))]
    [InlineData("string[][]", "[['a'], []]", "[[\"a\"], []]", typeof(string[][]))]
    [InlineData("int[][]", "[[]]", "[]", typeof(int[][]))]
    [InlineData("boolean[][]", "[[]]", "[]", typeof(bool[][]))]
    [InlineData("{}[][]", "[[]]", "[]", typeof(ArrayList[][]))]
    [InlineData("double[][]", "[[], [1.5]]", "[[], [1.5]]", typeof(double[][]))]
    public void SignatureTypesParseTheirValues(string signature, string text, string shown, Type type)
    {
        object value = new Inspector.SWBType(signature).Parse(text);
        Assert.IsType(type, value);
        Assert.Equal(shown, Inspector.MainForm.Format(value));
    }

    /// <summary>
    /// Each row must raise either a ParserException or a TokenStreamException carrying exactly this
    /// message. Complex numbers are read only as (real+imag i), so a minus sign between the parts
    /// is rejected. Array input must match the signature's dimension, and every element must be the
    /// same type.
    /// </summary>
    [Theory]
    [InlineData("int", "1.5", "expected an integer, found Double Token: 1.5")]
    [InlineData("int", "1 2", "unexpected Int Token: 2 after the value")]
    [InlineData("int", "", "expected an integer, found EOF Token")]
    [InlineData("byte", "256", "256 is not a byte (0 to 255)")]
    [InlineData("double", "1e", "bad or missing exponent")]
    [InlineData("double", "abc", "illegal character")]
    [InlineData("boolean", "trux", "expected true, found trux")]
    [InlineData("string", "'abc", "Unterminated String Literal")]
    [InlineData("complex", "(1-2i)", "Expected to find complex in the format '(real+imag i)'")]
    [InlineData("{}", "{1,}", "expected a value, found Right Curly Brace Token: }")]
    [InlineData("int[]", "[1,2", "expected ',' or ']', found EOF Token")]
    [InlineData("int[]", "[[1]]", "A valid array was parsed, but it must be of dimension 1")]
    [InlineData("double[][]", "[1]", "A valid array was parsed, but it must be of dimension 2")]
    [InlineData("string[]", "['a', 1]", "an array cannot hold both String and Int32 elements")]
    public void MalformedTextIsRejected(string signature, string text, string message)
    {
        Exception e = Record.Exception(() => new Inspector.SWBType(signature).Parse(text));
        Assert.True(e is Inspector.ParserException || e is Inspector.TokenStreamException, "unexpected " + e);
        Assert.Equal(message, e.Message);
    }
}
