/*
 * Translates a project item type GUID string into a readable item type name, and falls back to the
 * input itself when no entry exists. The lookup table is a static dictionary. It is built the
 * first time GetProjectItemString runs and reused by every later call, so all callers share one
 * table for the life of the process. Callers always get a string back, so the result alone doesn't
 * tell them whether a match was found.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.FileTypes
{
    /// <summary>
    /// GUIDToItemTypeMapping class.
    /// </summary>
    static class GUIDToItemTypeMapping
    {
        /// <summary>
        /// GUID to String Dictionary
        /// </summary>
        private static Dictionary<string, string> _typeGuidToStringMap;

        /// <summary>
        /// Returns the item type that the given type GUID is mapped to.
        /// </summary>
        /// <param name="inputType">The type GUID.</param>
        /// <returns>The mapped item type, or the input if it is not mapped.</returns>
        internal static string GetProjectItemString(string inputType)
        {
            // The table is built lazily. The initializer below runs only while the field is still
            // null, which happens on the first call, and later calls go straight to the lookup.
            if (_typeGuidToStringMap == null)
            {
                // Keys match only when they are identical, braces and upper case included, because
                // the dictionary uses the default case-sensitive comparer. A GUID written without
                // braces or in lower case is not found. A duplicate key in this initializer would
                // make Add throw ArgumentException on the first call.
                _typeGuidToStringMap = new Dictionary<string, string>
                {
                    { "{D60740D6-F254-4BBC-5675-8858F35B820E}", "Folder" },
                    { "{D60740D6-F254-4BBC-5675-8858F35B810E}", "VI" },
                    { "{D60740D6-F255-4BBC-5675-8858F35B820E}", "Document" },
                    { "{ABC740D6-F254-4BBC-5675-8858F35B820E}", "Library" },
                    { "{EFD740D6-F254-4BBC-5675-8858F35B820E}", "LVClass" },
                    { "{64A9BF48-4C55-45DB-8F18-9C796DA0C113}", "Class Private Data" },
                    { "{81C68620-8BE3-4643-B04A-4E83AA6363D2}", "Property Definition" },
                    { "{2E4BD3AC-4E04-45C9-B6C5-AD138962C435}", "XControl" },
                    { "{DAABD3DC-4F44-4C3D-8BA3-E5D035A4F27A}", "Method VI" },
                    { "{93C4A07A-46E9-442F-AF0F-D6C6039546D1}", "Property Folder" },
                    { "{DAABD3DB-4F44-4C3D-8BA3-E5D035A4F27A}", "Property VI" },
                    { "{DAABD3DA-4F44-4C3D-8BA3-E5D035A4F27A}", "Ability VI" },
                    { "{0A806145-1BF3-3A50-0B5E-F969F56C8E2A}", "NI-DAQmx Task" },
                    { "{B5F05770-7C71-3A03-C9FB-F73F35629FC1}", "NI-DAQmx Channel" },
                    { "{BC977C97-1833-3D51-4EF6-D82E6838A8F3}", "NI-DAQmx Scale" },
                    { "{9BA597C5-4996-4622-B9BB-444431834D0D}", "Variable" },
                    { "{CC472C20-0441-48DC-AF25-3E82ECC9376F}", "Hyperlink" },
                    { "{0D75D917-83D7-9871-AA09-A0FFD6A8099B}", "Dependencies" },
                    { "{0C750917-83D7-9871-8908-BB4ED6A8099B}", "Build" },
                    { "{9A75366A-79D3-4BFD-9532-E3070185C1E8}", "EXE" },
                    { "{20A41099-3F2C-42C3-9544-7ABCC1E6CB0D}", "DLL" },
                    { "{51F0E16F-7FA4-4E9F-AE30-C81D9D0444B0}", "Build Specifications" },
                    { "{CEFE1B10-1732-4678-A70A-299293455410}", "My Computer" },
                    { "{15DA4F9E-0591-4AB1-A339-C3B4D54902D8}", "Source Distribution" },
                    { "{E4492117-CED3-4F31-9F8D-E2118AE04F12}", "Packed Library" },
                };
            }

            string outputType;
            // A null inputType makes TryGetValue throw ArgumentNullException. Any other string
            // either hits an entry or falls through to the fallback.
            if (!_typeGuidToStringMap.TryGetValue(inputType, out outputType))
            {
                // Unmapped input comes back unchanged, so passing "Custom" returns "Custom".
                return inputType;
            }

            return outputType;
        }
    }
}
