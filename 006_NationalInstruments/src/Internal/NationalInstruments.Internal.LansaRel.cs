/*
 * Holds the assembly's version strings and a build year as compile-time constants that other code
 * in the assembly can read.
 */
namespace NationalInstruments.Internal
{
	#region Auto-generated AssemblyInfo class

	/// <summary>
	/// Auto-generated assembly information class
	/// </summary>
	internal class LansaRel
	{
		public const string Version = "9.0.0.0";
		public const string ReadableFileVersion = "9.6.0f804";
		public const string FileVersion = "9.6.0.49956";
		public const string ProductVersion = "2022 Q4";
		public const int FileBuildYear = 2022;
	}
	
	#endregion
}
