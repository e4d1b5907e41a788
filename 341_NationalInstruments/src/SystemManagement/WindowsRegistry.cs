using Microsoft.Win32;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contract for managing the Windows registry.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IRegistry))]
    internal sealed class WindowsRegistry : IRegistry
    {
        /// <summary>
        /// Writes and the three-argument read always use the 64-bit view, so a 32-bit process still
        /// reaches the native keys rather than the redirected ones.
        /// </summary>
        private const RegistryView DefaultRegistryView = RegistryView.Registry64;

        /// <summary>
        /// Checks to see if registry key exists, and creates it if not then sets the value.
        /// </summary>
        /// <param name="hive">The RegistryHive.</param>
        /// <param name="subKey">The registry key path.</param>
        /// <param name="valueName">The name of the value.</param>
        /// <param name="value">The value to be set.</param>
        public void WriteValue(RegistryHive hive, string subKey, string valueName, object value)
        {
            // Both the hive and the subkey are disposed when the block ends; neither handle may
            // outlive this call.
            using (RegistryKey regHive = RegistryKey.OpenBaseKey(hive, DefaultRegistryView)!)
            using (var key = regHive.OpenSubKey(subKey, writable: true))
            {
                // A missing key is created instead of treated as an error, so writing to a new
                // path succeeds in one call.
                if (key == null)
                {
                    // CreateSubKey also creates any missing parent keys along the path.
                    using var newKey = regHive.CreateSubKey(subKey, writable: true)!;
                    newKey.SetValue(valueName, value);
                }
                else
                {
                    key.SetValue(valueName, value);
                }
            }
        }

        /// <summary>
        /// Gets the value contained in the registry path.
        /// </summary>
        /// <param name="hive">The RegistryHive.</param>
        /// <param name="subKey">The registry key path.</param>
        /// <param name="valueName">The name of the value.</param>
        /// <returns>The value of the entry.</returns>
        public object? ReadValue(RegistryHive hive, string subKey, string valueName)
        {
            // Forwards with the 64-bit view, matching what WriteValue uses, so a value written
            // here reads back here.
            return ReadValue(hive, DefaultRegistryView, subKey, valueName);
        }

        /// <summary>
        /// Gets the value contained in the registry path.
        /// </summary>
        /// <param name="hive">The RegistryHive.</param>
        /// <param name="view">The RegistryView</param>
        /// <param name="subKey">The registry key path.</param>
        /// <param name="valueName">The name of the value.</param>
        /// <returns>The value of the entry.</returns>
        public object? ReadValue(RegistryHive hive, RegistryView view, string subKey, string valueName)
        {
            using RegistryKey regHive = RegistryKey.OpenBaseKey(hive, view)!;
            // Opened read-only, so reading never needs write access to the key.
            using var key = regHive.OpenSubKey(subKey);
            // Returns null both when the key is missing and when the value name is absent; callers
            // cannot tell the two apart.
            return key?.GetValue(valueName);
        }
    }
}
