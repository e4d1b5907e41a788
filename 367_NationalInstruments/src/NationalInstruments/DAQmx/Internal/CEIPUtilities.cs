/*
 * Builds a short description of the running runtime: the major number of the CLR version picks a
 * family label, and " on Linux DT" is appended when the OS platform reports Unix.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal static class CEIPUtilities
    {
        public static string GetRuntimeEnvironmentVersion()
        {
            return Environment.Version.ToString();
        }

        /// <summary>
        /// The result is the family label plus an optional OS suffix, for example ".NET on Linux
        /// DT".
        /// </summary>
        public static string GetRuntimeEnvironmentName()
        {
            // get runtime environment
            string runtimeEnvironmentName = DetectRuntimeEnvironmentName();

            // get operating system
            if (CEIPUtilities.IsLinuxOS())
            {
                runtimeEnvironmentName += " on Linux DT";
            }

            return runtimeEnvironmentName;
        }

        private static string DetectRuntimeEnvironmentName()
        {
            string definedVersion = System.Environment.Version.ToString();

            string name;
            // Only the major field is read, so "4.0.30319.42000" yields 4 and maps to ".NET
            // Framework", while "8.0.1" yields 8 and maps to ".NET".
            uint ver = Convert.ToUInt32(definedVersion.Split('.')[0]);
            if (ver < 4)
            {
                name = ".NET Core";
            }
            else if (ver == 4)
            {
                // .NET Framework 4
                name = ".NET Framework";
            }
            else
            {
                // everything from .NET 5 on
                name = ".NET";
            }
            return name;
        }

        static bool IsWindowsOS()
        {
            return (System.Environment.OSVersion.Platform == PlatformID.Win32NT);
        }

        static bool IsLinuxOS()
        {
            return (System.Environment.OSVersion.Platform == PlatformID.Unix);
        }

        static bool IsLinuxRT()
        {
            return false;
        }
    }
}
