using System.ComponentModel.Composition;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Default implementation of an ICommonDirectoryLookup that looks up information in Windows Registry.
    /// </summary>
    [Export(typeof(ICommonDirectoryLookup))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("SupportedOS", Core.OSType.Windows)]
    public class WindowsRegistryCommonDirectoryLookup : ICommonDirectoryLookup
    {
        #region Fields
        internal const string NiRegistrySubKey = @"Software\National Instruments\Common\Installer";
        #endregion Fields
        #region Properties

        /// <summary>
        /// Returns the root directory for firmware files, the Firmware folder under the shared directory.
        /// </summary>
        public string FirmwareRootDirectory
        {
            get 
            {
                // The registry is read through the 32-bit view, even in a 64-bit process.
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var key = baseKey.OpenSubKey(NiRegistrySubKey))
                {
                    // When the installer key is absent, an empty string is returned instead of a path.
                    if (key == null)
                    {
                        return string.Empty;
                    }

                    return LongPath.Combine(key.GetValue(NiSharedDirectoryValueName) as string, FirmwareWindowsSubDirectoryName);               
                }
            }
        }

        public static readonly string NiSharedDirectoryValueName = "NISHAREDDIR"; // This is what the registry contains
        public static readonly string FirmwareWindowsSubDirectoryName = "Firmware";
        #endregion Properties
    }
}
