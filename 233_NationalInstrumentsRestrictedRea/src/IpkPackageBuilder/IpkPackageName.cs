using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents the definition for a package name of an IPK control file.
    /// </summary>
    [DebuggerDisplay("{_ipkPackageName}")]
    public struct IpkPackageName : IEquatable<IpkPackageName>
    {
        private string _ipkPackageName;
        /// <summary>
        /// The first character must be a lowercase letter or digit, followed by two or more of
        /// lowercase letters, digits, ".", "+" or "-", so names have at least three characters.
        /// "libc6" and "a.b" pass; "ab", "-abc" and "Abc" fail.
        /// </summary>
        private static readonly Regex _packageValidationRegex = new Regex(LocalizationHelpers.NotLocalized("^[a-z0-9][a-z0-9.+-]{2,}$"));

        /// <summary>
        /// Initializes a new instance of the <see cref="IpkPackageName"/> struct.
        /// </summary>
        /// <param name="ipkPackageName">The name of the package.</param>
        public IpkPackageName(string ipkPackageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(ipkPackageName, nameof(ipkPackageName));

            // Validation happens only in this constructor, so default(IpkPackageName) bypasses it
            // and holds a null name.
            if (!_packageValidationRegex.IsMatch(ipkPackageName))
            {
                // nameof yields "Package", so the message reads Invalid value for "Package" field,
                // followed by the rejected name.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, 
                    LocalizationHelpers.NotLocalized("Invalid value for \"{0}\" field: \"{1}\""), 
                    nameof(IpkPackageControlFileFieldNames.Package), ipkPackageName));
            }
            _ipkPackageName = ipkPackageName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj is IpkPackageName ipkPackageName)
            {
                return this == ipkPackageName;
            }
            // A string is compared directly with the stored name, so a string that fails
            // validation is simply not equal.
            if (obj is string packageName)
            {
                return _ipkPackageName == packageName;
            }
            return false;
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the same hash as the raw string, which keeps it consistent with Equals
            // treating an equal string as equal.
            return _ipkPackageName?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns> The string representation of this instance.</returns>
        public override string ToString()
        {
            return _ipkPackageName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public bool Equals(IpkPackageName other)
        {
            // Ordinal comparison; validation allows only lowercase, so valid names cannot differ
            // by case alone.
            return _ipkPackageName == other._ipkPackageName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(IpkPackageName first, IpkPackageName second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are not equal.</returns>
        public static bool operator !=(IpkPackageName first, IpkPackageName second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Implicit conversion from <see cref="IpkPackageName"/> to <see cref="string"/>.
        /// </summary>
        /// <param name="name">The name of the package.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IpkPackageName"/> instance.</returns>
        public static implicit operator string(IpkPackageName name) => name.ToString();

        /// <summary>
        /// Implicit conversion from <see cref="string"/> to <see cref="IpkPackageName"/>.
        /// </summary>
        /// <param name="name">The name of the package.</param>
        /// <returns>A new instance of the <see cref="IpkPackageName"/> struct.</returns>
        public static implicit operator IpkPackageName(string name) => new IpkPackageName(name);
    }
}
