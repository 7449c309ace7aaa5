using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;


namespace BioModelsImporter
{
    /// <summary>
    /// Entry class that starts the importer's main window, or exits at once when invoked only for
    /// SBW registration.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (SBW.HighLevel.IsRunningOnNet)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            List<string> arglist = new List<string>(args);
            // When launched with "-sbwregister" the process exits before any window is created, so
            // registration never shows the UI.
            if (arglist.Contains("-sbwregister"))
                Environment.Exit(0);//quitting so that we don't embed the applicatin
            Application.Run(new MainForm());
        }
    }
}
