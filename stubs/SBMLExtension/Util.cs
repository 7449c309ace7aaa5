// Stand-in for SBMLExtension.Util and the shared SBMLLayout of the SBMLExtension library, which cannot
// be had: reading a layout from SBML text over libSBML (libsbmlcs).
namespace SBMLExtension
{
	public static class Util
	{
		/// <summary>The first layout of the SBML model; a layout without glyphs when it holds none.</summary>
		public static LayoutExtension.Layout readLayout(string sbml)
		{
			return new LayoutExtension.Layout(libsbmlcs.libsbml.readSBMLFromString(sbml));
		}
	}

	public partial class SBMLLayout
	{
		private static SBMLLayout instance;

		/// <summary>The layout module shared by the program; it starts with an empty model.</summary>
		public static SBMLLayout Instance
		{
			get
			{
				if (instance == null)
					instance = new SBMLLayout { CurrentLayout = new LayoutExtension.Layout(new libsbmlcs.SBMLDocument(3, 1)) };
				return instance;
			}
		}

		/// <summary>Width and height of the current layout.</summary>
		public double[] getDimensions()
		{
			return new double[] { CurrentLayout.Size.Width, CurrentLayout.Size.Height };
		}
	}
}
