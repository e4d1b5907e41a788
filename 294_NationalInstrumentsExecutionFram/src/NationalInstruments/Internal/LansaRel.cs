/*
 * Holds build version strings and a build year as internal constants; C# copies const values into
 * each assembly that uses them when it is compiled.
 */
namespace NationalInstruments.Internal
{
    internal class LansaRel
    {
        public const string Version = "9.0.0.0";
        public const string ReadableFileVersion = "9.11.0f353";
        public const string FileVersion = "9.11.0.49505";
        public const string ProductVersion = "2024 Q1";
        public const int FileBuildYear = 2024;
    }
}
