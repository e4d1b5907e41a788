/*
 * Holds version strings and a build year as compile-time constants, with no behavior of their own.
 */
namespace NationalInstruments.Internal
{
    internal class LansaRel
    {
        public const string Version = "9.0.0.0";
        public const string ReadableFileVersion = "9.8.0f848";
        public const string FileVersion = "9.8.0.50000";
        public const string ProductVersion = "2023 Q2";
        public const int FileBuildYear = 2023;
    }
}
