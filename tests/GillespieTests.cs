/*
 * Starts the Gillespie program as an SBW module and checks, over SBW calls only, what it
 * advertises, what it computes for the A-to-B model and which calls it refuses. TestRegistry gives
 * the whole test process one private registry folder; every test that starts a module reads its
 * Folder first, so the environment variable is set before any child process inherits it.
 * GillespieModuleFixture registers the program once per test class and stops the module when the
 * class is done, and both tests share that one running module with its loaded model and seed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SBW;
using Xunit;

/// <summary>One SBW registry folder per test process, so test runs in several work trees at once
/// do not meet; modules the tests start inherit it.</summary>
internal static class TestRegistry
{
    /// <summary>
    /// A static readonly field runs Create once, on the first touch of the class, so reading Folder
    /// is what sets up the registry for everything that comes after it.
    /// </summary>
    public static readonly string Folder = Create();

    static string Create()
    {
        // The process id in the name keeps runs started from different work trees apart, and a
        // second run inside the same process reuses the same folder.
        string folder = Path.Combine(Path.GetTempPath(), "sbw-tests-" + Process.GetCurrentProcess().Id);
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable(Registry.FolderVariable, folder);
        // The folder is deleted when the process ends, and an IOException from a file that is
        // still open is swallowed so that the exit is not disturbed.
        AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(folder, true); } catch (IOException) { } };
        return folder;
    }

    /// <summary>Runs a program of the build as a user would ("mono X.exe args"), returns its exit code.</summary>
    public static int RunProgram(string exe, string args)
    {
        // The path is quoted so that a build directory with spaces stays one argument; with
        // UseShellExecute off, the child inherits the registry variable that Create set.
        using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + args) { UseShellExecute = false }))
        {
            // The run gets 60 seconds, and if it has not ended by then the test fails before
            // ExitCode is read.
            Assert.True(p.WaitForExit(60000), exe + " did not end");
            return p.ExitCode;
        }
    }
}

/// <summary>Registers Gillespie.exe once; the first call starts it, the end stops it.</summary>
public class GillespieModuleFixture : IDisposable
{
    public const string Module = "edu.evtavik.gillespieDM";

    public GillespieModuleFixture()
    {
        // Reading Folder here makes sure the registry variable is set before Gillespie.exe is
        // started to register itself.
        Assert.NotNull(TestRegistry.Folder);
        Assert.Equal(0, TestRegistry.RunProgram("Gillespie.exe", "-sbwregister"));
    }

    public void Dispose()
    {
        // Stops the running module once, after every test in the class has finished.
        HighLevel.StopModule(Module);
    }
}

public class GillespieTests : IClassFixture<GillespieModuleFixture>
{
    const string Module = GillespieModuleFixture.Module;
    /// <summary>
    /// Read once for the whole class; both tests send this same text.
    /// </summary>
    static readonly string Model = File.ReadAllText(SimulationToolAPITests.Data("AtoB.xml"));

    static double[][] Run(int seed)
    {
        HighLevel.Call(Module, "gillespie", "setSeed", seed);
        // Integers where the method takes doubles: the call widens them.
        return (double[][])HighLevel.Call(Module, "gillespie", "simulateOnGrid", 0, 20, 2);
    }

    [Fact]
    public void RegisteredModuleSimulatesAModelThroughSbw()
    {
        // Single fails if the module is missing or listed twice in the registry.
        ModuleInfo module = HighLevel.GetModules().Single(m => m.Name == Module);
        Assert.Equal("Gillespie Direct Method", module.DisplayName);
        Assert.Contains("Gillespie.exe", module.CommandLine);
        Assert.Equal("gillespie", module.Services.Single().Name);
        string[] methods = HighLevel.GetMethods(Module, "gillespie");
        Assert.Contains("void loadSBML(string sbml)", methods);
        Assert.Contains("double[][] simulate(double timeStart, double timeEnd, int samplePeriod)", methods);
        Assert.Contains("{} generateMeanAndSD(double timeStart, double timeEnd, double gridStep, int populationSize)", methods);

        HighLevel.Call(Module, "gillespie", "loadSBML", Model);
        HighLevel.Call(Module, "gillespie", "setSelectionList", (object)new[] { "B", "A", "Source" });
        HighLevel.Call(Module, "gillespie", "setXAxisSelection", 0);
        // The grid runs from 0 to 20 in steps of 2, which gives 11 rows: t = 0, 2, …, 20. Each row
        // holds time and then B, A and Source, so 4 columns.
        double[][] first = Run(42);
        Assert.Equal(11, first.Length);
        for (int i = 0; i < first.Length; i++)
        {
            Assert.Equal(4, first[i].Length);
            Assert.Equal(2.0 * i, first[i][0]);
            // A only turns into B, so A + B stays at 100 and A never rises from one row to the
            // next.
            Assert.Equal(100, first[i][1] + first[i][2]);
            Assert.Equal(5, first[i][3]);
            if (i > 0)
                Assert.True(first[i][2] <= first[i - 1][2]);
        }
        Assert.Equal(new double[] { 0, 0, 100, 5 }, first[0]);
        Assert.True(first[10][1] > 50, "with k1 = 0.3 most A is B by t = 20");

        // The same seed gives the same course, and a different seed gives a different one, which
        // shows the seed reaches the stochastic run.
        Assert.Equal(first, Run(42));
        Assert.NotEqual(first, Run(43));

        // Every reaction event a row (sample period 1): A falls by exactly one per row.
        HighLevel.Call(Module, "gillespie", "setXAxisSelection", 1);
        HighLevel.Call(Module, "gillespie", "setSelectionList", (object)new[] { "time", "A" });
        // Rows here come out as A, time, A; the first holds A = 100 at t = 0 and the last shows A
        // gone at t = 1000, so each row between them is one event.
        var events = (double[][])HighLevel.Call(Module, "gillespie", "simulate", 0.0, 1000.0, 1);
        Assert.Equal(new double[] { 100, 0, 100 }, events[0]);
        Assert.Equal(new double[] { 0, 1000, 0 }, events.Last());
        for (int i = 1; i < events.Length - 1; i++)
            Assert.Equal(new[] { 100.0 - i, 100.0 - i }, new[] { events[i][0], events[i][2] });

        // Ten runs averaged on a grid of step 5 from 0 to 20 give 5 rows. The result is an
        // ArrayList holding the means first and the standard deviations second.
        var meanAndSD = (System.Collections.ArrayList)HighLevel.Call(Module, "gillespie", "generateMeanAndSD", 0, 20, 5, 10);
        var mean = (double[][])meanAndSD[0];
        Assert.Equal(5, mean.Length);
        Assert.Equal(new double[] { 100, 0, 100 }, mean[0]);
        // At t = 0 every run starts from the same state, so the first standard-deviation row is
        // all zero.
        Assert.Equal(new double[] { 0, 0, 0 }, ((double[][])meanAndSD[1])[0]);
        Assert.Equal(new double[] { 0, 5, 10, 15, 20 }, mean.Select(row => row[1]));
    }

    [Fact]
    public void CallsThatCannotBeMadeGiveErrors()
    {
        // Each case checks a different way a call can fail: a method the service lacks, a service
        // the module lacks, a module that is not registered, and an argument the module rejects.
        var missing = Assert.Throws<SBWException>(() => HighLevel.Call(Module, "gillespie", "integrate", 1.0));
        Assert.Contains("no method integrate", missing.Message);
        Assert.Throws<SBWException>(() => HighLevel.Call(Module, "ode", "simulate", 0, 1, 1));
        var unknown = Assert.Throws<SBWException>(() => HighLevel.Call("org.nowhere.module", "gillespie", "simulate", 0, 1, 1));
        Assert.Contains("not registered", unknown.Message);
        // The SBML text is cut off, so the module cannot load it and the error comes back from the
        // module itself.
        var bad = Assert.Throws<SBWException>(() => HighLevel.Call(Module, "gillespie", "loadSBML", "<sbml"));
        Assert.Contains("not a valid SBML model", bad.Message);
    }
}
