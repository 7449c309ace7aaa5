/*
 * Starts an SBW module: sets this thread's culture to en-US with a "." decimal separator,
 * registers a GillespieModule object as the "gillespie" service, then hands the command-line
 * arguments to run.
 */
using System;

namespace Gillespie
{
	class DirectMethodLauncher
	{
		public static void SetCulture()
		{
			
			System.Globalization.CultureInfo MyCulture = new System.Globalization.CultureInfo("en-US");
			MyCulture.NumberFormat.NumberDecimalSeparator = ".";
			System.Threading.Thread.CurrentThread.CurrentCulture = MyCulture;
		}

		[STAThread]
		static void Main(string[] args)
		{
			// Runs first, so number parsing and formatting on this thread use "." whatever the
			// machine's locale.
			SetCulture();
			object module = new LibGillespie.GillespieModule();

			SBW.ModuleImplementation moduleImplementation = new SBW.ModuleImplementation("edu.evtavik.gillespieDM",
				"Gillespie Direct Method",
				SBW.LowLevel.ModuleManagementType.UniqueModule,
				"Implements the Gillespie Direct Method");

			moduleImplementation.addService("gillespie", "Gillespie", "", "Gillespie Direct Method", ref module);

			moduleImplementation.run(args);
		}
	}
}
