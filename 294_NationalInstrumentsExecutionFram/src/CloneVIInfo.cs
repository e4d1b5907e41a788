using System;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// A key used to find the cloned executable for a call to the VI
    /// </summary>
    public struct CloneVIInfo : IEquatable<CloneVIInfo>
    {
        /// <summary>
        /// Gets the unique identification for the VI.
        /// </summary>
        public VIReference VIReference { get; }

        /// <summary>
        /// Gets the number of the clone to use.
        /// </summary>
        public int CloneNumber { get; }

        /// <summary>
        /// No normalization happens here. Equality and hashing depend entirely on VIReference's own
        /// == and GetHashCode.
        /// </summary>
        public CloneVIInfo(VIReference viReference, int cloneNumber)
        {
            VIReference = viReference;
            CloneNumber = cloneNumber;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (!(obj is CloneVIInfo))
            {
                return false;
            }

            return Equals((CloneVIInfo)obj);
        }

        /// <inheritdoc/>
        public bool Equals(CloneVIInfo other)
        {
            // Both the VI and the clone number must match, so clone 1 and clone 2 of one VI map to
            // different executables.
            return (VIReference == other.VIReference) && (CloneNumber == other.CloneNumber);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // This combines the same two fields that Equals compares, so equal keys hash equal.
            return HashCodeHelper.CombineHashCodes(VIReference.GetHashCode(), CloneNumber.GetHashCode());
        }

        /// <inheritdoc/>
        public static bool operator ==(CloneVIInfo left, CloneVIInfo right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc/>
        public static bool operator !=(CloneVIInfo left, CloneVIInfo right)
        {
            return !left.Equals(right);
        }
    }
}
