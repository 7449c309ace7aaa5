using System;
using com.belmevo.qt.gui;

namespace LibQtHelper
{
	/// <summary>
	/// Starts and stops the Qt application and reports errors for the Qt programs.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// Creates the Qt application; call it before any widget is made.
		/// </summary>
		public static void Initialize(string[] args)
		{
			QApplication.initialize(args);
		}

		/// <summary>
		/// Disposes the Qt application after its event loop has returned.
		/// </summary>
		public static void Shutdown()
		{
			QApplication.shutdown();
		}

		/// <summary>
		/// Writes the message and stack trace of the exception and of each inner exception to stderr.
		/// </summary>
		public static void PrintException(Exception e)
		{
			for (Exception current = e; current != null; current = current.InnerException)
			{
				Console.Error.WriteLine(current.GetType().FullName + ": " + current.Message);
				Console.Error.WriteLine(current.StackTrace);
			}
		}
	}
}
