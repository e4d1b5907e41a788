using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Wrapper class for a thrall map attribute value
    /// </summary>
    internal sealed class ThrallMapAttributeValue : IEquatable<ThrallMapAttributeValue>, IMethodAttributeComparable, IEquatable<IMethodAttributeComparable>
    {
        public ThrallMapAttributeValue(ThrallMap thrallMap)
        {
            ThrallMap = thrallMap;
        }

        public ThrallMap ThrallMap { get; private set; }

        #region IMethodAttributeComparable

        /// <summary>
        /// IEquatable implementation.
        /// </summary>
        /// <param name="other">The other thrall map attribute value to check for equality.</param>
        /// <returns>True, if the thrall maps attribute value are equivalent; False otherwise.</returns>
        bool IEquatable<IMethodAttributeComparable>.Equals(IMethodAttributeComparable other)
        {
            var otherThrallMap = other as ThrallMapAttributeValue;
            // Any implementation other than this class compares unequal.
            return otherThrallMap != null ? Equals(otherThrallMap) : false;
        }

        #endregion

        /// <summary>
        /// IEquatable implementation.
        /// </summary>
        /// <param name="other">The other thrall map attribute value to check for equality.</param>
        /// <returns>True, if the thrall maps attribute value are equivalent; False otherwise.</returns>
        public bool Equals(ThrallMapAttributeValue other)
        {
            if (other == null)
            {
                return false;
            }

            return ThrallMapHelper.AreThrallMapsEqual(ThrallMap, other.ThrallMap);
        }

        /// <summary>
        /// Compare references.
        /// </summary>
        /// <param name="obj">The other object to check for equality.</param>
        /// <returns>True, if the thrall maps attribute values are equivalent; False otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // An exact type match is required; derived types are never equal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ThrallMapAttributeValue)obj);
        }

        /// <summary>
        /// GetHashCode for this object.
        /// </summary>
        /// <returns>The hashcode for this object.</returns>
        public override int GetHashCode()
        {
            int hashCode = 19;
            foreach (string key in ThrallMap.Keys)
            {
                // Only the keys are hashed, and XOR ignores order, so maps that are equal by
                // AreThrallMapsEqual also hash the same.
                hashCode ^= key.GetHashCode();
            }

            return hashCode;
        }
    }
}
