/*
 * Collects directories registered under two HKLM keys and tags each one with the framework version
 * taken from its "v…" subkey name. The Measurement Studio class-library key is searched first,
 * then the .NET Framework key. Under each version subkey, every nested subkey is walked
 * recursively. Duplicate path and framework pairs are then collapsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace NationalInstruments.MeasurementStudio.Msl
{
    public class AssemblyRegistrySearch
    {
        public static List<AssemblyLocation> SearchRegistryForPaths()
        {
            var classLibraryRegistryValues = new List<AssemblyLocation>();

            using (var componentKey = RegistryService.MStudioComponentClassLibraryKey)
            {
                SearchKey(componentKey, classLibraryRegistryValues);
            }
            using (var frameworkKey = RegistryService.MicrosoftDotNetFrameworkKey)
            {
                SearchKey(frameworkKey, classLibraryRegistryValues);
            }

            // Anonymous-type grouping compares Path as a case-sensitive string and TargetFramework
            // by value. First keeps the earliest entry, so entries from the Measurement Studio key
            // come before those from the framework key.
            var distinctClassLibraryPaths =
                classLibraryRegistryValues
                .GroupBy(library => new
                {
                    library.Path, library.TargetFramework 
                })
                .Select(library => library.First())
                .ToList();

            return distinctClassLibraryPaths;
        }

        public static void SearchKey(RegistryKey key, List<AssemblyLocation> classLibraryRegistryValues)
        {
            classLibraryRegistryValues = classLibraryRegistryValues ?? new List<AssemblyLocation>();

            // Only subkeys whose names start with "v" are read; "v4.0.30319" becomes Version
            // 4.0.30319. The Version constructor throws if the rest of the name is not a version.
            foreach( var subkeyName in key.GetSubKeyNames().Where(subkeyName => subkeyName.StartsWith("v")))
            {
                var version = new Version(subkeyName.Substring(1));

                using (var versionKey = key.OpenSubKey(subkeyName))
                {
                    SearchValuesForPaths(versionKey, version, classLibraryRegistryValues);
                }
            }
        }

        public static void SearchValuesForPaths(RegistryKey key, Version targetFramework, List<AssemblyLocation> classLibraryRegistryValues)
        {
            classLibraryRegistryValues = classLibraryRegistryValues ?? new List<AssemblyLocation>();
    
            var subkeyNames = key.GetSubKeyNames();

            if (subkeyNames == null || !subkeyNames.Any())
            {
                return;
            }

            foreach (var subkeyName in subkeyNames)
            {
                using (var registry = key.OpenSubKey(subkeyName))
                {

                // Values that are not strings become null and fail Directory.Exists, so only
                // existing directories are kept. Distinct removes repeats within a single key.
                classLibraryRegistryValues.AddRange(registry.GetValueNames()
                .Select(keyValueName => registry.GetValue(keyValueName) as string)
                .Where(value => Directory.Exists(value))
                .Distinct()
                .Select(path => new AssemblyLocation(path, targetFramework)));

                // Recursion carries the same framework version down to every deeper subkey.
                SearchValuesForPaths(registry, targetFramework, classLibraryRegistryValues);
                }
            }
        }
    }

    /// <summary>
    /// Immutable pair of a directory path and the framework version whose registry subkey listed
    /// it.
    /// </summary>
    public class AssemblyLocation
    {
        public AssemblyLocation(string path, Version targetFramework)
        {
            Path = path;
            TargetFramework = targetFramework;
        }

        public string Path { get; private set; }

        public Version TargetFramework { get; private set; }
    }
}
