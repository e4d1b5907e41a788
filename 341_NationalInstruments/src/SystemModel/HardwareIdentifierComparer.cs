using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// An abstract base class for classes that implement <see cref="IEqualityComparer{T}"/> for hardware identifiers.
    /// </summary>
    /// <remarks> This class also implements <see cref="IEqualityComparer"/> non-generic form of equality comparer interface for compatibility. </remarks>
    [StableApi]
    public abstract class HardwareIdentifierComparer : IEqualityComparer, IEqualityComparer<HardwareIdentifier>
    {
        /// <summary>
        /// A singleton comparer class for HardwareIdentifiers that use the numeric identifiers to compare for equality.
        /// </summary>
        public static readonly HardwareIdentifierComparer ByNumeric = new HardwareIdentifierNumericComparer();

        /// <summary>
        /// A singleton comparer class for HardwareIdentifiers that use the name identifiers to compare for equality.
        /// </summary>
        public static readonly HardwareIdentifierComparer ByName = new HardwareIdentifierNameComparer();

        /// <summary>
        /// Ignores the names entirely. Two identifiers that have only names both carry numeric (0,
        /// 0, 0), so they are equal under this comparer.
        /// </summary>
        private sealed class HardwareIdentifierNumericComparer : HardwareIdentifierComparer
        {
            public override bool Equals(HardwareIdentifier x, HardwareIdentifier y)
            {
                if (x is null)
                {
                    return y is null;
                }
                else if (y is null)
                {
                    return false;
                }
                return x.NumericIdentifier == y.NumericIdentifier;
            }

            /// <summary>
            /// A null identifier hashes to 0, which agrees with Equals treating two nulls as equal.
            /// </summary>
            public override int GetHashCode(HardwareIdentifier obj) => (obj is null) ? 0 : obj.NumericIdentifier.GetHashCode();
        }

        /// <summary>
        /// Ignores the numbers. Names compare case-insensitively, and the hash uses the same
        /// case-insensitive comparer, so equal names hash equally.
        /// </summary>
        private sealed class HardwareIdentifierNameComparer : HardwareIdentifierComparer
        {
            public override bool Equals(HardwareIdentifier x, HardwareIdentifier y)
            {
                if (x is null)
                {
                    return y is null;
                }
                else if (y is null)
                {
                    return false;
                }
                return x.NameIdentifier == y.NameIdentifier;
            }

            public override int GetHashCode(HardwareIdentifier obj) => (obj is null) ? 0 : obj.NameIdentifier.GetHashCode();
        }

        #region IEqualityComparer

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type <see cref="HardwareIdentifier"/> to compare.</param>
        /// <param name="y">The second object of type <see cref="HardwareIdentifier"/> to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(object x, object y)
        {
            // Arguments of any other type count as null here, so comparing a string with a
            // HardwareIdentifier is false, not an exception.
            var idX = x as HardwareIdentifier;
            var idY = y as HardwareIdentifier;

            if (idX != null && idY != null)
            {
                return Equals(idX, idY);
            }
            else
            {
                // Reached when either value is not a HardwareIdentifier. Only two real nulls are
                // equal; two non-identifier objects, even equal ones, are not.
                return x is null && y is null;
            }
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="HardwareIdentifier"/> object for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(object obj)
        {
            // A non-identifier object hashes the same as null, which gives 0 in both shipped
            // comparers.
            return GetHashCode(obj as HardwareIdentifier);
        }

        #endregion IEqualityComparer

        #region IEqualityComparer<HardwareIdentifier>

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        public abstract bool Equals(HardwareIdentifier x, HardwareIdentifier y);

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="HardwareIdentifier"/> object for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        public abstract int GetHashCode(HardwareIdentifier obj);

        #endregion IEqualityComparer<HardwareIdentifier>
    }
}
