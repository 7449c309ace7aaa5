/*
 * Starts the editor: initializes the Qt helper, builds the main window, offers a JarnacLite object
 * as the "lite" service, opens existing files named in the arguments, then runs the event loop and
 * shuts down.
 */
using System;

using com.belmevo.qt.core;

namespace JarnacLiteQt
	{
	class Program
		{
		[STAThread]
		static void Main(string[] args)
			{
			try
				{
				LibQtHelper.Util.Initialize(args);
				MainWindow win = new MainWindow();
				win.installEventFilter(win);
				com.belmevo.qt.gui.QApplication.instance().installEventFilter(win);
				object lite = new JarnacLite(win);
				// Registration failures are ignored, so startup continues.
				try
					{
					SBW.ModuleImplementation mod = new SBW.ModuleImplementation("JarnacLiteQt", "JarnacLite 2", SBW.LowLevel.ModuleManagementType.Unique, "Reimplementation of the JarnacLite Module");
					mod.addService("lite", "Jarnac Lite 2", "/Analysis", "A portable sript based model editor based on the popular Jarnac script language.", ref lite);
					mod.EnableServices(args);
					}
				catch (Exception)
					{ }
				// Open any files passed as arguments
				for (int i = 0; i < args.Length; i++)
					{
					// Arguments that are not existing files are skipped.
					if (System.IO.File.Exists(args[i]))
						win.openFile(args[i]);
					}
				win.show();
				com.belmevo.qt.gui.QApplication.exec();
				LibQtHelper.Util.Shutdown();
				}
			catch (Exception E)
				{
				// Exceptions are printed, and Shutdown is then skipped.
				LibQtHelper.Util.PrintException(E);
				}
			}
		}
	}
