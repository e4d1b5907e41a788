using System;
using System.Globalization;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Formats assembly versions the way file versions are written: major.minor.fix followed by the phase letter and the build.
    /// </summary>
    public static class VersionExtensions
    {
        private const string PhaseLetters = "dabf";
        private const int PhaseShift = 14;
        private const int BuildMask = (1 << PhaseShift) - 1;

        /// <summary>
        /// Formats the version as major.minor.fix{phase}{build}, where the revision field holds the phase
        /// (development, alpha, beta or final: d, a, b, f) in its two top bits and the build below them,
        /// so 1.2.3.49157 gives "1.2.3f5".
        /// </summary>
        /// <exception cref="ArgumentException">The version has no build or revision field.</exception>
        /// <summary>
        /// Reads a version written as by <see cref="ToAssemblyFileVersionString"/> ("4.8.0d1"), or a plain one ("1.2.3.4").
        /// </summary>
        public static Version Parse(this string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            var parts = text.Split('.');
            if (parts.Length == 3)
            {
                var build = parts[2];
                var letterIndex = build.IndexOfAny(PhaseLetters.ToCharArray());
                if (letterIndex > 0)
                {
                    var phase = PhaseLetters.IndexOf(build[letterIndex]);
                    var number = int.Parse(build.Substring(letterIndex + 1), NumberStyles.None, CultureInfo.InvariantCulture);
                    return new Version(
                        int.Parse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture),
                        int.Parse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture),
                        int.Parse(build.Substring(0, letterIndex), NumberStyles.None, CultureInfo.InvariantCulture),
                        (phase << PhaseShift) | number);
                }
            }
            return Version.Parse(text);
        }

        public static string ToAssemblyFileVersionString(this Version version)
        {
            if (version.Build < 0 || version.Revision < 0)
            {
                throw new ArgumentException("The version has no build or revision.", nameof(version));
            }
            var phase = PhaseLetters[(version.Revision >> PhaseShift) & 3];
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}{3}{4}", version.Major, version.Minor, version.Build, phase, version.Revision & BuildMask);
        }
    }
}
