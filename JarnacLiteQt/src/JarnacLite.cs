using System;
using System.Threading;
using System.Windows.Forms;

namespace JarnacLiteQt
{
	/// <summary>
	/// The SBW service "lite" (category /Analysis): SBW offers its public methods to other modules.
	/// </summary>
	public class JarnacLite
	{
		private readonly MainWindow window;
		private readonly Control control;

		public JarnacLite(MainWindow window)
		{
			this.window = window;
			// Made here, on the window's thread, before any call can come.
			control = window.NativeControl;
		}

		/// <summary>
		/// Loads the model into the editor, as the /Analysis services take models.
		/// </summary>
		public void doAnalysis(string sbml)
		{
			// SBW calls arrive on their own thread, a call that starts the module before its window
			// is shown; the window is changed on the thread that runs it, once it has shown it.
			while (!control.IsHandleCreated)
				Thread.Sleep(10);
			control.Invoke((Action)(() => window.LoadSBML(sbml)));
		}
	}
}
