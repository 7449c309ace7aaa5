using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SimDriverNET;
using SimulationToolAPI.Controls;
using SimulationToolAPI.SimControl;
using SimulationToolAPI.Utils;
using Xunit;

/// <summary>
/// Starts the host in the test process as Program.Main does, with the test folder (which holds
/// the plugin assemblies) as its plugin folder, and drives its plugins.
/// </summary>
internal static class Host
{
    /// <summary>
    /// Runs what a background worker posts back on the test's own thread, inside WaitFor. (Mono's
    /// Windows Forms context posts to the first thread that ever made a control, which need not
    /// be this test's thread.)
    /// </summary>
    sealed class TestThreadContext : SynchronizationContext
    {
        readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

        public override void Post(SendOrPostCallback callback, object state)
        {
            posted.Enqueue(() => callback(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void RunPosted()
        {
            Action action;
            while (posted.TryDequeue(out action)) action();
        }
    }

    static readonly TestThreadContext Context = new TestThreadContext();

    public static MainForm Start(params string[] args)
    {
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SynchronizationContext.SetSynchronizationContext(Context);
        Util.PluginFolder = Path.GetDirectoryName(typeof(Host).Assembly.Location);
        var host = new MainForm(args);
        host.Show();
        return host;
    }

    /// <summary>
    /// Disposes the hosts and every other window left open (such as a plugin's own result
    /// window), so no window outlives its test.
    /// </summary>
    public static void DisposeAll()
    {
        Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Dispose());
        WindowsFormsSynchronizationContext.AutoInstall = true;
        SynchronizationContext.SetSynchronizationContext(null);
    }

    public static SimDriverUserControl Plugin(MainForm host, string category, string title)
    {
        SimDriverUserControl plugin = host.Categories[category].Single(p => p.Title == title);
        host.ShowPlugin(plugin);
        return plugin;
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Pumps messages until done() holds.
    /// </summary>
    public static void WaitFor(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed > TimeSpan.FromMinutes(2)) throw new TimeoutException();
            Application.DoEvents();
            Context.RunPosted();
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Runs the action while closing every modal dialog it opens; returns the dialogs' captions.
    /// </summary>
    public static List<string> DismissingDialogs(Action action)
    {
        var captions = new List<string>();
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    captions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
        }
        return captions;
    }
}

[Collection("SimDriverNET")]
public class SimDriverNETTests : IDisposable
{
    public void Dispose()
    {
        Host.DisposeAll();
    }

    [Fact]
    public void HostHandsTheScanPluginWhatItNeedsAndExportsItsResult()
    {
        MainForm host = Host.Start(SimulationToolAPITests.Data("production_degradation.xml"));
        SimDriverUserControl scan = Host.Plugin(host, "Analysis", "General Scan");
        Assert.True(scan.SBWSimulator.HasModel);
        Assert.Same(host.Graph, scan.Graph);
        Assert.Same(host, scan.FormProvider);
        Assert.Same(host, scan.ControlProvider);
        Assert.NotNull(scan.GraphProvider);
        Assert.True(scan.Enabled);

        host.Run();
        Host.WaitFor(() => scan.CurrentResult != null);
        string csv = Path.GetTempFileName();
        try
        {
            host.SaveResult(csv);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("X0,S1", lines[0]);
            Assert.Equal(scan.CurrentResult.GetLength(0) + 1, lines.Length);
        }
        finally
        {
            File.Delete(csv);
        }
        using (var legend = new FormLegend(host.Graph))
        {
            legend.Show();
        }
    }

    [Fact]
    public void AModelThatCannotBeLoadedIsReported()
    {
        string file = Path.GetTempFileName();
        try
        {
            File.WriteAllText(file, "not a model");
            MainForm host = null;
            List<string> dialogs = Host.DismissingDialogs(() => host = Host.Start(file));
            Assert.Equal(new[] { "The model could not be loaded" }, dialogs);
            Assert.Null(host.GetChangedSBML());
            Assert.Equal(dialogs, Host.DismissingDialogs(() => host.LoadModelFile(file + ".missing")));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
