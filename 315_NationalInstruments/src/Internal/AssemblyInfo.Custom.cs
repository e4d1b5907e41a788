namespace NationalInstruments.Internal
{
    /// <summary>
    /// Provides constant format for certain assembly information.
    /// </summary>
    class LansaRel
    {
        /// <summary>
        /// These constants are compile-time values, so assemblies that reference them get them
        /// copied in at build time and must be rebuilt to pick up a change.
        /// </summary>
        public const string Version = "9.0.0.0";
        public const string ReadableFileVersion = "9.10.0f779";
        public const string FileVersion = "9.10.0.49931";
        public const string ProductVersion = "2023 Q4";
        public const int FileBuildYear = 2023;
    }
}
