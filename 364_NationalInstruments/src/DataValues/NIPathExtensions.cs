using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Extension methods for the NIPath structure.
    /// </summary>
    public static class NIPathExtensions
    {
        /// <summary>
        /// Checks if the NIPath is a default value.
        /// This is useful for supporting default param values at compile-time.
        /// </summary>
        /// <param name="path">The path to check for default value.</param>
        /// <returns>True if this is a default value, otherwise false.</returns>
        public static bool IsDefaultValue(
            this NIPath path)
        {
            // Matches only the instance made by the parameterless constructor, an absolute path
            // with no components; a relative path always has at least ".".
            return path != null
                && path.PathType == NIPathType.Absolute
                && !path.Components.Any();
        }

        /// <summary>
        /// Checks if this NIPath object represents a Windows-style UNC path.  It doesn't check if the file system is actually
        /// using UNC schemes.
        /// </summary>
        public static bool IsUncPath(this NIPath path)
        {
            // Mirrors the UNC test used by PreprocessUncComponents: only the leading backslash of
            // the first component is inspected, not the path type.
            return path != null && path.Components.Any() && path.Components.First().StartsWith(@"\", StringComparison.Ordinal);
        }

        /// <summary>
        /// Converts the path into a Windows path string including drive letter, if any.
        /// </summary>
        /// <param name="pathData">The path data.</param>
        /// <returns>Converted string.</returns>
        public static string ToWindowsPath(this NIPath pathData)
        {
            // Uses the same shared Windows parser as FromWindowsPath, so the two round-trip
            // through one formatter.
            return PathParserFactory.CreateOrGetPathParser(NIPathDisplayFormatter.Windows).ToString(pathData);
        }
    }
}
