/*
 * Build and product version values kept as compile-time constants, with no logic or state.
 */
namespace NationalInstruments.Internal
{
    internal class LansaRel
    {
        public const string Version = "9.0.0.0";
        public const string ReadableFileVersion = "9.5.0f1168";
        public const string FileVersion = "9.5.0.50320";
        public const string ProductVersion = "2022 Q3";
        /// <summary>
        /// Stored as an integer, unlike the other version values, which are strings.
        /// </summary>
        public const int FileBuildYear = 2022;
    }
}
