/*
 * Opens two fixed HKLM subkeys through read-only OpenSubKey. Each property access opens a new
 * RegistryKey that the caller must dispose. A missing key raises MStudioException carrying a
 * repair-or-reinstall message instead of returning null.
 */
using Microsoft.Win32;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.Msl
{
    public class RegistryService
    {
        // ReSharper disable once InconsistentNaming
        private const string DotNetFrameworkKeyPath = @"SOFTWARE\Microsoft\.NETFramework\";

        // ReSharper disable once InconsistentNaming
        private const string MStudioComponentClassLibraryPath = @"SOFTWARE\National Instruments\Measurement Studio\Components\ClassLibraries";

        private static RegistryKey GetHKLMRegistrySubKey(string subKeyName)
        {
            var subKey = Registry.LocalMachine.OpenSubKey(subKeyName);

            if (subKey == null)
            {
                throw new MStudioException(
                    "HKLM Registry SubKey Not Found: " + subKeyName, 
                    PublicResources.RepairOrReinstallMeasurementStudio,
                    default(ErrorType));
            }

            return subKey;
        }

        /// <summary>
        /// Each read opens a fresh handle, so callers should wrap it in using, as
        /// AssemblyRegistrySearch does.
        /// </summary>
        public static RegistryKey MicrosoftDotNetFrameworkKey
        {
            get
            {
                return GetHKLMRegistrySubKey(DotNetFrameworkKeyPath);
            }
        }

        public static RegistryKey MStudioComponentClassLibraryKey
        {
            get
            {
                return GetHKLMRegistrySubKey(MStudioComponentClassLibraryPath);
            }
        }
    }
}
