namespace NationalInstruments.Internal
{
    /// <summary>
    /// This class captures build information.
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// Assembly version.
        /// </summary>
        public const string Version = "9.0.0.0";
    
        /// <summary>
        /// Read-friendly assembly file version.
        /// </summary>
        public const string ReadableFileVersion = "9.10.0f685";

        /// <summary>
        /// File version for this assembly.
        /// </summary>
        public const string FileVersion = "9.10.0.49837";

        /// <summary>
        /// Product file version (corresponds to the installer).
        /// </summary>
        public const string ProductVersion = "2023 Q4";

        /// <summary>
        /// Build year for this assembly.
        /// </summary>
        public const int FileBuildYear = 2023;
    }
}
