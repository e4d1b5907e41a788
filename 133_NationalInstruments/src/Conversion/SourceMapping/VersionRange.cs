using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Describes a range of LabVIEW versions
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equals implemented, but not for 2 params")]
    public struct VersionRange
    {
        /// <summary>
        /// None of the versions
        /// </summary>
        public static readonly VersionRange None = new VersionRange(-1, -1);

        /// <summary>
        /// All versions supported
        /// </summary>
        public static readonly VersionRange All = new VersionRange(MinVersion, MaxVersion);

        /// <summary>
        /// The minimum version supported by conversion
        /// </summary>
        public const int MinVersion = 9;

        /// <summary>
        /// The maximum version supported by conversion
        /// </summary>
        public const int MaxVersion = 30;

        private readonly int _start, _end;

        /// <summary>
        /// The first applicable LabVIEW version, an integer like 9, 10, or 30
        /// </summary>
        public int Start
        {
            get { return _start; }
        }

        /// <summary>
        /// The last applicable LabVIEW version
        /// </summary>
        public int End
        {
            get { return _end; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionRange"/> struct.
        /// </summary>
        /// <param name="start">The first applicable LabVIEW version</param>
        /// <param name="end">The last applicable LabVIEW version</param>
        public VersionRange(int start, int end)
        {
            // Checked on the last two digits, after they are reduced modulo 100.
            if (start % 100 > end % 100)
            {
                throw new ArgumentException("Start version should be less than or equal to end version.");
            }

            // Keeps only the last two digits, e.g. 2015 becomes 15. None's -1 stays -1 because C#
            // % keeps the sign.
            this._start = start % 100;
            this._end = end % 100;
        }

        /// <summary>
        /// Compares two <see cref="VersionRange"/>
        /// </summary>
        /// <param name="obj">The other instance.</param>
        /// <returns>True if the <see cref="VersionRange"/>s are equal</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is VersionRange))
            {
                return false;
            }

            return (this == (VersionRange)obj);
        }

        /// <summary>
        /// Gets a 32-bit signed integer hash code of the <see cref="VersionRange"/>.
        /// </summary>
        /// <returns>a 32-bit signed integer hash code</returns>
        public override int GetHashCode()
        {
            // XOR of the bounds. Ranges with swapped-equal bounds hash alike, which is fine
            // because equality still compares both ends.
            return _start.GetHashCode() ^ _end.GetHashCode();
        }

        /// <summary>
        /// Compares two <see cref="VersionRange"/>s
        /// </summary>
        /// <param name="left">the left side <see cref="VersionRange"/></param>
        /// <param name="right">The right side <see cref="VersionRange"/></param>
        /// <returns>True if the <see cref="VersionRange"/>s are equal</returns>
        public static bool operator ==(VersionRange left, VersionRange right)
        {
            return left._start == right._start && left._end == right._end;
        }

        /// <summary>
        /// Compares two <see cref="VersionRange"/>s
        /// </summary>
        /// <param name="left">the left side <see cref="VersionRange"/></param>
        /// <param name="right">The right side <see cref="VersionRange"/></param>
        /// <returns>False if the <see cref="VersionRange"/>s are equal</returns>
        public static bool operator !=(VersionRange left, VersionRange right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns a bool indicating whether the specified version is in the range.
        /// </summary>
        /// <param name="versionNumber">The version number to check.</param>
        public bool IncludesVersion(int versionNumber)
        {
            // versionNumber is compared as given, not reduced modulo 100. Callers must pass the
            // short form, e.g. 15, not 2015.
            return versionNumber >= _start && !(versionNumber > _end);
        }

        /// <summary>
        /// Returns true if given version range overlaps with current.
        /// </summary>
        /// <param name="other">Another version range.</param>
        public bool OverlapsVersionRange(VersionRange other)
        {
            // Testing the other range's two ends plus this start covers containment both ways. For
            // example, 10:20 against 12:14 is true via 12, and 12:14 against 10:20 is true via
            // this start.
            return IncludesVersion(other._start) || IncludesVersion(other.End) || other.IncludesVersion(_start);
        }

        /// <summary>
        /// Generates a normalized string from a <see cref="VersionRange"/>
        /// </summary>
        /// <param name="versionRange">The range to get a string of</param>
        /// <returns>A string version of the version range.</returns>
        public static string GenerateVersionRange(VersionRange versionRange)
        {
            // Must come first, or 9:30 would print as "9:" instead of "*".
            if (versionRange._start == MinVersion && versionRange._end == MaxVersion)
            {
                return "*";
            }

            if (versionRange._end == MaxVersion)
            {
                // An open end is written as a trailing colon, e.g. 15:30 gives "15:".
                return string.Format(CultureInfo.InvariantCulture, "{0}:", versionRange._start);
            }

            if (versionRange._start == MinVersion)
            {
                // An open start is written as a leading colon, e.g. 9:12 gives ":12".
                return string.Format(CultureInfo.InvariantCulture, ":{0}", versionRange._end);
            }

            if (versionRange._start == versionRange._end)
            {
                return versionRange._start.ToString(CultureInfo.InvariantCulture);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", versionRange._start, versionRange._end);
        }

        /// <summary>
        /// Parses a string and returns a <see cref="VersionRange"/>.
        /// </summary>
        /// <param name="value">The string to get a <see cref="VersionRange"/> from</param>
        /// <param name="versionRange">The out parameter for the version range.</param>
        /// <returns>Whether or not a version range is parsable</returns>
        public static bool TryParseVersionRange(string value, out VersionRange versionRange)
        {
            try
            {
                if (value == "*")
                {
                    versionRange = VersionRange.All;
                    return true;
                }

                // More than one colon, e.g. "1:2:3", falls through and returns None with false.
                var split = value.Split(new[] { ':' });
                if (split.Length == 1)
                {
                    var version = int.Parse(split[0], CultureInfo.InvariantCulture);
                    versionRange = new VersionRange(version, version);
                    return true;
                }

                if (split.Length == 2)
                {
                    // An empty side defaults to the supported bound, e.g. ":12" parses as 9:12 and
                    // "15:" as 15:30.
                    var start = string.IsNullOrEmpty(split[0]) ? MinVersion : int.Parse(split[0], CultureInfo.InvariantCulture);
                    var end = string.IsNullOrEmpty(split[1]) ? MaxVersion : int.Parse(split[1], CultureInfo.InvariantCulture);
                    // Start greater than end throws ArgumentException here. That is reported as
                    // false only when the exception filter accepts it.
                    versionRange = new VersionRange(start, end);
                    return true;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }

            versionRange = VersionRange.None;
            return false;
        }
    }
}
