using System;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Restricted.DataTypes
{
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;

    /// <summary>
    /// Type table entry for Typedefs
    /// </summary>
    internal class TypedefTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Bit 0 of Flags marks the typedef as encapsulated; other bits are kept but not read here.
        /// </summary>
        private const int EncapsulatedFlag = 1;

        /// <summary>
        /// Initializes a new instance of the TypedefTypeTableEntry class.
        /// </summary>
        /// <param name="factory">The type factory</param>
        public TypedefTypeTableEntry(ValriTorFactory factory)
        : base(factory)
        {
        }

		/// <summary>
		/// Gets the ValriTorKind for this type
		/// </summary>
		public override ValriTorKind Kind => 
		    UnderlyingType.IsUnset() ? ValriTorKind.Unknown : UnderlyingType.TypeTableEntry.Kind;
		
		/// <summary>
		/// Gets the ValriTorKind for this type modifier
		/// </summary>
		public override ValriTorKind ModifierKind => ValriTorKind.Typedef;

        /// <summary>
        /// Gets the ValriTor that this type modifies
        /// </summary>
        public override ValriTor ModifiedType => UnderlyingType;

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            // Typedefs get their own visit even though Kind reports the wrapped type's kind.
            visitor.VisitTypedef(type);
        }

        /// <summary>
        /// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
        /// </summary>
        /// <param name="other">The type table entry against which to compare.</param>
        /// <returns>If the non-type properties are equal</returns>
        /// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Comparison uses only the typedef's name and flags, never the wrapped type.
            // TypedefName must be non-null here, since Equals is called on it directly.
            if (other is TypedefTypeTableEntry && TypedefName.Equals(other.TypedefName))
            {
                // Flags are compared as a whole, so two typedefs with the same name but different
                // flag bits are unequal.
                return Flags.Equals(other.Flags);
            }
            return false;
        }

        /// <summary>
        /// Check the non-type properties of this type table entry and compare against another to describe what property may be different.
        /// </summary>
        /// <param name="other"> The type table entry against which to compare.</param>
        /// <returns>The description why the two types are different</returns>
        /// <seealso cref="TypeTableEntry.DescribeNonTypePropertyDifference" />
        public override string DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder sb = new StringBuilder();
            // TypedefName must not be null here either, because Equals is called on it directly.
            if (!TypedefName.Equals(other.TypedefName))
            {
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "TypedefName different: {0} and {1}\n", TypedefName, other.TypedefName));
            }
            if (!Flags.Equals(other.Flags))
            {
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n", Flags, other.Flags));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get a stable hash code.
        /// </summary>
        /// <returns>A stable hash code.</returns>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // Name is hashed before Flags; a null TypedefName throws, the same as in equality.
            return  ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                    ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
                    TypedefName.GetHashCode()), Flags.GetHashCode());
        }

		/// <summary>
		/// Implements DereferenceType
		/// </summary>
		public override ValriTor DereferenceType
		{
			get
            {
                // This and the following pass-through properties read from and write to the
                // wrapped entry. They require UnderlyingType to be set, and a write here changes
                // the wrapped entry for every type that shares it.
                return UnderlyingType.TypeTableEntry.DereferenceType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.DereferenceType = value;
            }
		}


		/// <summary>
		/// Implements LowerBound
		/// </summary>
		public override long LowerBound
		{
			get
            {
                return UnderlyingType.TypeTableEntry.LowerBound;
            }
			set
            {
                UnderlyingType.TypeTableEntry.LowerBound = value;
            }
		}


		/// <summary>
		/// Implements UpperBound
		/// </summary>
		public override long UpperBound
		{
			get
            {
                return UnderlyingType.TypeTableEntry.UpperBound;
            }
			set
            {
                UnderlyingType.TypeTableEntry.UpperBound = value;
            }
		}


		/// <summary>
		/// Implements UserDefinedName
		/// </summary>
		public override string UserDefinedName
		{
			get
            {
                return UnderlyingType.TypeTableEntry.UserDefinedName;
            }
			set
            {
                UnderlyingType.TypeTableEntry.UserDefinedName = value;
            }
		}


		/// <summary>
		/// Implements FieldAccessPolicy
		/// </summary>
		public override NIFieldAccessPolicies FieldAccessPolicy
		{
			get
            {
                return UnderlyingType.TypeTableEntry.FieldAccessPolicy;
            }
			set
            {
                UnderlyingType.TypeTableEntry.FieldAccessPolicy = value;
            }
		}


		/// <summary>
		/// Implements PropertyGetterName
		/// </summary>
		public override string PropertyGetterName
		{
			get
            {
                return UnderlyingType.TypeTableEntry.PropertyGetterName;
            }
			set
            {
                UnderlyingType.TypeTableEntry.PropertyGetterName = value;
            }
		}


		/// <summary>
		/// Implements PropertySetterName
		/// </summary>
		public override string PropertySetterName
		{
			get
            {
                return UnderlyingType.TypeTableEntry.PropertySetterName;
            }
			set
            {
                UnderlyingType.TypeTableEntry.PropertySetterName = value;
            }
		}


		/// <summary>
		/// Implements InputParameterPassingRule
		/// </summary>
		public override NIParameterPassingRule InputParameterPassingRule
		{
			get
            {
                return UnderlyingType.TypeTableEntry.InputParameterPassingRule;
            }
			set
            {
                UnderlyingType.TypeTableEntry.InputParameterPassingRule = value;
            }
		}


		/// <summary>
		/// Implements OutputParameterPassingRule
		/// </summary>
		public override NIParameterPassingRule OutputParameterPassingRule
		{
			get
            {
                return UnderlyingType.TypeTableEntry.OutputParameterPassingRule;
            }
			set
            {
                UnderlyingType.TypeTableEntry.OutputParameterPassingRule = value;
            }
		}


		/// <summary>
		/// Implements ReturnType
		/// </summary>
		public override ValriTor ReturnType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.ReturnType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.ReturnType = value;
            }
		}


		/// <summary>
		/// Implements IsStatic
		/// </summary>
		public override bool IsStatic
		{
			get
            {
                return UnderlyingType.TypeTableEntry.IsStatic;
            }
			set
            {
                UnderlyingType.TypeTableEntry.IsStatic = value;
            }
		}


		/// <summary>
		/// Implements IsConstructor
		/// </summary>
		public override bool IsConstructor
		{
			get
            {
                return UnderlyingType.TypeTableEntry.IsConstructor;
            }
			set
            {
                UnderlyingType.TypeTableEntry.IsConstructor = value;
            }
		}


		/// <summary>
		/// Implements InlineIntoCaller
		/// </summary>
		public override bool InlineIntoCaller
		{
			get
            {
                return UnderlyingType.TypeTableEntry.InlineIntoCaller;
            }
			set
            {
                UnderlyingType.TypeTableEntry.InlineIntoCaller = value;
            }
		}


		/// <summary>
		/// Implements DeclaringType
		/// </summary>
		public override ValriTor DeclaringType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.DeclaringType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.DeclaringType = value;
            }
		}


		/// <summary>
		/// Implements Value
		/// </summary>
		public override uint Value
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Value;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Value = value;
            }
		}


		/// <summary>
		/// Implements MemberAccessScopes
		/// </summary>
		public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
		{
			get
            {
                return UnderlyingType.TypeTableEntry.MemberAccessScopes;
            }
			set
            {
                UnderlyingType.TypeTableEntry.MemberAccessScopes = value;
            }
		}


		/// <summary>
		/// Implements FunctionNames
		/// </summary>
		public override IReadOnlyCollection<string> FunctionNames
		{
			get
            {
                return UnderlyingType.TypeTableEntry.FunctionNames;
            }
			set
            {
                UnderlyingType.TypeTableEntry.FunctionNames = value;
            }
		}


		/// <summary>
		/// Implements GenericName
		/// </summary>
		public override string GenericName
		{
			get
            {
                return UnderlyingType.TypeTableEntry.GenericName;
            }
			set
            {
                UnderlyingType.TypeTableEntry.GenericName = value;
            }
		}


		/// <summary>
		/// Implements UnderlyingType
		/// </summary>
		public sealed override ValriTor UnderlyingType
		{
			// UnderlyingType is stored on the typedef itself and is the target of every
			// pass-through property.
			get;
            set;
		}

        /// <summary>
        /// Implements  TypedefName
        /// </summary>
        public sealed override string TypedefName
        {
            // The typedef's own name, kept on this entry; it is not forwarded to the wrapped
            // entry.
            get;
            set;
        }

		/// <summary>
		/// Implements AttributedType
		/// </summary>
		public override ValriTor AttributedType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.AttributedType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.AttributedType = value;
            }
		}


		/// <summary>
		/// Implements AttributeValues
		/// </summary>
		public override IReadOnlyCollection<ValriTor> AttributeValues
		{
			get
            {
                return UnderlyingType.TypeTableEntry.AttributeValues;
            }
			set
            {
                UnderlyingType.TypeTableEntry.AttributeValues = value;
            }
		}


		/// <summary>
		/// Implements AttributeKey
		/// </summary>
		public override string AttributeKey
		{
			get
            {
                return UnderlyingType.TypeTableEntry.AttributeKey;
            }
			set
            {
                UnderlyingType.TypeTableEntry.AttributeKey = value;
            }
		}


		/// <summary>
		/// Implements AttributeValue
		/// </summary>
		public override object AttributeValue
		{
			get
            {
                return UnderlyingType.TypeTableEntry.AttributeValue;
            }
			set
            {
                UnderlyingType.TypeTableEntry.AttributeValue = value;
            }
		}


		/// <summary>
		/// Implements Flags
		/// </summary>
		public sealed override int Flags
		{
			// Flags are stored on the typedef itself rather than forwarded, so encapsulation
			// belongs to this alias and not to the wrapped type.
			get;
            set;
		}


		/// <summary>
		/// Implements Left
		/// </summary>
		public override short Left
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Left;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Left = value;
            }
		}


		/// <summary>
		/// Implements Right
		/// </summary>
		public override short Right
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Right;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Right = value;
            }
		}


		/// <summary>
		/// Implements Constraints
		/// </summary>
		public override IReadOnlyCollection<ValriTor> Constraints
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Constraints;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Constraints = value;
            }
		}


		/// <summary>
		/// Implements DataType
		/// </summary>
		public override ValriTor DataType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.DataType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.DataType = value;
            }
		}
				
		/// <summary>
		/// Implements Members
		/// </summary>
		public override IReadOnlyCollection<ValriTor> Members
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Members;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Members = value;
            }
		}


		/// <summary>
		/// Implements GenericTypeDefinition
		/// </summary>
		public override ValriTor GenericTypeDefinition
		{
			get
            {
                return UnderlyingType.TypeTableEntry.GenericTypeDefinition;
            }
			set
            {
                UnderlyingType.TypeTableEntry.GenericTypeDefinition = value;
            }
		}


		/// <summary>
		/// Implements Parameters
		/// </summary>
		public override IReadOnlyCollection<ValriTor> Parameters
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Parameters;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Parameters = value;
            }
		}


		/// <summary>
		/// Implements GenericParameters
		/// </summary>
		public override IReadOnlyCollection<ValriTor> GenericParameters
		{
			get
            {
                return UnderlyingType.TypeTableEntry.GenericParameters;
            }
			set
            {
                UnderlyingType.TypeTableEntry.GenericParameters = value;
            }
		}


		/// <summary>
		/// Implements IsOpenGenericType
		/// </summary>
		public override bool IsOpenGenericType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.IsOpenGenericType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.IsOpenGenericType = value;
            }
		}


		/// <summary>
		/// Implements BaseType
		/// </summary>
		public override ValriTor BaseType
		{
			get
            {
                return UnderlyingType.TypeTableEntry.BaseType;
            }
			set
            {
                UnderlyingType.TypeTableEntry.BaseType = value;
            }
		}


		/// <summary>
		/// Implements Interfaces
		/// </summary>
		public override IReadOnlyCollection<ValriTor> Interfaces
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Interfaces;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Interfaces = value;
            }
		}


		/// <summary>
		/// Implements Friends
		/// </summary>
		public override IReadOnlyCollection<QualifiedName> Friends
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Friends;
            }
			set
            {
                UnderlyingType.TypeTableEntry.Friends = value;
            }
		}


        /// <summary>
        /// Implements IsSealed
        /// </summary>
        public override bool IsSealed
        {
            get
            {
                return UnderlyingType.TypeTableEntry.IsSealed;
            }
            set
            {
                UnderlyingType.TypeTableEntry.IsSealed = value;
            }
        }


		/// <summary>
		/// Implements MultiDimensional
		/// </summary>
		public override bool MultiDimensional
		{
			// Read-only traits such as this one are taken from the wrapped type, with no setter to
			// forward.
			get
            {
                return UnderlyingType.TypeTableEntry.MultiDimensional;
            }
		}


		/// <summary>
		/// Implements Static
		/// </summary>
		public override bool Static
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Static;
            }
		}


		/// <summary>
		/// Implements Cluster
		/// </summary>
		public override bool Cluster
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Cluster;
            }
		}


		/// <summary>
		/// Implements ReferenceClass
		/// </summary>
		public override bool ReferenceClass
		{
			get
            {
                return UnderlyingType.TypeTableEntry.ReferenceClass;
            }
		}


		/// <summary>
		/// Implements Interface
		/// </summary>
		public override bool Interface
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Interface;
            }
		}

        /// <summary>
        /// Implements Encapsulated
        /// </summary>
        public override bool Encapsulated
        {
            get
            {
                // True only when bit 0 is set. For example Flags 3 gives true and Flags 2 gives
                // false.
                return (Flags & EncapsulatedFlag) == EncapsulatedFlag;
            }
        }

        /// <inheritdoc />
        public override void SetEncapsulated()
        {
            // Sets bit 0 and leaves the other bits as they were. There is no matching call here
            // that clears it.
            Flags |= EncapsulatedFlag;
        }
		
		/// <summary>
		/// Implements Persisted
		/// </summary>
		public override bool Persisted
		{
			get
            {
                return UnderlyingType.TypeTableEntry.Persisted;
            }
		}

	    /// <summary>
	    /// Implements IsModifier
	    /// </summary>
	    public override bool IsModifier => true;
	}
}
