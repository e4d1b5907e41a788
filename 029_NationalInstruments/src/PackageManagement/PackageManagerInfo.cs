using System;
using System.Security;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using HKLM = Microsoft.Win32.Registry;

namespace NationalInstruments.PackageManagement
{
    internal static class PackageManagerInfo
    {
        #region - Public Members -
        #region - Internal Members -
        /// <summary>
        /// Installation is decided only by the Path value; the executable names are not checked, so
        /// the paths built from them may still point at missing files.
        /// </summary>
        internal static bool IsInstalled => !string.IsNullOrEmpty(_installDirectory.Value);
        /// <summary>
        /// Returns null when not installed so that the version lazy is never forced on a machine
        /// without the manager.
        /// </summary>
        internal static PackageVersion InstalledVersion => IsInstalled ? _installedVersion.Value : null;
        #endregion
        #region - Command Line Executable -
        /// <summary>
        /// Gets the extended Full Path name of the command-line executable corresponding to the version of the
        /// Package Manager installed on this machine. An empty string is returned if the Package Manager is not
        /// installed.
        /// </summary>
        /// <remarks>
        /// If the Package Manager is installed, the value will always be the Full Path name regardless of how
        /// the executable name is set in the registry.
        /// </remarks>
        /// <seealso cref="LongPath.Prefix.Extended"/>
        /// <seealso cref="LongPath.Combine(string,string)"/>
        public static string CommandLineExecutableName => IsInstalled
            ? LongPath.Combine(_installDirectory.Value, _cliExecutableName.Value)
            : string.Empty;
        #endregion
        #region - Graphical Executable -
        /// <summary>
        /// Gets the extended Full Path name of the graphical executable corresponding to the version of the
        /// Package Manager installed on this machine. An empty string is returned if the Package Manager is not
        /// installed.
        /// </summary>
        /// <remarks>
        /// If the Package Manager is installed, the value will always be the Full Path name regardless of how
        /// the executable name is set in the registry.
        /// </remarks>
        /// <seealso cref="LongPath.Prefix.Extended"/>
        /// <seealso cref="LongPath.Combine(string,string)"/>
        public static string GraphicalInterfaceExecutableName => IsInstalled
            ? LongPath.Combine(_installDirectory.Value, _guiExecutableName.Value)
            : string.Empty;
        #endregion
        #region - Product Name -
        /// <summary>
        /// Gets the name of the product configured in the registry.
        /// </summary>
        public static string ProductName => _productName.Value;
        #endregion
        #endregion
        #region - Private Members -
        #region - Lazy Values -
        /// <summary>
        /// Read from the machine-wide hive, so the result does not depend on the current user.
        /// </summary>
        private static readonly string _velleviaHklmSubKeyPath = @"SOFTWARE\National Instruments\NI Package Manager\CurrentVersion";
        /// <summary>
        /// Each value is read from the registry once, on first use, and cached for the process
        /// lifetime; later installs or uninstalls are not seen until restart.
        /// </summary>
        private static readonly Lazy<string> _installDirectory
            = new Lazy<string>(() => GetVelleviaRegistryKeyValue("Path"));
        private static readonly Lazy<PackageVersion> _installedVersion
            = new Lazy<PackageVersion>(() => new PackageVersion(GetVelleviaRegistryKeyValue("Version")));
        private static readonly Lazy<string> _cliExecutableName
            = new Lazy<string>(() => GetVelleviaRegistryKeyValue("CLIExecutableName"));
        private static readonly Lazy<string> _guiExecutableName
            = new Lazy<string>(() => GetVelleviaRegistryKeyValue("GUIExecutableName"));
        private static readonly Lazy<string> _productName
            = new Lazy<string>(() => GetVelleviaRegistryKeyValue("ProductName"));
        #endregion
        #region - Utilities -
        private static string GetVelleviaRegistryKeyValue(string valueName)
        {
            //Since we can run in sandboxed mode, we need to rely on the registry being setup correctly.  If we
            //cannot discover the details, then we do not know where to find PackageManager.
            try
            {
                using (var rk = HKLM.LocalMachine.OpenSubKey(_velleviaHklmSubKeyPath))
                {
                    if (rk is not null)
                    {
                        // A missing or non-string value yields an empty string rather than null,
                        // so callers never need a null check and a missing Path reads as not
                        // installed.
                        return rk.GetValue(valueName) as string ?? string.Empty;
                    }
                }
            }
            catch (SecurityException SE)
            {
                Log.ReportErrorInternal(472492578u, SE,
                    "SecurityException reported when accessing the VELLEVIA registry. Verify appropriate assembly " +
                    "permissions are established.");
            }

            // Reached when the key is absent or access throws a SecurityException; both are
            // treated as not installed.
            return string.Empty;
        }
        #endregion
        #endregion
    }
}
