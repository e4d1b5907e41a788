using System;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class BigFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Holds only the two 16-bit settings Left and Right.
        /// </summary>
        public BigFixedPointTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.BigFixedPoint;
            }
        }

        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitBigFixedPoint(type);
        }

        public sealed override short Left
        {
            get; set;
        }

        public sealed override short Right
        {
            get; set;
        }

        /// <summary>
        /// Checks if the other TypeTableEntry is equal to this one, excluding the type reference properties.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Requires the same concrete kind; Right is compared first, then Left.
            if (other is BigFixedPointTypeTableEntry)
            {
                if (Right.Equals(other.Right))
                {
                    return Left.Equals(other.Left);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a string (that is not tagged for localization) explaining how this TypeTableEntry differs from
        /// the other one, excluding the type reference properties.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder difference = new StringBuilder();
            // Each mismatched field adds a line; the result is empty when the fields match.
            if (!Right.Equals(other.Right)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Right different: {0} and {1}\n", Right, other.Right));
            if (!Left.Equals(other.Left)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Left different: {0} and {1}\n", Left, other.Left));
            return difference.ToString();
        }

        /// <summary>
        /// Computes a hash code that is the same for equal TypeTableEntries unless the hash code values in the table are changed. The hash code
        /// computation may not use any type references and will be invalidated by ComputeHashCodes operations.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // The order Right then Left mirrors the equality check and must stay fixed for the
            // hash to stay stable.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                Right.GetHashCode()),
                Left.GetHashCode());
        }
    }
}
