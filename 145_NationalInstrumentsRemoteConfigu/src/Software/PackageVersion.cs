using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Restricted = NationalInstruments.Restricted.RemoteConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Represents a version. Contains parsing for debian-version.
    /// </summary>
    [Serializable]
    public class PackageVersion : IEquatable<PackageVersion>, IComparable<PackageVersion>
    {
        /// <summary>
        /// Separator for splitting and joining the upstream version in NormalizeUpstreamVersion.
        /// </summary>
        private static readonly string VersionSeparator = ".";

        /// <summary>
        /// Upstream part as System.Version with two to four components; Build and Revision are -1
        /// when absent.
        /// </summary>
        private readonly Version _version;

        public PackageVersion(string version)
        {
            // Both null and empty throw ArgumentNullException.
            if (string.IsNullOrEmpty(version))
            {
                throw new ArgumentNullException(nameof(version));
            }

            var match = VersionExtensions.DebianVersionRegex.Match(version);

            if (!match.Success)
            {
                throw new ArgumentException($"Invalid version: {version}");
            }

            // Epoch stays null when absent. Nullable.Compare sorts null below any value, so "1.0"
            // < "0:1.0".
            if (match.Groups["epoch"].Success)
            {
                Epoch = uint.Parse(match.Groups["epoch"].Value, CultureInfo.InvariantCulture);
            }

            // Fill any missing upstream version segments with '0'. This ensures
            // that version strings that share the same prefix will compare
            // equal by System.Version.
            var normalizedUpstreamVersion = NormalizeUpstreamVersion(match.Groups["version"].Value);

            // Strings the regex accepts can still fail here. "1..2", or "-r1" with no upstream
            // part (normalized to ".0"), throw FormatException. A component above int.MaxValue
            // throws OverflowException.
            _version = Version.Parse(normalizedUpstreamVersion);
            DebianRevision = string.Empty;

            if (match.Groups["revision"].Success)
            {
                DebianRevision = match.Groups["revision"].Value;
            }
        }

        /// <summary>
        /// Creates a new PackageVersion with the given major, minor, and optional patch and revision.
        /// </summary>
        /// <param name="major">The major version.</param>
        /// <param name="minor">The minor version.</param>
        /// <param name="patch">The patch version.</param>
        /// <param name="lower">The lower/revision version.</param>
        public PackageVersion(uint major, uint minor, uint? patch = null, uint? lower = null, string revision = null)
            : this(null, major, minor, patch, lower, revision)
        {
        }

        /// <summary>
        /// Creates a new PackageVersion.
        /// </summary>
        /// <param name="epoch">The epoch segment of the version. This is a legacy value that is being removed from current supported debian-version spec.</param>
        /// <param name="major">The major version.</param>
        /// <param name="minor">The minor version.</param>
        /// <param name="patch">The patch version.</param>
        /// <param name="lower">The lower/revision version.</param>
        /// <param name="revision">A non-standard extra value appended to the end of the version.</param>
        public PackageVersion(uint? epoch, uint major, uint minor, uint? patch, uint? lower, string revision)
        {
            // A major, minor, patch or lower above int.MaxValue turns negative in
            // ConvertToVersion, and the Version constructor then throws
            // ArgumentOutOfRangeException.
            Epoch = epoch;
            _version = ConvertToVersion(major, minor, patch, lower);
            DebianRevision = revision ?? string.Empty;
        }

        public static bool IsValid(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return false;
            }

            return VersionExtensions.DebianVersionRegex.Match(version).Success;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PackageVersion);
        }

        public bool Equals(PackageVersion other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Version equality counts components, so "1.0" and "1.0.0" are not equal.
            return Epoch == other.Epoch &&
                _version == other._version &&
                DebianRevision == other.DebianRevision;
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares.
            int? hash = Epoch?.GetHashCode();
            hash = Core.HashCodeHelper.CombineHashCodes(hash, _version.GetHashCode());
            hash = Core.HashCodeHelper.CombineHashCodes(hash, DebianRevision?.GetHashCode());
            return hash.Value;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if (Epoch != null)
            {
                builder.Append($"{Epoch}:");
            }

            builder.Append($"{_version}");

            if (!string.IsNullOrEmpty(DebianRevision))
            {
                builder.Append($"-{DebianRevision}");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Gets the epoch.
        /// </summary>
        public uint? Epoch { get; }

        /// <summary>
        /// Gets the major.
        /// </summary>
        public uint Major => (uint)_version.Major;

        /// <summary>
        /// Gets the minor.
        /// </summary>
        public uint Minor => (uint)_version.Minor;

        /// <summary>
        /// Gets the patch.
        /// </summary>
        public uint? Patch => ConvertToNullableUInt(_version.Build);

        /// <summary>
        /// Gets the lower.
        /// </summary>
        public uint? Lower => ConvertToNullableUInt(_version.Revision);

        /// <summary>
        /// Gets the revision.
        /// </summary>
        public string DebianRevision { get; }

        /// <summary>
        /// Two nulls are equal; a null on one side only is unequal.
        /// </summary>
        public static bool operator ==(PackageVersion version1, PackageVersion version2)
        {
            if (version1 is null)
            {
                return version2 is null;
            }

            return version1.Equals(version2);
        }

        public static bool operator !=(PackageVersion version1, PackageVersion version2)
        {
            return !(version1 == version2);
        }

        /// <summary>
        /// Relational operators throw ArgumentNullException when the left side is null. A null
        /// right side ranks below any version.
        /// </summary>
        public static bool operator <(PackageVersion version1, PackageVersion version2)
        {
            return Compare(version1, version2) < 0;
        }

        public static bool operator <=(PackageVersion version1, PackageVersion version2)
        {
            return Compare(version1, version2) <= 0;
        }

        public static bool operator >(PackageVersion version1, PackageVersion version2)
        {
            return Compare(version1, version2) > 0;
        }

        public static bool operator >=(PackageVersion version1, PackageVersion version2)
        {
            return Compare(version1, version2) >= 0;
        }

        public int CompareTo(PackageVersion other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            int epochCompare = Nullable.Compare(Epoch, other.Epoch);
            if (epochCompare != 0)
            {
                return epochCompare;
            }

            // A missing component ranks below zero, so "1.0" < "1.0.0".
            int versionCompare = _version.CompareTo(other._version);
            if (versionCompare != 0)
            {
                return versionCompare;
            }

            // Ordinal comparison: "10" sorts before "9", and an empty revision sorts first.
            return string.Compare(DebianRevision, other.DebianRevision, StringComparison.Ordinal);
        }

        private static int Compare(PackageVersion version1, PackageVersion version2)
        {
            if (version1 == null)
            {
                throw new ArgumentNullException(nameof(version1));
            }

            return version1.CompareTo(version2);
        }

        public Version ToVersion()
        {
            return _version;
        }

        private static uint? ConvertToNullableUInt(int versionPart)
        {
            // Maps Version's -1 "absent" marker to null.
            return versionPart < 0 ? (uint?)null : (uint)versionPart;
        }

        private static Version ConvertToVersion(uint major, uint minor, uint? patch, uint? lower)
        {
            return ConvertToVersion((int)major, (int)minor, (int?)patch, (int?)lower);
        }

        private static Version ConvertToVersion(int major, int minor, int? patch, int? lower)
        {
            // A lower value is kept only together with a patch. Without a patch it is dropped.
            if (patch != null && lower != null)
            {
                return new Version(major, minor, patch.Value, lower.Value);
            }
            else if (patch != null)
            {
                return new Version(major, minor, patch.Value);
            }
            else
            {
                return new Version(major, minor);
            }
        }

        private static string NormalizeUpstreamVersion(string version)
        {
            if (!version.Contains(VersionSeparator))
            {
                // A version string such as "19" will be normalized to "19.0".
                return $"{version}{VersionSeparator}0";
            }
            else
            {
                // A version string such as "3.2.0.93421.0" will be normalized
                // to "3.2.0.93421". We only need the first four components as
                // developer versions are stored in the fourth component.
                return string.Join(VersionSeparator, version.Split(VersionSeparator.First()).Take(4));
            }
        }
    }
}
