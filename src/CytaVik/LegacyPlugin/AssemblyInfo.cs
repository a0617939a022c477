namespace CytaVik.LegacyPlugin
{
	/// <summary>
	/// Constants of this assembly that the COM attributes of its classes name.
	/// </summary>
	internal static class AssemblyInfo
	{
		/// <summary>
		/// The prefix of the ProgIds of this assembly's classes.
		/// </summary>
		public const string AssemblyCode = "CytaVik";
	}
}
