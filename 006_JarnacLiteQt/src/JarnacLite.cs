using System;
using System.Windows.Forms;

namespace JarnacLiteQt
{
	/// <summary>
	/// The SBW service "lite" (category /Analysis): SBW offers its public methods to other modules.
	/// </summary>
	public class JarnacLite
	{
		private readonly MainWindow window;

		public JarnacLite(MainWindow window)
		{
			this.window = window;
		}

		/// <summary>
		/// Loads the model into the editor, as the /Analysis services take models.
		/// </summary>
		public void doAnalysis(string sbml)
		{
			// SBW calls arrive on their own thread; the window is changed on the thread that runs it.
			Control control = window.NativeControl;
			if (control.InvokeRequired)
				control.Invoke((Action)(() => window.LoadSBML(sbml)));
			else
				window.LoadSBML(sbml);
		}
	}
}
