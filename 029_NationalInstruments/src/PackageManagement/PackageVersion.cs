using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// The version of a package as the package manager writes it in a control file:
    /// [epoch:]upstream[-revision], compared the way the Debian package tools compare versions
    /// (digit runs as numbers, '~' before anything, letters before other characters).
    /// </summary>
    public sealed class PackageVersion : IComparable<PackageVersion>, IComparable, IEquatable<PackageVersion>
    {
        private static readonly Regex _versionRegex = new Regex(
            @"^(?:(?<epoch>[0-9]+):)?(?<upstream>[0-9][A-Za-z0-9.+~-]*?)(?:-(?<revision>[A-Za-z0-9.+~]+))?$",
            RegexOptions.CultureInvariant);

        private readonly string _text;

        /// <summary>
        /// Creates a version from its text.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="version"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="version"/> is not a valid version.</exception>
        public PackageVersion(string version)
        {
            if (version == null)
            {
                throw new ArgumentNullException(nameof(version));
            }

            var match = _versionRegex.Match(version.Trim());
            if (!match.Success)
            {
                throw new ArgumentOutOfRangeException(nameof(version), version, "Not a valid package version.");
            }

            _text = version.Trim();
            Epoch = match.Groups["epoch"].Success ? int.Parse(match.Groups["epoch"].Value, CultureInfo.InvariantCulture) : 0;
            Upstream = match.Groups["upstream"].Value;
            Revision = match.Groups["revision"].Success ? match.Groups["revision"].Value : string.Empty;
        }

        /// <summary>Gets the epoch (0 when the text has none).</summary>
        public int Epoch { get; }

        /// <summary>Gets the upstream part of the version.</summary>
        public string Upstream { get; }

        /// <summary>
        /// Converts the version to a <see cref="Version"/> (390's package references compare and sort versions as such): the
        /// leading numeric parts of <see cref="Upstream"/> (up to four; a missing minor part is 0); null for null.
        /// </summary>
        /// <param name="version">The package version.</param>
        public static implicit operator Version(PackageVersion version)
        {
            if (version == null)
            {
                return null;
            }
            var parts = new System.Collections.Generic.List<int>();
            foreach (var part in version.Upstream.Split('.'))
            {
                var digits = new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.TakeWhile(part, char.IsDigit)));
                if (digits.Length == 0 || parts.Count == 4 || !int.TryParse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                {
                    break;
                }
                parts.Add(number);
                if (digits.Length != part.Length)
                {
                    break;
                }
            }
            while (parts.Count < 2)
            {
                parts.Add(0);
            }
            return parts.Count == 2 ? new Version(parts[0], parts[1]) : parts.Count == 3 ? new Version(parts[0], parts[1], parts[2]) : new Version(parts[0], parts[1], parts[2], parts[3]);
        }

        /// <summary>
        /// Converts the version to a <see cref="Version"/>, as the implicit conversion does (341's short version strings).
        /// </summary>
        public Version ToVersion() => this;

        /// <summary>Gets the major version: the number before the first dot of <see cref="Upstream"/> (0 when it is none).</summary>
        public int Major => int.TryParse(Upstream.Split('.')[0], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var major) ? major : 0;

        /// <summary>Gets the package revision (empty when the text has none).</summary>
        public string Revision { get; }

        /// <summary>
        /// Returns whether <paramref name="version"/> is a valid version text.
        /// </summary>
        public static bool IsValid(string version)
        {
            return !string.IsNullOrWhiteSpace(version) && _versionRegex.IsMatch(version.Trim());
        }

        /// <inheritdoc/>
        public int CompareTo(PackageVersion other)
        {
            if (other is null)
            {
                return 1;
            }

            int result = Epoch.CompareTo(other.Epoch);
            if (result == 0)
            {
                result = CompareParts(Upstream, other.Upstream);
            }

            if (result == 0)
            {
                result = CompareParts(Revision, other.Revision);
            }

            return result;
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as PackageVersion);
        }

        /// <inheritdoc/>
        public bool Equals(PackageVersion other)
        {
            return !(other is null) && CompareTo(other) == 0;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as PackageVersion);
        }

        /// <summary>
        /// Equal versions may be written differently ("1.0" and "1.00"), so only the epoch and the
        /// leading number are hashed.
        /// </summary>
        public override int GetHashCode()
        {
            int index = 0;
            long major = ReadNumber(Upstream, ref index);
            return (Epoch * 397) ^ major.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return _text;
        }

        public static bool operator ==(PackageVersion left, PackageVersion right)
        {
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator !=(PackageVersion left, PackageVersion right)
        {
            return !(left == right);
        }

        public static bool operator <(PackageVersion left, PackageVersion right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(PackageVersion left, PackageVersion right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator <=(PackageVersion left, PackageVersion right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(PackageVersion left, PackageVersion right)
        {
            return Compare(left, right) >= 0;
        }

        private static int Compare(PackageVersion left, PackageVersion right)
        {
            if (left is null)
            {
                return right is null ? 0 : -1;
            }

            return left.CompareTo(right);
        }

        /// <summary>
        /// Alternates between a run of non-digits, compared character by character, and a run of
        /// digits, compared as a number, until both texts are used up.
        /// </summary>
        private static int CompareParts(string left, string right)
        {
            int i = 0, j = 0;
            while (i < left.Length || j < right.Length)
            {
                while ((i < left.Length && !char.IsDigit(left[i])) || (j < right.Length && !char.IsDigit(right[j])))
                {
                    int leftOrder = i < left.Length && !char.IsDigit(left[i]) ? Order(left[i]) : 0;
                    int rightOrder = j < right.Length && !char.IsDigit(right[j]) ? Order(right[j]) : 0;
                    if (leftOrder != rightOrder)
                    {
                        return leftOrder - rightOrder;
                    }

                    if (i < left.Length && !char.IsDigit(left[i]))
                    {
                        i++;
                    }

                    if (j < right.Length && !char.IsDigit(right[j]))
                    {
                        j++;
                    }
                }

                int result = ReadNumber(left, ref i).CompareTo(ReadNumber(right, ref j));
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }

        private static int Order(char c)
        {
            if (c == '~')
            {
                return -1;
            }

            return char.IsLetter(c) ? c : c + 256;
        }

        private static long ReadNumber(string text, ref int index)
        {
            long value = 0;
            while (index < text.Length && char.IsDigit(text[index]))
            {
                value = (value * 10) + (text[index] - '0');
                index++;
            }

            return value;
        }
    }
}
