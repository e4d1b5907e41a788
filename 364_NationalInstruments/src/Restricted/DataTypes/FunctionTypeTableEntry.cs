using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class FunctionTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// The shared empty list is returned whenever no parameters were set, so callers never see
        /// null. It is one static instance for every entry, so it must never be changed through a
        /// cast to List.
        /// </summary>
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyParameters = new List<NationalInstruments.DataTypes.ValriTor>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyGenericParameters = new List<NationalInstruments.DataTypes.ValriTor>();
        /// <summary>
        /// Left null until a setter runs. The getter swaps in the shared empty list, so an empty
        /// table and an unset one look the same.
        /// </summary>
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _parameters;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _genericParameters;

        public FunctionTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.Function;
            }
        }

        /// <summary>
        /// Double dispatch: the visitor gets the wrapped type, not this entry, and this entry picks
        /// the Function overload.
        /// </summary>
        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitFunction(type);
        }

        public sealed override string UserDefinedName
        {
            get; set;
        }

        /// <summary>
        /// The names the function's parameters are shown to users by, by parameter name (null when none is given). They
        /// are deliberately left out of the equality check and the hash code: two functions differing only by them are
        /// the same type, and the type table keeps the first one it gets.
        /// </summary>
        public IReadOnlyDictionary<string, string> ParameterUserVisibleNames
        {
            get; set;
        }

        public sealed override NationalInstruments.DataTypes.ValriTor ReturnType
        {
            get; set;
        }

        public sealed override bool IsStatic
        {
            get; set;
        }

        public sealed override bool IsConstructor
        {
            get; set;
        }

        public sealed override bool InlineIntoCaller
        {
            get; set;
        }

        public sealed override NationalInstruments.DataTypes.ValriTor DeclaringType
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
                // A null assignment through the setter also falls back to the empty list here.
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
            // Entries of another kind are never equal, even when their shared flags match. The
            // type check comes first so the property reads below only run on a function entry.
            if (other is FunctionTypeTableEntry)
            {
                if (IsStatic.Equals(other.IsStatic))
                {
                    if (IsConstructor.Equals(other.IsConstructor))
                    {
                        if (InlineIntoCaller.Equals(other.InlineIntoCaller))
                        {
                            if (IsOpenGenericType.Equals(other.IsOpenGenericType))
                            {
                                // UserDefinedName must be non-null on this side, or Equals throws;
                                // a null on the other side just yields false.
                                return UserDefinedName.Equals(other.UserDefinedName);
                            }
                        }
                    }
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
            // Each differing property adds one line ending in "\n". Equal entries give an empty
            // string, not null. The checks follow the same order as CheckNonTypePropertiesEqual.
            if (!IsStatic.Equals(other.IsStatic)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsStatic different: {0} and {1}\n", IsStatic, other.IsStatic));
            if (!IsConstructor.Equals(other.IsConstructor)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsConstructor different: {0} and {1}\n", IsConstructor, other.IsConstructor));
            if (!InlineIntoCaller.Equals(other.InlineIntoCaller)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "InlineIntoCaller different: {0} and {1}\n", InlineIntoCaller, other.InlineIntoCaller));
            if (!IsOpenGenericType.Equals(other.IsOpenGenericType)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsOpenGenericType different: {0} and {1}\n", IsOpenGenericType, other.IsOpenGenericType));
            // A null UserDefinedName on this entry throws here, as it does in the equality check.
            if (!UserDefinedName.Equals(other.UserDefinedName)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            return difference.ToString();
        }

        /// <summary>
        /// Computes a hash code that is the same for equal TypeTableEntries unless the hash code values in the table are changed. The hash code
        /// computation may not use any type references and will be invalidated by ComputeHashCodes operations.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // Folds the same five values that the equality check compares, seeded with the base
            // hash. Equal entries then hash alike. The fold order is part of the stable value, so
            // reordering it changes every stored hash. Parameters, ReturnType and the other type
            // references stay out by design.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                IsStatic.GetHashCode()),
                IsConstructor.GetHashCode()),
                InlineIntoCaller.GetHashCode()),
                IsOpenGenericType.GetHashCode()),
                UserDefinedName.GetHashCode());
        }
    }
}
