using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Public API class to represent a LabVIEW version number.
    /// </summary>
    [DebuggerDisplay("{Major}.{Minor}.{BugFix}.{Stage}.{Build}")]
    public class LabVIEWVersion : IComparable, IComparable<LabVIEWVersion>, IEquatable<LabVIEWVersion>
    {
        /// <summary>
        /// Constructs the default LabVIEW version.
        /// </summary>
        public LabVIEWVersion()
        : this(major: 0, minor: 0, bugFix: 0, stage: ReleaseStage.Development, build: 0)
        {
        }

        /// <summary>
        /// Constructs a LabVIEW version.
        /// </summary>
        /// <param name="major">Major number.</param>
        /// <param name="minor">Minor number.</param>
        /// <param name="bugFix">Bugfix number.</param>
        /// <param name="stage">Release stage.</param>
        /// <param name="build">The build number.</param>
        public LabVIEWVersion(uint major, uint minor, uint bugFix, ReleaseStage stage, uint build)
        {
            Major = major;
            Minor = minor;
            BugFix = bugFix;
            Stage = stage;
            Build = build;

            // The packed number is computed once here, and all ordering, equality and hashing use
            // it, so the five fields must not change after construction.
            VersionNumber = MakeVersionNumber(Major, Minor, BugFix, Stage, Build);
        }

        /// <summary>
        /// constructs a version from a 7 or 8 digit code.
        /// </summary>
        /// <param name="value">The 7 or 8 digit string representation of the version.</param>
        /// <returns>The version.</returns>
        public static LabVIEWVersion From7Or8DigitString(string value)
        {
            // normally there should be an 8 digit value, however, due to a bug
            // the 15.0 and 15.0.1 builds may have a broken version with only 7 digits;
            if (value.Length == 7)
            {
                // A 7-digit code is read as if its two-digit major had a leading zero. For
                // example, "9008000" becomes "09008000", which is 9.0.0, stage 8, build 0.
                value = @"0" + value;
            }

            // Only the length is checked here. A non-digit character makes uint.Parse throw a
            // FormatException, and a null value throws before this line.
            if (value.Length != 8)
            {
                throw new ArgumentException(@"String should be 7 or 8 characters in length and contain only digits.");
            }

            // The layout is two major digits, then one digit each for minor, bug fix and stage,
            // then three build digits. For example, "14018003" gives major 14, minor 0, bug fix 1,
            // stage 8 (Release) and build 3.
            uint major = uint.Parse(value.Substring(0, 2), CultureInfo.InvariantCulture);
            uint minor = uint.Parse(value.Substring(2, 1), CultureInfo.InvariantCulture);
            uint bugfix = uint.Parse(value.Substring(3, 1), CultureInfo.InvariantCulture);
            uint stage = uint.Parse(value.Substring(4, 1), CultureInfo.InvariantCulture);
            uint build = uint.Parse(value.Substring(5, 3), CultureInfo.InvariantCulture);

            // The stage digit is not checked against the defined enum values. A digit such as 5
            // produces a stage that ToString shows as '?'.
            return new LabVIEWVersion(major, minor, bugfix, (ReleaseStage)stage, build);
        }

        /// <summary>
        /// Checks if a version is less than another version.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is less than the second; false, otherwise.</returns>
        public static bool operator <(LabVIEWVersion first, LabVIEWVersion second)
        {
            // Ordering uses only the packed number, so it follows the packed field order: major,
            // minor, bug fix, stage, then build.
            return first.VersionNumber < second.VersionNumber;
        }

        /// <summary>
        /// Checks if a version is less than or equal to another version.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is less than or equal to the second; false, otherwise.</returns>
        public static bool operator <=(LabVIEWVersion first, LabVIEWVersion second)
        {
            // The < operator is evaluated first, so a null operand throws there before == can
            // handle it.
            return first < second || first == second;
        }

        /// <summary>
        /// Checks if a version is greater than another version.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is greater than than the second; false, otherwise.</returns>
        public static bool operator >(LabVIEWVersion first, LabVIEWVersion second)
        {
            return first.VersionNumber > second.VersionNumber;
        }

        /// <summary>
        /// Checks if a version is greater than or equal to another version.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is greater than or equal to the second; false, otherwise.</returns>
        public static bool operator >=(LabVIEWVersion first, LabVIEWVersion second)
        {
            // The > operator is evaluated first, so a null operand throws there before == can
            // handle it.
            return first > second || first == second;
        }

        /// <summary>
        /// Checks if two versions are equal numbers.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is equal to the second; false, otherwise.</returns>
        public static bool operator ==(LabVIEWVersion first, LabVIEWVersion second)
        {
            // The casts to object force reference comparison against null, which avoids calling
            // this operator recursively. Two nulls are equal, and exactly one null is unequal.
            return (((object)first == null) && ((object)second == null)) ||
                   (((object)first != null) && ((object)second != null) && (first.VersionNumber == second.VersionNumber));
        }
        
        /// <summary>
        /// Checks if two versions are not equal numbers.
        /// </summary>
        /// <param name="first">The first version.</param>
        /// <param name="second">The second version.</param>
        /// <returns>True, if first is not equal to the second; false, otherwise.</returns>
        public static bool operator !=(LabVIEWVersion first, LabVIEWVersion second)
        {
            return !(first == second);
        }

        /// <summary>
        /// the major LabVIEW version number.
        /// </summary>
        public uint Major { get; }

        /// <summary>
        /// The minor LabVIEW version number.
        /// </summary>
        public uint Minor { get; }

        /// <summary>
        /// The LabVIEW bug fix version number.
        /// </summary>
        public uint BugFix { get; }

        /// <summary>
        /// The release stage of the LabVIEW version.
        /// </summary>
        public ReleaseStage Stage { get; }

        /// <summary>
        /// The build number of the LabVIEW version.
        /// </summary>
        public uint Build { get; }

        /// <summary>
        /// This is a quick comparison operator that can
        /// just compare the two integers instead of
        /// the five.
        /// </summary>
        public uint VersionNumber { get; }

        /// <summary>
        /// Compares this instance to a specified object and 
        /// returns a value indicating whether this instance 
        /// is earlier than, the same as, or later than the 
        /// specified Version object.
        /// </summary>
        /// <param name="obj">An object to compare to the current Version object, or a null reference.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the value argument:
        /// 
        ///   Less than zero   This instance is earlier than value.
        ///   Zero - This instance is the same as value.
        ///   Greater than zero    This instance is later than value, or value is null.
        /// </returns>
        public int CompareTo(object obj)
        {
            LabVIEWVersion version = obj as LabVIEWVersion;
            // A null argument, or one that is not a version, is rejected here.
            if (version == null)
            {
                throw new ArgumentException("Other object must be a Version");
            }
            return CompareTo(version);
        }

        /// <summary>
        /// Compares this instance to a specified object and 
        /// returns a value indicating whether this instance 
        /// is earlier than, the same as, or later than the 
        /// specified Version object.
        /// </summary>
        /// <param name="other">The other version to compare against.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the value argument:
        /// 
        ///   Less than zero   This instance is earlier than value.
        ///   Zero - This instance is the same as value.
        ///   Greater than zero    This instance is later than value, or value is null.
        /// </returns>
        public int CompareTo(LabVIEWVersion other)
        {
            // The > and < operators read VersionNumber from both sides, so a null other throws
            // rather than sorting first.
            if (this > other)
            {
                return 1;
            }
            if (this < other)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns a value indicating whether the value of this instance is equal to the value of the specified Version object.
        /// </summary>
        /// <param name="other">The other version to compare against.</param>
        /// <returns>true if the other parameter equals the value of this instance; otherwise, false.</returns>
        public bool Equals(LabVIEWVersion other)
        {
            return this == other;
        }

        /// <summary>
        /// Returns a value indicating whether the value of this instance is equal to the value of the specified Version object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance, or null.</param>
        /// <returns>true if obj equals the value of this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            var version = obj as LabVIEWVersion;
            // Any non-LabVIEWVersion argument, or null, gives false.
            return version != null && Equals(version);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is the packed number, which matches the equality operator. Versions that
            // pack to the same number both compare equal and share a hash.
            return (int)VersionNumber;
        }

        /// <summary>
        /// Converts the value of the current Version object to its equivalent string representation.
        /// </summary>
        /// <returns>A string representation of the major, minor, bugfix, and release stage of the Version.</returns>
        public override string ToString()
        {
            char stageKey;
            switch (Stage)
            {
                case ReleaseStage.Alpha:
                    stageKey = 'a';
                    break;
                case ReleaseStage.Beta:
                    stageKey = 'b';
                    break;
                case ReleaseStage.Development:
                    stageKey = 'd';
                    break;
                case ReleaseStage.Release:
                    stageKey = 'r';
                    break;
                default: 
                    stageKey = '?';
                    break;
            }
                // The build has no zero padding, and the current culture is used for formatting.
                // For example, 14.0.1, Release, build 3 is shown as "14.0.1r3".
                return string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}{3}{4}", Major, Minor, BugFix, stageKey, Build);
        }

        /// <summary>
        /// Mimics the variant attribute VersionAsInt by mimicking how LabVIEW MacVers.h generates the value.
        /// </summary>
        /// <param name="major">Major number.</param>
        /// <param name="minor">Minor number.</param>
        /// <param name="bugFix">Bugfix number.</param>
        /// <param name="stage">Release stage.</param>
        /// <param name="build">The build number.</param>
        /// <returns>A LabVIEW version encoded as an int.</returns>
        [ClassicSource("//labview/components/mgcore/trunk/11.0/source/VersionUtil.h#1", FirstLine = 38, LastLine = 51)]
        private static uint MakeVersionNumber(uint major, uint minor, uint bugFix, ReleaseStage stage, uint build)
        {
            // Each decimal digit is stored in its own 4-bit nibble, ordered from the most
            // significant field to the least. For example, 14.0.1, Release (8), build 3 packs to
            // 0x14018003. CreateFromVersionNumber reverses this only when major is 0–99, minor and
            // bug fix are 0–15, and build is 0–999.
            return  (((major & 0xff) / 10) << 28) | ((major & 0xff) % 10 << 24) | (minor & 0xf) << 20 | (bugFix & 0xf) << 16 | ((uint)stage & 0xf) << 12 | (build & 0xfff) / 100 << 8 | ((build & 0xfff) / 10 % 10 << 4) | ((build & 0xfff) % 10);
        }

        /// <summary>
        /// The available stages for a LabVIEW version.
        /// </summary>
        [ClassicSource("//labview/components/mgcore/trunk/13.0/source/VersionUtil.h#1", FirstLine = 26, LastLine = 29)]
        public enum ReleaseStage : uint
        {
            /// <summary>
            /// Enum value for final release.
            /// </summary>
            Release = 8,

            /// <summary>
            /// Enum value for Beta release.
            /// </summary>
            Beta = 6,

            /// <summary>
            /// Enum value for alpha release.
            /// </summary>
            Alpha = 4,

            /// <summary>
            /// Enum value for development release.
            /// </summary>
            Development = 2,
        }


        /// <summary>
        /// Creates a LabVIEW version from a version number.
        /// </summary>
        /// <param name="number">The packed version number.</param>
        /// <returns>A new version.</returns>
        public static LabVIEWVersion CreateFromVersionNumber(uint number)
        {
            // Each nibble is decoded as one decimal digit. For example, 0x14018003 gives major
            // 1*10+4 = 14, and build 0*100+0*10+3 = 3.
            uint major = ((number >> 28) & 0xf) * 10 + ((number >> 24) & 0xf);
            uint minor = ((number >> 20) & 0xf);
            uint bugfix = ((number >> 16) & 0xf);
            // The stage nibble is cast without validation, so any value from 0 to 15 can appear.
            var stage = (ReleaseStage)((number >> 12) & 0xf);
            uint build = ((number >> 8) & 0xf) * 100 + ((number >> 4) & 0xf) * 10 + (number & 0xf);

            return new LabVIEWVersion(major, minor, bugfix, stage, build);
        }
    }
}
