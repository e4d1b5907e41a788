using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// This class encapsulates assembly versioning information.
    /// </summary>
    internal class LansaRel
    {
        /// <summary> The assembly version.</summary>
        public const string Version = "9.0.0.0";

        /// <summary> The readable assembly version.</summary>
        public const string ReadableFileVersion = "9.11.0f353";

        /// <summary> Uniquely identifies the version of this assembly.</summary>
        public const string FileVersion = "9.11.0.49505";

        /// <summary> The product version.</summary>
        public const string ProductVersion = "2024 Q1";

        /// <summary> The year that the assembly is built. </summary>
        public const int FileBuildYear = 2024;
    }
}
