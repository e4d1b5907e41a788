using System;

namespace NationalInstruments.ModularInstruments.Internal
{
    /// <summary>
    /// Defines utilities for CEIP.
    /// </summary>
    public static class CEIPUtilities
    {
        /// <summary>
        /// Gets the runtime environment version.
        /// </summary>
        public static string GetRuntimeEnvironmentVersion()
        {
            // The full version text is returned, for example "4.0.30319.42000".
            return Environment.Version.ToString();
        }

        /// <summary>
        /// Gets the runtime environment name.
        /// </summary>
        public static string GetRuntimeEnvironmentName()
        {
            // Only Linux hosts get a suffix; Windows and every other platform return the bare
            // runtime name.
            string detectedRuntimeName = DetectRuntimeEnvironmentName();

            // Detecting if this is a Linux environment
            if (IsLinuxOS())
            {
                if (IsLinuxRT())
                {
                    detectedRuntimeName += " on Linux RT";
                }
                else
                {
                    detectedRuntimeName += " on Linux DT";
                }
            }

            return detectedRuntimeName;
        }

        /// <summary>
        /// Returns the runtime environment name, not detecting if its Linux DT.
        /// </summary>
        private static string DetectRuntimeEnvironmentName()
        {
            string version = ".NET";
            // The major number is the text before the first dot, so "4.0.30319.42000" gives 4 and
            // "6.0.2" gives 6.
            int majorVersion = Convert.ToInt32(Environment.Version.ToString().Split('.')[0]);

            // Majors below 4 are labelled .NET Core, exactly 4 is .NET Framework, and 5 or higher
            // keeps the plain ".NET" default.
            if (majorVersion < 4)
            {
                version = ".NET Core";
            }
            else if (majorVersion == 4)
            {
                version = ".NET Framework";
            }

            return version;
        }

        /// <summary>
        /// Detects if the current operating system is Windows.
        /// </summary>
        private static bool IsWindowsOS()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        /// <summary>
        /// Detects if the current operating system is Linux.
        /// Note this will detect both Linux DT and Linux RT systems.
        /// </summary>
        private static bool IsLinuxOS()
        {
            // Any platform that reports PlatformID.Unix counts here, so non-Linux Unix hosts also
            // take the Linux suffix.
            return Environment.OSVersion.Platform == PlatformID.Unix;
        }

        /// <summary>
        /// Detects if the current operating system is Linux RT.
        /// </summary>
        private static bool IsLinuxRT()
        {
            return false;
        }
    }
}
