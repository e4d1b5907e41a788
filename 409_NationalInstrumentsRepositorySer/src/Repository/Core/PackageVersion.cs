using System;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// Contains a software package's version.
    /// </summary>
    public class PackageVersion : IComparable, IComparable<PackageVersion>, IEquatable<PackageVersion>
    {
        /// <summary>
        /// Major component of the version.
        /// </summary>
        public int Major { get; }

        /// <summary>
        /// Minor component of the version.
        /// </summary>
        public int Minor { get; }

        /// <summary>
        /// Patch component of the version.
        /// </summary>
        public int Patch { get; }

        /// <summary>
        /// Build component of the version.
        /// </summary>
        public int Build { get; }

        /// <summary>
        /// Tag component of the version.
        /// </summary>
        public string Tag { get; }

        /// <summary>
        /// Metadata component of the version.
        /// </summary>
        public string Metadata { get; }

        /// <summary>
        /// Creates a new PackageVersion.
        /// </summary>
        /// <param name="major">Major component.</param>
        /// <param name="minor">Minor component.</param>
        /// <param name="patch">Patch component.</param>
        /// <param name="build">Build component.</param>
        /// <param name="tag">Tag component.</param>
        /// <param name="metadata">Metadata component.</param>
        public PackageVersion(int major, int minor, int patch, int build, string tag, string metadata)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
            Build = build;
            Tag = tag;
            Metadata = metadata;
        }

        /// <summary>
        /// Parses a PackageVersion from a string.
        /// </summary>
        /// <param name="input">String version of a PackageVersion.</param>
        /// <param name="version">Output: Version, if the string can be parsed; otherwise, null.</param>
        /// <returns>True if the string can be parsed; otherwise, false.</returns>
        public static bool TryParse(string input, out PackageVersion version)
        {
            // version stays null on every false return.
            version = null;
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            // For example, "1.2.3-beta+abc" gives version "1.2.3", tag "beta" and metadata "abc".
            // "1.2.3+abc" gives version "1.2.3", a null tag and metadata "abc".
            SplitVersionTagMetadata(input, out string v, out string tag, out string metadata);
            if (!SplitVersion(v, out int major, out int minor, out int patch, out int build))
            {
                return false;
            }

            version = new PackageVersion(major, minor, patch, build, tag, metadata);
            return true;
        }

        private static void SplitVersionTagMetadata(string input, out string version, out string tag, out string metadata)
        {
            tag = null;
            // Only the text between the first and second '-' becomes the tag. A '+' before the
            // first '-' stays in the version text, which then fails to parse.
            string[] strings = input.Split('-');
            version = strings[0];

            if (strings.Length > 1)
            {
                SplitMetadata(strings[1], out tag, out metadata);
            }
            else
            {
                // With no '-', metadata is split off the version text itself and the tag stays
                // null.
                SplitMetadata(strings[0], out version, out metadata);
            }
        }

        private static void SplitMetadata(string input, out string start, out string metadata)
        {
            string[] strings = input.Split('+');
            start = strings[0];
            metadata = null;

            if (strings.Length > 1)
            {
                metadata = strings[1];
            }
        }

        private static bool SplitVersion(string input, out int major, out int minor, out int patch, out int build)
        {
            minor = 0;
            patch = 0;
            build = 0;

            string[] strings = input.Split('.');
            if (!int.TryParse(strings[0], out major))
            {
                return false;
            }

            if (strings.Length > 1)
            {
                if (!int.TryParse(strings[1], out minor))
                {
                    return false;
                }
            }

            if (strings.Length > 2)
            {
                if (!int.TryParse(strings[2], out patch))
                {
                    return false;
                }
            }

            if (strings.Length > 3)
            {
                if (!int.TryParse(strings[3], out build))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets whether or not the specified object is equal to this object.
        /// </summary>
        /// <param name="obj">object to compare.</param>
        /// <returns>whether or not the object is a PackageVersion and is equal to this object.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as PackageVersion);
        }

        /// <summary>
        /// Gets whether or not the specified object is equal to this object.
        /// </summary>
        /// <param name="other">object to compare.</param>
        /// <returns>whether or not the object is equal to this object.</returns>
        public bool Equals(PackageVersion other)
        {
            return other != null &&
                Major == other.Major &&
                Minor == other.Minor &&
                Patch == other.Patch &&
                Build == other.Build &&
                Tag == other.Tag &&
                Metadata == other.Metadata;
        }

        /// <summary>
        /// Gets the hashcode of this object.
        /// </summary>
        /// <returns>hashcode</returns>
        public override int GetHashCode()
        {
            // Hashes exactly the fields that Equals compares, so equal versions get equal hashes.
            return HashCode.Combine(Major, Minor, Patch, Build, Tag, Metadata);
        }

        /// <summary>
        /// Compares this version and the specified version, returning an int indicating whether or not this version is less than, equal to, or greater than.
        /// </summary>
        /// <param name="obj">object to compare.</param>
        /// <returns>
        /// 1 - this version is greater than the specified version.
        /// 0 - this version is equal to the specified version.
        /// -1 - this version is less than the specified version.
        /// </returns>
        public int CompareTo(object obj)
        {
            // An argument that is not a PackageVersion becomes null, so it compares as smaller
            // instead of throwing.
            return CompareTo(obj as PackageVersion);
        }

        /// <summary>
        /// Compares this version and the specified version, returning an int indicating whether or not this version is less than, equal to, or greater than.
        /// </summary>
        /// <param name="other">object to compare.</param>
        /// <returns>
        /// 1 - this version is greater than the specified version.
        /// 0 - this version is equal to the specified version.
        /// -1 - this version is less than the specified version.
        /// </returns>
        public int CompareTo(PackageVersion other)
        {
            // Any version sorts after null.
            if (other == null)
            {
                return 1;
            }
            if (Major > other.Major)
            {
                return 1;
            }
            if (Major < other.Major)
            {
                return -1;
            }
            if (Minor > other.Minor)
            {
                return 1;
            }
            if (Minor < other.Minor)
            {
                return -1;
            }
            if (Patch > other.Patch)
            {
                return 1;
            }
            if (Patch < other.Patch)
            {
                return -1;
            }
            if (Build > other.Build)
            {
                return 1;
            }
            if (Build < other.Build)
            {
                return -1;
            }

            // string.Compare orders null before any string and compares culture-sensitively, so
            // 1.0 sorts before 1.0-beta, and tag "rc10" sorts before "rc9".
            int tagComparison = string.Compare(Tag, other.Tag);
            if (tagComparison != 0)
            {
                return tagComparison;
            }
            // Metadata breaks remaining ties, so 1.0+a sorts before 1.0+b.
            int metadataComparison = string.Compare(Metadata, other.Metadata);
            if (metadataComparison != 0)
            {
                return metadataComparison;
            }

            return 0;
        }

        /// <summary>
        /// == operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if operands are equal; false otherwise.</returns>
        public static bool operator ==(PackageVersion v1, PackageVersion v2)
        {
            // Two nulls are equal. A null right operand is handled by Equals.
            if (v1 is null)
            {
                return v2 is null;
            }

            return v1.Equals(v2);
        }

        /// <summary>
        /// != operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if operands are unequal; false otherwise.</returns>
        public static bool operator !=(PackageVersion v1, PackageVersion v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// bool operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if left operand is less than right operand; false otherwise.</returns>
        public static bool operator <(PackageVersion v1, PackageVersion v2)
        {
            // Only a null left operand throws. A null right operand compares as smaller, so v <
            // null is false.
            if (v1 is null)
            {
                throw new ArgumentNullException(nameof(v1));
            }

            return v1.CompareTo(v2) < 0;
        }

        /// <summary>
        /// bool operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if left operand is less than or equal to right operand; false otherwise.</returns>
        public static bool operator <=(PackageVersion v1, PackageVersion v2)
        {
            if (v1 is null)
            {
                throw new ArgumentNullException(nameof(v1));
            }

            return v1.CompareTo(v2) <= 0;
        }

        /// <summary>
        /// bool operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if left operand is greater than right operand; false otherwise.</returns>
        public static bool operator >(PackageVersion v1, PackageVersion v2)
        {
            // The operands are swapped, so a null right operand throws here with the parameter
            // named v1, while null > v is false.
            return v2 < v1;
        }

        /// <summary>
        /// bool operator.
        /// </summary>
        /// <param name="v1">left side of operator.</param>
        /// <param name="v2">right side of operator.</param>
        /// <returns>true if left operand is grater than or equal to right operand; false otherwise.</returns>
        public static bool operator >=(PackageVersion v1, PackageVersion v2)
        {
            // As with >, v >= null throws, while null >= v is false.
            return v2 <= v1;
        }
    }
}
