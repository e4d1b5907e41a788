using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents the definition for a user-defined field of an IPK control file.
    /// </summary>
    public struct IpkUserDefinedField : IEquatable<IpkUserDefinedField>
    {
        private readonly IpkUserDefinedFieldName _name;
        private readonly string _value;

        /// <summary>
        /// Gets the name of the user-defined field.
        /// </summary>
        public IpkUserDefinedFieldName Name => _name;

        /// <summary>
        /// Gets the value of the user-defined field.
        /// </summary>
        public string Value => _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="IpkUserDefinedField"/> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public IpkUserDefinedField(IpkUserDefinedFieldName name, string value)
        {
            // The value uses the not-null verifier, not the not-null-or-empty one that the name
            // gets.
            Verifier.VerifyArgumentIsNotNull(value, nameof(value));

            _name = name;
            _value = value;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            // An unboxed field name or a string compares unequal here; only a boxed
            // IpkUserDefinedField can match.
            return obj is IpkUserDefinedField && Equals((IpkUserDefinedField)obj);
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same two parts that Equals compares, so equal fields always hash alike.
            return _name.GetHashCode() ^ _value.GetHashCode();
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public bool Equals(IpkUserDefinedField other)
        {
            // Both parts compare ordinally and case-sensitively, so "XB-Foo" with value "1"
            // differs from "XB-foo" with value "1".
            return _name == other._name && _value == other._value;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(IpkUserDefinedField first, IpkUserDefinedField second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are not equal.</returns>
        public static bool operator !=(IpkUserDefinedField first, IpkUserDefinedField second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Gets the first occurence of user defined field value based on the user defined field name.
        /// </summary>
        /// <param name="package"> The source control file description. </param>
        /// <param name="userDefinedFieldName"> The name of the required user defined field. </param>
        /// <returns> The value of the user defined field. </returns>
        public static string GetUserDefinedFieldValue(IIpkPackageControlFileDescription package, string userDefinedFieldName)
        {
            // The string cast validates the name first, so a malformed name throws
            // ArgumentException. First then throws InvalidOperationException when no field has
            // this name; when several fields have it, the first match is returned.
            return package.UserDefinedFields.First(field => field.Name == (IpkUserDefinedFieldName)userDefinedFieldName).Value;
        }

        /// <summary>
        /// Updates or creates a new user defined field if update fails.
        /// </summary>
        /// <param name="package"> The source package for which to update the value. </param>
        /// <param name="updatedField"> The updated or new user defined field. </param>
        public static void UpdateOrCreateUserDefinedField(PackageControlFileDescription package, IpkUserDefinedField updatedField)
        {
            package.SetUserDefinedField(updatedField);
        }
    }

    /// <summary>
    /// Represents the name of a user-defined field of an IPK control file.
    /// </summary>
    public struct IpkUserDefinedFieldName : IEquatable<IpkUserDefinedFieldName>
    {
        /// <summary>
        /// A name must be "X", one of the listed letter groups with letters in B, C, S order, a
        /// hyphen, and at least one more character of any kind, whitespace included. "XB-Foo" and
        /// "XBCS-Foo" match; "X-Foo", "XSB-Foo" and "XB-" do not.
        /// </summary>
        private static readonly Regex _userDefinedFieldRegex = new Regex("^X(BCS|BS|BC|CS|B|S|C)-[\\s\\S]+$");

        private string _userDefinedName;

        /// <summary>
        /// Initializes a new instance of the <see cref="IpkUserDefinedFieldName"/> struct by using the name of the user-defined field.
        /// </summary>
        /// <param name="userDefinedName"> The name of the user defined field. </param>
        public IpkUserDefinedFieldName(string userDefinedName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(userDefinedName, nameof(userDefinedName));

            // Validation happens only in this constructor, so default(IpkUserDefinedFieldName)
            // bypasses it and holds a null name.
            if (!_userDefinedFieldRegex.IsMatch(userDefinedName))
            {
                throw new ArgumentException($"Invalid user-defined field name \"{userDefinedName}\"");
            }

            _userDefinedName = userDefinedName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            // && binds tighter than ||, so this reads as (string and equal) or (name and equal). A
            // string is compared directly with the stored name, so an invalid field name is simply
            // not equal.
            return obj is string && _userDefinedName == (string)obj || obj is IpkUserDefinedFieldName && this == (IpkUserDefinedFieldName)obj;
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the same hash as the raw string, which keeps it consistent with Equals
            // treating an equal string as equal.
            return _userDefinedName?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns> The string representation of this instance </returns>
        public override string ToString()
        {
            return _userDefinedName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public bool Equals(IpkUserDefinedFieldName other)
        {
            // Ordinal, case-sensitive comparison of the stored names.
            return _userDefinedName == other._userDefinedName;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(IpkUserDefinedFieldName first, IpkUserDefinedFieldName second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are not equal.</returns>
        public static bool operator !=(IpkUserDefinedFieldName first, IpkUserDefinedFieldName second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Implicit conversion from <see cref="IpkUserDefinedFieldName"/> to <see cref="string"/>.
        /// </summary>
        /// <param name="name">The name of the user-defined field.</param>
        /// <returns>The <see cref="string"/> representation of the <see cref="IpkUserDefinedFieldName"/> instance.</returns>
        public static implicit operator string(IpkUserDefinedFieldName name) => name.ToString();

        /// <summary>
        /// Implicit conversion from <see cref="string"/> to <see cref="IpkUserDefinedFieldName"/>.
        /// </summary>
        /// <param name="name">The name of the user-defined field.</param>
        /// <returns>A new instance of the <see cref="IpkUserDefinedFieldName"/> struct.</returns>
        public static implicit operator IpkUserDefinedFieldName(string name) => new IpkUserDefinedFieldName(name);
    }
}
