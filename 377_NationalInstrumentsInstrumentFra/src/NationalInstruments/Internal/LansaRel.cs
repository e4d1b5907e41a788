using NationalInstruments;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Provides access to assembly information.
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// Version of the component.
        /// </summary>
        public const string Version = "24.0.0.0";

        /// <summary>
        /// ReadableFileVersion of the component.
        /// </summary>
        public const string ReadableFileVersion = "24.0.0f353";

        /// <summary>
        /// FileVersion of the component.
        /// </summary>
        public const string FileVersion = "24.0.0.49505";

        /// <summary>
        /// ProductVersion of the component.
        /// </summary>
        public const string ProductVersion = "2024 Q1";

        /// <summary>
        /// Build year of the component.
        /// </summary>
        public const int FileBuildYear = 2024;
    }
}
