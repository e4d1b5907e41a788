using System;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class EnumerationMemberTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Holds no type references; both compared properties are plain values.
        /// </summary>
        public EnumerationMemberTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.EnumerationMember;
            }
        }

        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitEnumerationMember(type);
        }

        public sealed override string UserDefinedName
        {
            get; set;
        }

        /// <summary>
        /// An unsigned 32-bit value, so negative member values cannot be stored.
        /// </summary>
        public sealed override uint Value
        {
            get; set;
        }

        /// <summary>
        /// Checks if the other TypeTableEntry is equal to this one, excluding the type reference properties.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Value is compared before the name, so equal values with different names still report
            // unequal.
            if (other is EnumerationMemberTypeTableEntry)
            {
                if (Value.Equals(other.Value))
                {
                    // A null name on this entry throws instead of returning false.
                    return UserDefinedName.Equals(other.UserDefinedName);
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
            if (!Value.Equals(other.Value)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Value different: {0} and {1}\n", Value, other.Value));
            if (!UserDefinedName.Equals(other.UserDefinedName)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            return difference.ToString();
        }

        /// <summary>
        /// Computes a hash code that is the same for equal TypeTableEntries unless the hash code values in the table are changed. The hash code
        /// computation may not use any type references and will be invalidated by ComputeHashCodes operations.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // Value and name go into the hash in the same order the equality check tests them.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                Value.GetHashCode()),
                UserDefinedName.GetHashCode());
        }
    }
}
