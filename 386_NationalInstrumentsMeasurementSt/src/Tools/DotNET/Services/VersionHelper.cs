using System;
using System.Text.RegularExpressions;

namespace NationalInstruments.MeasurementStudio.Tools.DotNET.Services
{
    public static class VersionHelper
    {
        #region Private

        // ReSharper disable once InconsistentNaming
        private const string PublicKeyTokenPattern = @"PublicKeyToken\s*=\s*(?<value>([a-fA-F0-9]{16}))";

        // ReSharper disable once InconsistentNaming
        private const string VersionPattern = @"[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+";

        // ReSharper disable once InconsistentNaming
        private static readonly Regex PublicKeyTokenRegex = new Regex(PublicKeyTokenPattern);

        // ReSharper disable once InconsistentNaming
        private static readonly Regex VersionMatcher = new Regex(VersionPattern);

        #endregion

        #region Public

        /// <summary>
        /// Parses a target framework string into a version.
        /// </summary>
        /// <param name="targetFrameworkString">.NET Framework String</param>
        /// <returns>.NET Framework Version, or null if the string cannot be parsed.</returns>
        public static Version GetFrameworkVersion(string targetFrameworkString)
        {
            var versionResult = new Version();

            Version.TryParse(targetFrameworkString.Replace(".NETFramework,Version=v", string.Empty), out versionResult);

            return versionResult;
        }

        /// <summary>
        /// Converts encoded TargetFramework to a Version representation.
        /// </summary>
        /// <remarks>
        /// TargetFramework is a System.int which represents a .NET Framework version in a major.minor.build format.
        /// 
        /// The major version is read from the high word; the build and minor versions are read from the low bytes.
        /// </remarks>
        /// <param name="encodedTargetFramework"></param>
        /// <returns></returns>
        public static Version GetFrameworkVersion(int encodedTargetFramework)
        {
            const int majorMask = 0x7FFF0000;
            const int minorMask = 0x7000FF00;
            const int buildMask = 0x700000FF;
            var minVersionValue = 0;
            var major = (encodedTargetFramework & majorMask) >> 16;
            var minor = (encodedTargetFramework & minorMask) >> 8;
            var build = encodedTargetFramework & buildMask;

            if (minor == minVersionValue) // If the minor version is 0, treat the build field as a minor field
            {
                return new Version(major, build);
            }

            return new Version(major, build, minor);
        }

        #endregion
    }
}
