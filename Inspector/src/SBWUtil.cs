namespace Inspector
{
	/// <summary>
	/// Names the Registry Editor dialog offers; the values are the combo indices and line up with
	/// SBW.LowLevel.ModuleManagementType.
	/// </summary>
	internal static class SBWUtil
	{
		public enum ManagementType
		{
			Unique = 0,
			SelfManaging = 1,
		}
	}
}
