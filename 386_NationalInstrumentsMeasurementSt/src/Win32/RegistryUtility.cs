using Microsoft.Win32;

namespace NationalInstruments.MeasurementStudio.Win32
{
    /// <summary>
    /// Reads and writes string values under a subkey of a registry key.
    /// </summary>
    public static class RegistryUtility
    {
        public static bool KeyExists(RegistryKey key, string subKeyPath)
        {
            ParameterCheck.ValidateNotNull(key, "key");
            using (RegistryKey subKey = key.OpenSubKey(subKeyPath))
            {
                return subKey != null;
            }
        }

        public static bool ValueExists(RegistryKey key, string subKeyPath, string valueName)
        {
            ParameterCheck.ValidateNotNull(key, "key");
            using (RegistryKey subKey = key.OpenSubKey(subKeyPath))
            {
                return subKey != null && subKey.GetValue(valueName) != null;
            }
        }

        /// <summary>
        /// Returns the value as a string, or null where the subkey or the value is missing.
        /// </summary>
        public static string GetStringValue(RegistryKey key, string subKeyPath, string valueName)
        {
            ParameterCheck.ValidateNotNull(key, "key");
            using (RegistryKey subKey = key.OpenSubKey(subKeyPath))
            {
                object value = subKey == null ? null : subKey.GetValue(valueName);
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// Writes the value, creating the subkey where it is missing.
        /// </summary>
        public static void SetStringValue(RegistryKey key, string subKeyPath, string valueName, string value)
        {
            ParameterCheck.ValidateNotNull(key, "key");
            using (RegistryKey subKey = key.CreateSubKey(subKeyPath))
            {
                subKey.SetValue(valueName, value, RegistryValueKind.String);
            }
        }
    }
}
