using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    ///     Generic helper methods to access paths for Skyline configurations and data files
    /// </summary>
    public static class SkylinePathConstants
    {
        public const string CompanyName = "National Instruments";
        public const string ProductName = "Skyline";

        /// <summary>
        /// Each cached path stays null until its getter first runs, then keeps that value for the
        /// life of the process. The check and the assignment are not locked, so two threads may
        /// both compute it; both get the same result.
        /// </summary>
        private static string _sharedProgramFilesDirectory;
        private static string _applicationDataDirectory;
        private static string _baseConfigurationDirectory;

        public static string SharedProgramFilesDirectory
        {
            get
            {
                if (_sharedProgramFilesDirectory == null)
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        // The registry value wins when present. Any failure to read it, such as a
                        // missing key, a missing value or a denied read, falls back to Program
                        // Files\National Instruments\Shared.
                        if (!TryGetKeyValue("SOFTWARE\\National Instruments\\Common\\Installer", "NISHAREDDIR64", out _sharedProgramFilesDirectory))
                        {
                            _sharedProgramFilesDirectory = Path.Combine(Environment.GetFolderPath(
                                    Environment.SpecialFolder.ProgramFiles), CompanyName, "Shared");
                        }
                    }
                    else
                    {
                        // Every platform other than Windows uses this fixed path. No registry or
                        // special folder is consulted there.
                        _sharedProgramFilesDirectory = "/usr/local/bin";
                    }
                }

                return _sharedProgramFilesDirectory;
            }
        }

        /// <summary>
        ///     Gets the directory used to store data files.
        ///     Data files under Windows are overwritten on update, whereas dynamic content data is *not* erased.
        /// </summary>
        /// <example>C:\ProgramData\National Instruments\Skyline</example>
        public static string ApplicationDataDirectory
        {
            get
            {
                // Once cached, the marker file and the registry are never read again, so changes
                // to them after first use take effect only after a restart.
                if (_applicationDataDirectory == null)
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        // A marker file beside the executing assembly redirects data into the
                        // application directory. This check runs before the registry lookup so the
                        // marker always takes priority.
                        try
                        {
                            // Check if a file named .UseAppDirForData.txt exists in the Application Directory.
                            if (File.Exists(Path.Combine(ApplicationDirectory, ".UseAppDirForData.txt")))
                            {
                                _applicationDataDirectory = ApplicationDirectory;
                                return _applicationDataDirectory;
                            }
                        }
                        catch (Exception)
                        {
                            // All exceptions, including unauthorized access exceptions, are treated as not found.
                        }

                        string commonAppDirValue;
                        // When the registry value is found, the product name is appended to it.
                        // For example, a value of C:\ProgramData\National Instruments gives
                        // C:\ProgramData\National Instruments\Skyline.
                        bool appDataDirFromReg = TryGetKeyValue("SOFTWARE\\National Instruments\\Common\\Installer", "NIPUBAPPDATADIR", out commonAppDirValue);
                        if (appDataDirFromReg)
                        {
                            _applicationDataDirectory = Path.Combine(commonAppDirValue, ProductName);
                        }
                        else
                        {
                            _applicationDataDirectory = Path.Combine(Environment.GetFolderPath(
                                Environment.SpecialFolder.CommonApplicationData), CompanyName, ProductName);
                        }
                    }
                    else
                    {
                        _applicationDataDirectory = "/var/lib/systemlink";
                    }
                }

                return _applicationDataDirectory;
            }
        }

        /// <summary>
        ///     The main Skyline directory in which configuration files should be placed
        /// </summary>
        /// <example>C:\ProgramData\National Instruments\Skyline</example>
        public static string BaseConfigurationDirectory
        {
            get
            {
                // On Windows, configuration shares the data directory. Reading it forces
                // ApplicationDataDirectory to resolve and cache first.
                if (_baseConfigurationDirectory == null)
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        _baseConfigurationDirectory = ApplicationDataDirectory;
                    }
                    else
                    {
                        _baseConfigurationDirectory = "/etc/systemlink";
                    }
                }

                return _baseConfigurationDirectory;
            }
        }

        /// <summary>
        /// Subdirectory names are capitalised on Windows and lower-case elsewhere. For example,
        /// data ends up at /var/lib/systemlink/data on Linux.
        /// </summary>
        private static Lazy<string> _dataSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Data" : "data");

        /// <summary>
        ///     For Windows uses <see cref="ApplicationDataDirectory" />. For all other OSs uses
        ///     /var/lib/systemlink/data/.
        /// </summary>
        public static string DataDirectory => Path.Combine(ApplicationDataDirectory, _dataSubDirectory.Value);

        /// <summary>
        ///     For Windows uses the Logs directory within
        ///     <see cref="ApplicationDataDirectory" />. For all other OSs uses /var/log/systemlink.
        /// </summary>
        public static string LogDirectory
        {
            get
            {
                // This property is not cached, so the platform check runs on every call.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return Path.Combine(ApplicationDataDirectory, "Logs");
                }
                return "/var/log/systemlink";
            }
        }

        private static Lazy<string> _configSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Config" : "config");

        /// <summary>
        ///     For Windows uses <see cref="BaseConfigurationDirectory" />. For all other Operating System
        ///     uses /etc/systemlink/config
        /// </summary>
        public static string ConfigurationDirectory =>
            Path.Combine(BaseConfigurationDirectory, _configSubDirectory.Value);

        private static Lazy<string> _servicesSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Services" : "services");

        /// <summary>
        /// Elsewhere the descriptors folder is named descs, which gives
        /// /etc/systemlink/config/services/descs.
        /// </summary>
        private static Lazy<string> _descriptorsSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Descriptors" : "descs");

        public static string ServiceDescriptorsConfigurationDirectory
        {
            get
            {
                // This path is built from ConfigurationDirectory, whereas
                // ServiceDescriptorInstallationDirectory uses the same subfolders under
                // InstallationDirectory.
                return Path.Combine(ConfigurationDirectory,  _servicesSubDirectory.Value, _descriptorsSubDirectory.Value);
            }
        }

        private static Lazy<string> _installSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Install" : "install");

        /// <summary>
        ///     For Windows uses <see cref="BaseConfigurationDirectory" />. For all other Operating System
        ///     uses /etc/systemlink/install
        /// </summary>
        public static string InstallationDirectory =>
            Path.Combine(BaseConfigurationDirectory, _installSubDirectory.Value);

        /// <summary>
        ///     Returns the directory to place service descriptors of installed applications. Non-configurable.
        /// </summary>
        public static string ServiceDescriptorInstallationDirectory =>
            Path.Combine(InstallationDirectory, _servicesSubDirectory.Value, _descriptorsSubDirectory.Value);

        /// <summary>
        /// Elsewhere the directories folder is named dirs, which gives
        /// /etc/systemlink/install/services/dirs.
        /// </summary>
        private static Lazy<string> _directoriesSubDirectory = new Lazy<string>(() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Directories" : "dirs");

        /// <summary>
        ///     Returns the directory to place directory files of installed applications.
        /// </summary>
        public static string ServiceDirectoriesDirectory =>
            Path.Combine(InstallationDirectory, _servicesSubDirectory.Value, _directoriesSubDirectory.Value);


        /// <summary>
        ///     The directory where the application executable lives.
        ///     Only to be used with dynamic content (e.g. dlls, exe), *not* for data files.
        /// </summary>
        public static readonly string ApplicationDirectory =
            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        ///     The user's specific NI Skyline data folder.
        /// </summary>
        /// <example>
        ///     C:\Users\[user name]\National Instruments\Skyline
        /// </example>
        public static readonly string UserDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            CompanyName, ProductName);

        /// <summary>
        /// Fetches a key value from registry.
        /// </summary>
        /// <param name="address">The address of the key.</param>
        /// <param name="keyName">The name of the key.</param>
        /// <param name="keyValue">The return value if found.</param>
        /// <returns>True if the key was found, false otherwise.</returns>
        private static bool TryGetKeyValue(string address, string keyName, out string keyValue)
        {
            // Every failure path sets keyValue to null and returns false, so callers only need to
            // test the return value.
            try
            {
                // Always read from 64 bit path since the Service Engine module only supports 64-bit systems.
                using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    if (localKey == null)
                    {
                        keyValue = null;
                        return false;
                    }

                    using (RegistryKey productKey = localKey.OpenSubKey(address))
                    {
                        if (productKey == null)
                        {
                            keyValue = null;
                            return false;
                        }

                        object valueObj = productKey.GetValue(keyName);
                        if (valueObj == null)
                        {
                            keyValue = null;
                            return false;
                        }

                        // Values that are not strings, such as DWORDs, are returned in their
                        // ToString form.
                        keyValue = valueObj.ToString();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception caused by trying to read install folder in the Windows registry is treated as
                // trying to query for a null or empty registry key.
                // For example, if we lose permission to read from the registry, or if the value that is in the
                // registry is not in the correct format)
                keyValue = null;
                return false;
            }
        }
    }
}
