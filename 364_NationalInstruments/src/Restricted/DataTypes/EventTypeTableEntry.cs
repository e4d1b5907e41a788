using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class EventTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// The shared empty lists stand in for unset collections, so readers never get null.
        /// </summary>
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyParameters = new List<NationalInstruments.DataTypes.ValriTor>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyGenericParameters = new List<NationalInstruments.DataTypes.ValriTor>();
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _parameters;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _genericParameters;

        public EventTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.Event;
            }
        }

        /// <summary>
        /// Dispatches to the Event overload and passes the wrapped type, not this entry.
        /// </summary>
        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitEvent(type);
        }

        public sealed override string UserDefinedName
        {
            get; set;
        }

        public sealed override NationalInstruments.DataTypes.ValriTor GenericTypeDefinition
        {
            get; set;
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> Parameters
        {
            get
            {
                if (_parameters != null) return _parameters;
                return _emptyParameters;
            }
            set
            {
                _parameters = value;
            }
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> GenericParameters
        {
            get
            {
                if (_genericParameters != null) return _genericParameters;
                return _emptyGenericParameters;
            }
            set
            {
                _genericParameters = value;
            }
        }

        public sealed override bool IsOpenGenericType
        {
            get; set;
        }

        /// <summary>
        /// Checks if the other TypeTableEntry is equal to this one, excluding the type reference properties.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // A different entry kind always compares unequal.
            if (other is EventTypeTableEntry)
            {
                if (IsOpenGenericType.Equals(other.IsOpenGenericType))
                {
                    // Calls Equals on this entry's name, so that name must not be null. Parameters
                    // and GenericParameters are type references and are left out.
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
            // Each mismatch adds one newline-terminated line. The result is empty when nothing
            // differs.
            if (!IsOpenGenericType.Equals(other.IsOpenGenericType)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsOpenGenericType different: {0} and {1}\n", IsOpenGenericType, other.IsOpenGenericType));
            if (!UserDefinedName.Equals(other.UserDefinedName)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            return difference.ToString();
        }

        /// <summary>
        /// Computes a hash code that is the same for equal TypeTableEntries unless the hash code values in the table are changed. The hash code
        /// computation may not use any type references and will be invalidated by ComputeHashCodes operations.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // Combines the base hash with the same two values that equality compares, in the same
            // order. Changing the order changes the stable hash.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                IsOpenGenericType.GetHashCode()),
                UserDefinedName.GetHashCode());
        }
    }
}
