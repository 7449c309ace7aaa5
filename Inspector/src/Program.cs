using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace Inspector
{
	internal static class Program
	{
		/// <summary>
		/// Numbers are typed and shown with a '.' separator, whatever the machine's regional
		/// settings: TokenStream parses in the current culture.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
