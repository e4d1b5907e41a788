using Microsoft.Win32;
using NationalInstruments.Internal.SystemApi;
using System;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Defines the ArgSegmentDefinition that reads parameters from registry.
    /// </summary>
    public class RegisteredArgSegment : Config.Hardware.Model.UiXml.ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the registered param name.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the value corresponding to registered param.
        /// </summary>
        /// <param name="appID">app ID. Registry is saved by app ID.</param>
        /// <param name="bag">Not needed here</param>
        /// <returns>Value stored in registry</returns>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // Null counts as empty here, and both values are required to build the key path and
            // value name.
            if (string.IsNullOrEmpty(appID) || string.IsNullOrEmpty(Name))
            {
                throw new ArgumentException("Either the app ID or the param name is empty");
            }

            // Always reads the 64-bit view of HKLM, whatever the bitness of the process.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            // Each appID has its own subkey, opened read-only. A missing subkey gives null.
            using (RegistryKey key = baseKey.OpenSubKey("Software\\National Instruments\\UIXML\\LaunchableApps\\" + appID))
            {
                if (key != null)
                {
                    // Any stored value kind is returned through ToString. A missing key or value ends
                    // in the ArgumentException below, with Name as the parameter name.
                    object value = key.GetValue(Name);
                    if (value != null)
                    {
                        return value.ToString();
                    }
                }
            }

            // fall on error
            throw new ArgumentException("Look up for registered param failed.", Name);
        }
    }
}
