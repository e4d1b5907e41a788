namespace NationalInstruments.Internal
{
    /// <summary>
    /// A class for file version
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// Assembly Version
        /// </summary>
        public const string Version = "9.0.0.0"; // Needs to be in MM.m.u.0 format (i.e. 5.0.0.0). Full ReadableFileVersion below.

        /// <summary>
        /// This version is US-formatted and suitable for human-viewable UIs.
        /// </summary>
        public const string ReadableFileVersion = "9.2.0f1079";

        /// <summary>
        /// US-formatted (MM.m.u.b) assembly version number suitable for human
        /// readable reports and messages.
        /// </summary>
        public const string FileVersion = "9.2.0.50231"; // This is MM.m.u.b format

        /// <summary>
        /// The full 4-digit year of the build of this file.
        /// </summary>
        public const int FileBuildYear = 2021;                                  // for the about box
    }
}
