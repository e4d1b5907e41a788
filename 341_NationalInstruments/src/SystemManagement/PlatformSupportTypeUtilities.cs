using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Extension methods for the PlatformSupportType enumeration.
    /// </summary>
    public static class PlatformSupportTypeExtensions
    {
        /// <summary>
        /// Returns whether the specified <see cref="PlatformSupportType"/> supports a system running on the host OS.
        /// </summary>
        public static bool SupportsHost(this PlatformSupportType targetType)
        {
            // True if either host flag is set, regardless of other flags also present.
            return targetType.HasFlag(PlatformSupportType.WindowsHost)
                || targetType.HasFlag(PlatformSupportType.LinuxHost);
        }

        /// <summary>
        /// Returns whether the specified <see cref="PlatformSupportType"/> supports a system running on a remote target, such as a remote system.
        /// </summary>
        public static bool SupportsRemoteTarget(this PlatformSupportType targetType)
        {
            // Only the real-time flag counts as a remote target; host flags never do.
            return targetType.HasFlag(PlatformSupportType.LinuxRealTime);
        }
    }

    /// <summary>
    /// Utilities for dealing with <see cref="PlatformSupportType"/>
    /// </summary>
    public static class PlatformSupportTypeUtilities
    {
        /// <summary>
        /// Gets the <see cref="PlatformSupportType"/> corresponding to the current platform.
        /// </summary>
        public static PlatformSupportType Current =>
            OSInformation.OSType == OSType.Windows ? PlatformSupportType.WindowsHost : PlatformSupportType.LinuxHost;

        /// <summary>
        /// Gets the corresponding <see cref="PlatformSupportType"/> from the operating system architecture string.
        /// </summary>
        /// <param name="operatingSystemArchitecture">The specified operating system architecture string.</param>
        public static PlatformSupportType FromArchitectureString(string operatingSystemArchitecture)
        {
            // Matching is exact and case-sensitive; unknown or null strings give None.
            switch(operatingSystemArchitecture)
            {
                // Both listed Linux architectures map to the real-time platform.
                case "NI-Linux x64":
                case "Linux-ARMv7":
                    return PlatformSupportType.LinuxRealTime;
                case "Windows x64":
                    return PlatformSupportType.WindowsHost;
                default:
                    return PlatformSupportType.None;
            }
        }
    }
}
