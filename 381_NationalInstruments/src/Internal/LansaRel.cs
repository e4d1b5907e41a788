/*
 * Holds three compile-time string constants and no other members or behavior.
 */
namespace NationalInstruments.Internal
{
	internal class LansaRel
	{
		public const string Version = "5.2.0.0";
		public const string ReadableFileVersion = "5.2.0f9158";
		public const string FileVersion = "5.2.0.58310";
	}
}
