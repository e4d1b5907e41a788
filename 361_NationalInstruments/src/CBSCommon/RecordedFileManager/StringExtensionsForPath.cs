/*
 * Path string helpers used to compare watched folders. IsSubFolderOf normalizes both paths to full
 * paths with backslashes and one trailing separator, then does a case-insensitive prefix test. The
 * trailing separator keeps C:\data2 from counting as inside C:\data, and equal paths count as sub
 * folders.
 */
using NationalInstruments.Core.IO;
using System;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    internal static class StringExtensionsForPath
    {
        public static bool IsSubFolderOf(this string path, string basePath)
        {
            string fixPath = LongPath.GetFullPath(path.Replace('/', '\\').WithEnding("\\"));
            string fixBasePath = LongPath.GetFullPath(basePath.Replace('/', '\\').WithEnding("\\"));
            return fixPath.StartsWith(fixBasePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A null input returns just the ending. Otherwise it tries appending 0, 1, … trailing
        /// characters of the ending and keeps the first result that ends with it. Example: "C:\a"
        /// with "\" fails at 0 and gives "C:\a\" at 1; "C:\a\" is returned unchanged.
        /// </summary>
        public static string WithEnding(this string originalString, string ending)
        {
            if (originalString == null)
            {
                return ending;
            }
            var ret = originalString;
            // Iterates over the length of the ending
            for (var i = 0; i <= ending.Length; i++)
            {
                var newEnding = ret + Right(ending, i);
                if(newEnding.EndsWith(ending, StringComparison.OrdinalIgnoreCase))
                {
                    return newEnding;
                }
            }
            return ret;
        }

        public static string Right(this string value, int length)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length is less than zero");
            }
            // A length at or beyond the string's length returns the whole string.
            return (length >= value.Length) ? value : value.Substring(value.Length - length);
        }
    }
}
