namespace NationalInstruments.Internal
{
	// Metadata about the nuget package
	internal class LansaRel
	{
		// The version number for the package.
		public const string Version = "9.0.0.0";
		// A readable version of the build revision.
		public const string ReadableFileVersion = "9.11.0f353";
		// The numerical file version number for the package.
		public const string FileVersion = "9.11.0.49505";
		// The product version for the package.
		public const string ProductVersion = "2024 Q1";
		// The file build year.
		public const int FileBuildYear = 2024;
	}
} // NationalInstruments.Internal
