// Stand-in for the SBW (Systems Biology Workbench) library: the module management types.
namespace SBW
{
	public static class LowLevel
	{
		/// <summary>How the broker runs a module. Unique: one process serves every caller, started
		/// from the registered command line when first used. UniqueModule is the older name of the
		/// same value.</summary>
		public enum ModuleManagementType
		{
			Unique = 0,
			UniqueModule = 0,
			SelfManaging = 1,
		}
	}
}
