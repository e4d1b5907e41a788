#if !PLATFORM_WINDOWS_PHONE
using System.Diagnostics.CodeAnalysis;
#endif

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Contains the major and minor version strings like 8.0 and 8.5.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        /// <summary>
        /// The major version. This is changed when there are major API changes.
        /// </summary>
        public const int MajorVersion = 19;

        /// <summary>
        /// The minor version.  This is changed when there are minor API changes.
        /// </summary>
        public const int MinorVersion = 0;

        /// <summary>
        /// The major and minor version, like 8.5.
        /// </summary>
        public const string MajorMinorVersion = "19.0";
    }
}
