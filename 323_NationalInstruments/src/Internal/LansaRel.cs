/*
 * Holds version strings and the build year of the assembly as compile-time constants.
 */
namespace NationalInstruments.Internal
{
	internal class LansaRel
	{
		public const string Version = "9.0.0.0";

		public const string ReadableFileVersion = "9.10.0f779";

		public const string FileVersion = "9.10.0.49931";

		public const string ProductVersion = "2023 Q4";

		public const int FileBuildYear = 2023;
	}
}
