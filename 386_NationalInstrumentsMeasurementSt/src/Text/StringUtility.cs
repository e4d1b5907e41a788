using System;

namespace NationalInstruments.MeasurementStudio.Text
{
    /// <summary>
    /// String helpers for paths and names.
    /// </summary>
    public static class StringUtility
    {
        /// <summary>
        /// Returns the path with a backslash at its end.
        /// </summary>
        public static string EnsureTrailingBackslash(string path)
        {
            ParameterCheck.ValidateNotNull(path, "path");
            return path.EndsWith("\\", StringComparison.Ordinal) ? path : path + "\\";
        }

        /// <summary>
        /// Compares two strings, ignoring case.
        /// </summary>
        public static bool CompareNoCase(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }
}
