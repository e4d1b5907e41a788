/*
 * Builds, once at construction, a list of the type libraries registered under the TypeLib key of
 * HKEY_CLASSES_ROOT. Each GUID subkey's version subkeys are turned into TypeLibraryInformation
 * entries. The entry's display name comes from the version key's default value, and its file path
 * comes from a language subkey chosen by locale fallback, then the first win64, win32 or win16
 * server key found. Registry keys are opened and disposed along the way, so only plain strings and
 * numbers are kept.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget
{
    #region InstalledLibraryInformation

    internal sealed class InstalledLibraryInformation
    {
        #region Constructor

        internal InstalledLibraryInformation()
        {
            // The registry is read once here, so libraries registered after construction are not
            // seen until a new instance is created.
            ListOfInstalledTypeLibraries = CreateListOfInstalledTypeLibraries();
        }

        #endregion

        #region Internal Properties

        internal IEnumerable<TypeLibraryInformation> ListOfInstalledTypeLibraries { get; }

        #endregion

        #region Private Methods

        private IEnumerable<TypeLibraryInformation> CreateListOfInstalledTypeLibraries()
        {
            var infoList = new List<TypeLibraryInformation>();
            // If the TypeLib key cannot be opened, the method returns an empty, sorted list.
            using var registryKey = GetTypeLibRegistryKey();
            if (registryKey != null)
            {
                foreach (var keyString in registryKey.NIGetSubKeyNames())
                {
                    // OpenSubKey can return null; GetLibraryInformationForTypeId then returns an
                    // empty list for that GUID.
                    using var openSubKey = registryKey.OpenSubKey(keyString);
                    // Each subkey name is parsed as a GUID; a name that does not parse makes
                    // Guid.Parse throw FormatException out of the constructor.
                    var libInfo = GetLibraryInformationForTypeId(openSubKey, Guid.Parse(keyString));
                    infoList.AddRange(libInfo);
                }
            }
            // Sorts by display name, which already carries the version suffix, so versions of one
            // library end up next to each other.
            infoList.Sort((lib1, lib2) => lib1.LibraryName.CompareTo(lib2.LibraryName));
            return infoList;
        }

        private static RegistryKey GetTypeLibRegistryKey() => Registry.ClassesRoot.OpenSubKey(typeLibName);

        private static List<TypeLibraryInformation> GetLibraryInformationForTypeId(RegistryKey typeIdRegistry, Guid typeLibIdentifier)
        {
            var libraryList = new List<TypeLibraryInformation>();
            if (typeIdRegistry != null)
            {
                // Each subkey of a GUID key is a version string such as "1.0"; only version keys
                // that have a default value are considered.
                var keyList = typeIdRegistry.NIGetSubKeyNames();
                foreach (var keyString in keyList)
                {
                    using var versionRegistryKey = typeIdRegistry.OpenSubKey(keyString);
                    if ((string)GetDefaultValue(versionRegistryKey) != null)
                    {
                        var libInfo = CreateTypeLibraryInformation(typeLibIdentifier, keyString, versionRegistryKey);
                        if (libInfo != null)
                        {
                            libraryList.Add(libInfo);
                        }
                    }
                }
            }
            return libraryList;
        }

        /// <summary>
        /// Returns null when the version name is not two hexadecimal parts, or when no name or file
        /// path is found.
        /// </summary>
        private static TypeLibraryInformation CreateTypeLibraryInformation(Guid typeLibId, string versionInfo, RegistryKey versionRegistryKey)
        {
            // Version string must be in form xx.xx (both hex).
            string[] versionInfoArray = versionInfo.Split('.');
            int majorVersion;
            int minorVersion;
            // Both parts are hexadecimal, so "1.a" parses to major 1, minor 10, while "1.0.0" or
            // "1.x" return null.
            if (versionInfoArray.Length != 2 ||
                !Int32.TryParse(versionInfoArray[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out majorVersion) ||
                !Int32.TryParse(versionInfoArray[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out minorVersion))
            {
                return null;
            }

            string infoString = GetVersionKeyInfo(versionRegistryKey);
            var typeLibName = (string)GetDefaultValue(versionRegistryKey);
            if (infoString != null && typeLibName != null)
            {
                // For example, a library named "Foo Library" at version key "1.a" gets the display
                // name "Foo Library Version 1.a", which keeps the raw hexadecimal text.
                string displayName = typeLibName + " Version " + versionInfo;

                var libraryInformation = new TypeLibraryInformation(
                    typeLibId,
                    majorVersion,
                    minorVersion,
                    displayName,
                    infoString);
                return libraryInformation;
            }
            return null;
        }

        private static string GetVersionKeyInfo(RegistryKey versionRegistryKey)
        {
            if (versionRegistryKey == null)
            {
                return null;
            }
            // The language key is disposed once the path string has been read from it.
            using var languageIdRegistryKey = GetLanguageIdRegistryKey(versionRegistryKey);
            return GetSystemPathInfo(languageIdRegistryKey);
        }

        /// <summary>
        /// Finds the language sub key of a type library version key. The system default locale is tried first,
        /// then its primary language, the neutral language, English and finally any other sub key.
        /// </summary>
        private static RegistryKey GetLanguageIdRegistryKey(RegistryKey versionRegistryKey)
        {
            // The cast keeps the low 16 bits of the LCID, the language ID, which is looked up as a
            // hexadecimal key name, e.g. 0x0409 becomes "409".
            var defaultLanguageId = (ushort) NativeMethods.GetSystemDefaultLCID();

            // First to try use default language ID (LocaleID).
            var defaultLanguageRegistryKey = versionRegistryKey.OpenSubKey(defaultLanguageId.ToString("x", CultureInfo.InvariantCulture));
            // Each fallback step runs only while no key has been found yet.
            if (defaultLanguageRegistryKey == null)
            {
                // Try use primary language ID.
                var primaryLanguageId = GetPrimaryLanguageId(defaultLanguageId);  // LocaleID & 0x3FF
                defaultLanguageRegistryKey = versionRegistryKey.OpenSubKey(primaryLanguageId);
                if (defaultLanguageRegistryKey == null)
                {
                    // Try use Language ID=0 key (i.e. neutral language).
                    defaultLanguageRegistryKey = versionRegistryKey.OpenSubKey(languageNeutralId);
                    // English is skipped when the system primary language is already 9, because
                    // that key was tried one step earlier.
                    if (defaultLanguageRegistryKey == null && GetPrimaryLanguageId(defaultLanguageId) != languageEnglishId)
                    {
                        // Try use English (PrimaryID=9).
                        defaultLanguageRegistryKey = versionRegistryKey.OpenSubKey(languageEnglishId);
                    }
                    // This loop does not break, so the last qualifying subkey is kept, and each
                    // earlier one is disposed before it is replaced.
                    if (defaultLanguageRegistryKey == null)
                    {
                        // Try use any key other than FLAGS or HELPDIR.
                        foreach (var keyString in versionRegistryKey.NIGetSubKeyNames())
                        {
                            if (!keyString.Equals(flagsName) && !keyString.Equals(helpDirectoryName))
                            {
                                defaultLanguageRegistryKey?.Dispose();
                                defaultLanguageRegistryKey = versionRegistryKey.OpenSubKey(keyString);
                            }
                        }
                    }
                }
            }
            // May be null when no language subkey exists; the caller owns and disposes the
            // returned key.
            return defaultLanguageRegistryKey;
        }

        /// <summary>
        /// The low 10 bits of a language ID hold the primary language, e.g. 0x0409 &amp; 0x3FF = 9,
        /// returned as the hexadecimal key name "9" (0x0411 gives "11").
        /// </summary>
        private static string GetPrimaryLanguageId(ushort defaultLanguageId) => ((defaultLanguageId & PrimaryLanguageIdMask).ToString("x", CultureInfo.InvariantCulture));

        /// <summary>
        /// Returns the first non-null default value among the server subkeys in pathsList order, or
        /// null if none is found.
        /// </summary>
        private static string GetSystemPathInfo(RegistryKey languageIdRegistryKey)
        {
            if (languageIdRegistryKey != null)
            {
                foreach (var pathKey in pathsList)
                {
                    using var pathRegistryKey = languageIdRegistryKey.OpenSubKey(pathKey);
                    if (pathRegistryKey != null)
                    {
                        var result = GetDefaultValue(pathRegistryKey);
                        if (result != null)
                        {
                            return (string)result;
                        }
                    }
                }
            }
            return null;
        }

        private static object GetDefaultValue(RegistryKey registryKey)
        {
            // The default value has a null key name
            return registryKey.GetValue(null);
        }

        #endregion

        #region Private Members

        private const string typeLibName = "TypeLib";

        /// <summary>
        /// These key names are compared against registry subkey names, which hold language IDs in
        /// hexadecimal.
        /// </summary>
        private const string languageNeutralId = "0";
        private const string languageEnglishId = "9";
        private const string flagsName = "FLAGS";
        private const string helpDirectoryName = "HELPDIR";
        /// <summary>
        /// Masks the low 10 bits of a language ID, for example 0x0809 &amp; 0x3FF = 9.
        /// </summary>
        private const int PrimaryLanguageIdMask = 0x3FF;

        // This is an order of deciding which server to use to extract information
        private static readonly List<string> pathsList = new() { "win64", "win32", "win16" };
        #endregion
    }

    #endregion
}
