/*
 * Opens the JarnacLiteQt editor inside the test process, sends key events, and then checks the
 * page shown, the plotted curves and the files written. Window builds the main window with the
 * same event filters the program installs, so F5 and Ctrl+S reach its handlers by way of
 * sendEvent. The last two tests start the program as its own process through SBW. Because that
 * window is not reachable, they find out whether a network is drawn by sampling the screen for the
 * species colour of layout_render.xml.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.belmevo.qt.core;
using com.belmevo.qt.gui;
using JarnacLiteQt;
using Xunit;

public class JarnacLiteQtTests
{
	/// <summary>
	/// X0 is a fixed boundary species, so S1 is the only floating species, and dS1/dt = 0.5 −
	/// 0.25·S1 with S1(0) = 0.
	/// </summary>
	const string Script = "// production and decay\nJ1: $X0 -> S1; k1*X0;\nJ2: S1 -> $X1; k2*S1;\nX0 = 1; k1 = 0.5; k2 = 0.25; S1 = 0;\n";

	static string TempFile(string name, string text)
	{
		// Each call gets its own folder but keeps the given file name, so ChangeExtension yields
		// model.xml beside the script.
		string folder = Path.Combine(Path.GetTempPath(), "jarnac-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string file = Path.Combine(folder, name);
		File.WriteAllText(file, text);
		return file;
	}

	// As Program joins them: the window filters its own and the application's events.
	static MainWindow Window()
	{
		LibQtHelper.Util.Initialize(new string[0]);
		MainWindow win = new MainWindow();
		win.installEventFilter(win);
		QApplication.instance().installEventFilter(win);
		return win;
	}

	static void Press(MainWindow win, int key, params Qt.KeyboardModifier[] modifiers)
	{
		// sendEvent delivers the key at once, so the page and plot can be checked straight after
		// Press.
		QApplication.sendEvent(win, new QKeyEvent(key, new Qt.KeyboardModifiers(modifiers)));
	}

	[Fact]
	public void ScriptFileOpensIntoTheEditor()
	{
		MainWindow win = Window();
		win.openFile(TempFile("model.txt", Script));
		Assert.Equal(Script, win.Script.toPlainText());
		Assert.Equal(MainWindow.ScriptPage, win.currentIndex());
	}

	[Fact]
	public void F5ConvertsTheScriptAndPlotsEveryFloatingSpecies()
	{
		MainWindow win = Window();
		string file = TempFile("model.txt", Script);
		win.openFile(file);
		Press(win, (int)Qt.Key.Key_F5);

		Assert.Equal(MainWindow.SimulationPage, win.currentIndex());
		ZedGraph.CurveItem curve = Assert.Single(win.Plot.FirstPane.CurveList);
		Assert.Equal("S1", curve.Label.Text);
		for (int i = 0; i < curve.Points.Count; i++)
			Assert.Equal(2 * (1 - Math.Exp(-0.25 * curve.Points[i].X)), curve.Points[i].Y, 4);
		Assert.Equal(10, curve.Points[curve.Points.Count - 1].X, 9);

		// Ctrl+S writes the script back to its file and writes the model as SBML beside it.
		Press(win, 'S', Qt.KeyboardModifier.ControlModifier);
		Assert.Contains("J2: S1 -> $X1", File.ReadAllText(file));
		Assert.Contains("<species", File.ReadAllText(Path.ChangeExtension(file, ".xml")));

		// the model saved beside the script is the saved script's, not the last simulated one
		win.Script.setPlainText(Script.Replace("k1 = 0.5", "k1 = 0.75"));
		Press(win, 'S', Qt.KeyboardModifier.ControlModifier);
		Assert.Contains("0.75", File.ReadAllText(Path.ChangeExtension(file, ".xml")));
	}

	[Fact]
	public void SBMLFileWithLayoutShowsItsNetwork()
	{
		MainWindow win = Window();
		win.openFile(SimulationToolAPITests.Data("layout_render.xml"));
		Assert.Equal(MainWindow.NetworkPage, win.currentIndex());
		Assert.True(win.Network.scene().items().size() > 5);
		win.Network.ZoomIn();
		// One ZoomIn scales the view by 1.05, so a unit rectangle maps to width 1.05.
		Assert.Equal(1.05, win.Network.matrix().mapRect(new QRectF(0, 0, 1, 1)).width(), 5);
	}

	[Fact]
	public void ScriptErrorIsShownWithItsLineAndTheEditorStaysUsable()
	{
		MainWindow win = Window();
		string broken = "J1: A -> B; k;\nJ2: A B; k;\n";
		win.Script.setPlainText(broken);
		Press(win, (int)Qt.Key.Key_F5);
		Assert.Equal(MainWindow.MessagesPage, win.currentIndex());
		Assert.StartsWith("Line 2: ", win.Messages.toPlainText());
		Assert.Equal(broken, win.Script.toPlainText());

		win.Script.setPlainText(Script);
		// After the failure the Messages page is showing, so the Script page is selected again
		// before F5 is pressed.
		win.setCurrentIndex(MainWindow.ScriptPage);
		Press(win, (int)Qt.Key.Key_F5);
		Assert.Single(win.Plot.FirstPane.CurveList);
	}

	// The share of the screen in the species colour of layout_render.xml.
	static double SpeciesColourOnScreen()
	{
		System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;
		using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(screen.Width, screen.Height))
		{
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shot))
				g.CopyFromScreen(0, 0, 0, 0, screen.Size);
			int hits = 0;
			// Only every other pixel in each direction is sampled, so each hit stands for 4
			// pixels. On a 1920×1080 screen, the threshold of 0.002 used below is about 1037 hits.
			for (int x = 0; x < shot.Width; x += 2)
				for (int y = 0; y < shot.Height; y += 2)
					if (shot.GetPixel(x, y).ToArgb() == System.Drawing.Color.FromArgb(0x30, 0x60, 0xc0).ToArgb())
						hits++;
			return hits * 4.0 / (shot.Width * shot.Height);
		}
	}

	// Waits up to 20 s for the network of layout_render.xml to be on the screen, or gone.
	static bool NetworkOnScreen(bool shown)
	{
		Stopwatch clock = Stopwatch.StartNew();
		// Polls every 200 ms for up to 20 seconds, then measures once more so the answer reflects
		// the latest screen.
		while ((SpeciesColourOnScreen() >= 0.002) != shown && clock.Elapsed.TotalSeconds < 20)
			Thread.Sleep(200);
		return (SpeciesColourOnScreen() >= 0.002) == shown;
	}

	[Fact]
	public void RegistrationRunEndsAndACallThatStartsTheModuleShowsItsModel()
	{
		Assert.NotNull(TestRegistry.Folder);
		string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JarnacLiteQt.exe");
		using (Process register = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -sbwregister") { UseShellExecute = false }))
		{
			// A registration run that hangs is killed, and the test fails.
			bool ended = register.WaitForExit(20000);
			if (!ended)
				register.Kill();
			Assert.True(ended && register.ExitCode == 0, "the registration run ends");
		}
		try
		{
			string sbml = File.ReadAllText(SimulationToolAPITests.Data("layout_render.xml"));
			// The call starts the module, which can be slow, so it runs on a task that is allowed
			// 60 seconds.
			Assert.True(Task.Run(() => SBW.HighLevel.Call("JarnacLiteQt", "lite", "doAnalysis", sbml)).Wait(60000), "the call returns");
			Assert.True(NetworkOnScreen(true));
		}
		finally
		{
			// Stopping the module must also take its network off the screen.
			SBW.HighLevel.StopModule("JarnacLiteQt");
			Assert.True(NetworkOnScreen(false));
		}
	}

	[Fact]
	public void ProgramOpensItsScriptSkipsMissingFilesAndTakesModelsThroughSBW()
	{
		Assert.NotNull(TestRegistry.Folder);
		string script = TempFile("model.txt", Script);
		string port = Path.Combine(TestRegistry.Folder, "JarnacLiteQt.port");
		// The port file is deleted first, so its appearance shows that this run of the program has
		// come up.
		File.Delete(port);
		string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JarnacLiteQt.exe");
		// The missing file comes before the real script, which checks that the program skips it
		// and goes on to open the next file.
		using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + script + ".missing\" \"" + script + "\"") { UseShellExecute = false }))
		{
			try
			{
				Stopwatch clock = Stopwatch.StartNew();
				while (!File.Exists(port) && !program.HasExited && clock.Elapsed.TotalSeconds < 60)
					Thread.Sleep(100);
				Assert.Contains("/Analysis", File.ReadAllText(Path.Combine(TestRegistry.Folder, "JarnacLiteQt.xml")));
				Assert.False(program.WaitForExit(3000), "the editor keeps running after the missing file");
				// Opening a script draws no network, so none of the species colour should be on
				// the screen before the SBW call.
				Assert.Equal(0, SpeciesColourOnScreen());

				SBW.HighLevel.Call("JarnacLiteQt", "lite", "doAnalysis", File.ReadAllText(SimulationToolAPITests.Data("layout_render.xml")));
				Assert.True(NetworkOnScreen(true), "the network of the model is on the screen");
				SBW.HighLevel.StopModule("JarnacLiteQt");
				// Stopping the module ends the whole program within 10 seconds.
				Assert.True(program.WaitForExit(10000));
			}
			finally
			{
				if (!program.HasExited)
					program.Kill();
			}
		}
	}
}
