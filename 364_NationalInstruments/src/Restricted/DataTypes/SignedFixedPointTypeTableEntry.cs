using System;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class SignedFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Holds only Left and Right as 16-bit values, with no type references.
        /// </summary>
        public SignedFixedPointTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.SignedFixedPoint;
            }
        }

        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitSignedFixedPoint(type);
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
            // Right is checked before Left, and both must match exactly.
            if (other is SignedFixedPointTypeTableEntry)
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
            // Differences are listed Right first, matching the equality order. The result is empty
            // if both match.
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
            // Right then Left are folded into the base hash. Swapping them changes the stable
            // value.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                Right.GetHashCode()),
                Left.GetHashCode());
        }
    }
}
