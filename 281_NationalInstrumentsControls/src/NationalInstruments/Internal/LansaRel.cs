using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// This class contains constants that are set by the build system and used when
    /// linking into this assembly, as well as in regstrations. It is internal so
    /// that it is not directly used by client code-- instead client should look
    /// for the public properties in their scope.
    /// </summary>
    internal class LansaRel
    {
        /// <summary>
        /// The fully qualified attribute version of this assembly, to be used when linking
        /// this assembly into another assembly.
        /// </summary>
        public const string Version = "9.0.0.0";

        /// <summary>
        /// The readable file version of this assembly. For example 8.6.1f103.
        /// </summary>
        public const string ReadableFileVersion = "9.11.0f353";

        /// <summary>
        /// The fully qualified file version of this assembly. For example 8.6.1.42190.
        /// </summary>
        public const string FileVersion = "9.11.0.49505";

        /// <summary>
        /// A version associated with the product build.
        /// For example, 2018 Q1.
        /// </summary>
        public const string ProductVersion = "2024 Q1";

        /// <summary>
        /// The four-digit year associated with the default file build date.
        /// </summary>
        public const int FileBuildYear = 2024;
    }
}
