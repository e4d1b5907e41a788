/*
 * Holds one named ini section whose input is checked up front: the name and every key and value
 * must be non-empty, or an ArgumentException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Low-level representation of an ini section.
    /// </summary>
    public class IniSection
    {
        public string Name { get; }
        public IReadOnlyDictionary<string, string> Settings { get; }

        public IniSection(string name, IDictionary<string, string> settings)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsNotNull(settings, "settings");

            foreach (var setting in settings)
            {
                if (string.IsNullOrEmpty(setting.Key))
                {
                    throw new ArgumentException($"Null or empty key found.");
                }

                if (string.IsNullOrEmpty(setting.Value))
                {
                    throw new ArgumentException($"Key [{setting.Key}] has null or empty value");
                }
            }

            Name = name;
            // Copies the settings into a new dictionary, so later changes to the caller's
            // dictionary do not show through Settings.
            Settings = settings.ToDictionary((setting) => setting.Key, (setting) => setting.Value);
        }
    }
}
