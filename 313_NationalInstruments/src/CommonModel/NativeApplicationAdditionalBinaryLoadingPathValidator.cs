using System;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core.IO;

namespace NationalInstruments.CommonModel
{
    internal static class NativeApplicationAdditionalBinaryLoadingPathValidator
    {
        /// <summary>
        /// Determine if the string is a valid path
        /// </summary>
        /// <param name="pathToValidate">string to evaluate</param>
        /// <returns>True if valid, otherwise (including for null or empty) false</returns>
        public static bool IsValid(string pathToValidate)
        {
            if (string.IsNullOrEmpty(pathToValidate))
            {
                return false;
            }

            // if there are any invalid path chars or alt directory separator chars (eg: "/" or "\"), it's not valid
            if (LongPath.GetInvalidPathChars().Append(LongPath.AltDirectorySeparatorChar).Any(c => pathToValidate.Contains(c)))
            {
                return false;
            }

            bool PathStartsWithEnvironmentVariable(string path)
            {
                // This needs a leading percent sign, at least one character, then another percent
                // sign. For example "%APPDATA%\x" passes, but "%%\x" and "x%A%" fail.
                Regex regEx = new("^%.+%");
                return regEx.Match(path).Success;
            }

            // There are only two valid path types - either the path is fully qualified meaning it meets all
            // the restrictions in the doc build page and none of the weirdness that "rooted" paths (such as
            // something starting with "C:" but no slash - see https://msdn.microsoft.com/en-us/library/windows/desktop/aa365247.aspx#paths_with_drive_letters)
            // or the path begins with an environment variable.  Neither path adjusts the path in any way.
            // Validate that the submitted path matches one of these two restrictions.
            return LongPath.IsPathFullyQualified(pathToValidate) || PathStartsWithEnvironmentVariable(pathToValidate);
        }
    }
}
