using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// This class is used to store values that need to updated as part of the update build process
    /// for each release.
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// Full assembly version of the module.
        /// </summary>
        public const string Version = "9.0.0.0";

        /// <summary>
        /// Readable file version of the module.
        /// </summary>
        public const string ReadableFileVersion = "9.10.0f779";

        /// <summary>
        /// Legacy file version of the module.
        /// </summary>
        public const string FileVersion = "9.10.0.49931";

        /// <summary>
        /// Legacy product version of the module.
        /// </summary>
        public const string ProductVersion = "2023 Q4";

        /// <summary>
        /// The year of the build timestamp for this build.
        /// </summary>
        public const int FileBuildYear = 2023;
    }
}
