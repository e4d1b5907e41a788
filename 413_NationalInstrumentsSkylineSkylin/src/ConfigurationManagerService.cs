using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Reads a service's configuration as the configuration manager hands it over: the sections
    /// by name, and typed values from a section's keys.
    /// </summary>
    public static class ConfigurationManagerService
    {
        /// <summary>
        /// The keys and values of the named section, or null when the configuration has no such
        /// section.
        /// </summary>
        public static Dictionary<string, string> GetSection(IEnumerable<SectionKeyValues> sections, string name)
        {
            return sections?.FirstOrDefault(section => section.Section == name)?.KeyValues;
        }

        /// <summary>
        /// The key's value converted to the default's type; the default when the section lacks the
        /// key or its value does not convert.
        /// </summary>
        public static T GetValue<T>(IDictionary<string, string> section, string key, T defaultValue)
        {
            if (section == null || !section.TryGetValue(key, out var value) || value == null)
            {
                return defaultValue;
            }

            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }
}
