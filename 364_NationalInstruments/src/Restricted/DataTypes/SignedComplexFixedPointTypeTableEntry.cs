using System;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class SignedComplexFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Same layout as the signed fixed-point entry, but a distinct kind.
        /// </summary>
        public SignedComplexFixedPointTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.SignedComplexFixedPoint;
            }
        }

        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitSignedComplexFixedPoint(type);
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
            // A SignedFixedPoint entry with the same Left and Right is still unequal, because the
            // kind check fails first.
            if (other is SignedComplexFixedPointTypeTableEntry)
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
            // Right is reported before Left, one newline-terminated line each.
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
            // Uses the same fold as SignedFixedPoint. Equal Left and Right give equal hashes
            // across the two kinds, and only the equality check separates them.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                Right.GetHashCode()),
                Left.GetHashCode());
        }
    }
}
