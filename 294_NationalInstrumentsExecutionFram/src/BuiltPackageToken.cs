using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// A token for a cached UPC package
    /// </summary>
    [Serializable]
    public struct BuiltPackageToken : IEquatable<BuiltPackageToken>
    {
        private readonly int _uniqueValue;

        /// <summary>
        /// Creates a new <see cref="BuiltPackageToken"/>
        /// </summary>
        /// <param name="id">The id of the package.</param>
        public BuiltPackageToken(int id)
        {
            _uniqueValue = id;
        }

        /// <summary>
        /// Gets whether this instance has been initialized.
        /// </summary>
        public bool IsInitialized()
        {
            // default(BuiltPackageToken) holds 0, so an id of 0 reads as uninitialized. Real
            // packages need non-zero ids.
            return _uniqueValue != 0;
        }

        /// <inheritdoc />
        public bool Equals(BuiltPackageToken other)
        {
            return other._uniqueValue == _uniqueValue;
        }

        /// <inheritdoc />
        /// <seealso cref="Equals(BuiltPackageToken)"/>.
        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            // This is an exact type check, so a boxed value of any other type is never equal, even
            // one holding the same number.
            if (obj.GetType() != typeof(BuiltPackageToken))
            {
                return false;
            }

            return Equals((BuiltPackageToken)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The id itself is the hash, so equal tokens always hash equal. Distinct ids never
            // collide.
            return _uniqueValue;
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <seealso cref="Equals(BuiltPackageToken)"/>.
        public static bool operator ==(BuiltPackageToken left, BuiltPackageToken right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <seealso cref="Equals(BuiltPackageToken)"/>.
        public static bool operator !=(BuiltPackageToken left, BuiltPackageToken right)
        {
            return !left.Equals(right);
        }
    }
}
