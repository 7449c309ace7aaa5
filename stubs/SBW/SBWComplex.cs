// Stand-in for the SBW (Systems Biology Workbench) library: its complex number type.
using System;
using System.Globalization;

namespace SBW
{
	[Serializable]
	public class SBWComplex
	{
		public double Real;
		public double Imag;

		public SBWComplex() { }

		public SBWComplex(double real, double imag)
		{
			Real = real;
			Imag = imag;
		}

		/// <summary>The syntax the Inspector reads complex arguments in, e.g. "(1.5+-2i)".</summary>
		public override string ToString()
		{
			return "(" + Real.ToString("R", CultureInfo.InvariantCulture) + "+" + Imag.ToString("R", CultureInfo.InvariantCulture) + "i)";
		}
	}
}
