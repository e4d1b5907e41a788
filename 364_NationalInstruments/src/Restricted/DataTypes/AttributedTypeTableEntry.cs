/*
 * Modifier entry that attaches a collection of attribute values to another type, AttributedType.
 * Almost every property read or write is passed straight through to AttributedType's entry, so
 * this entry reports the same kind, members, bounds, names and flags as the wrapped type. Only
 * AttributedType and AttributeValues are held here. The entry marks itself as a modifier whose
 * ModifierKind is Attributed and whose ModifiedType is the wrapped type, so walkers can step
 * through it to the underlying type.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	internal class AttributedTypeTableEntry : TypeTableEntry
	{	
		/// <summary>
		/// Null means no attribute values were set; the getter then returns the shared empty list
		/// instead.
		/// </summary>
		private IReadOnlyCollection<ValriTor> _attributeValues;

		public AttributedTypeTableEntry(ValriTorFactory factory) : base(factory)
		{
		}

		public override ValriTorKind Kind 
		{
			get
			{
				// Unknown is returned when no wrapped type is set; otherwise this reports the
				// wrapped type's kind, not Attributed, so kind checks see the underlying type.
				return AttributedType.IsUnset() ? ValriTorKind.Unknown : AttributedType.TypeTableEntry.Kind;
			}
		}

		/// <summary>
		/// The attribute layer is reported here rather than through Kind.
		/// </summary>
		public override ValriTorKind ModifierKind
		{
			get { return ValriTorKind.Attributed; }
		}

		/// <summary>
		/// Lets code that peels modifiers reach the wrapped type.
		/// </summary>
		public override ValriTor ModifiedType
		{
			get { return AttributedType; }
		}

		/// <summary>
		/// Dispatches to VisitAttributed instead of the visit method for the wrapped type's kind,
		/// so the visitor decides whether to descend.
		/// </summary>
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			visitor.VisitAttributed(type);
		}

		/// <summary>
		/// From here on, each setter writes into the wrapped type's entry rather than into this
		/// one, so a value set here is read back from AttributedType.
		/// </summary>
		public override ValriTor DereferenceType
		{
			get { return AttributedType.TypeTableEntry.DereferenceType; }
			set { AttributedType.TypeTableEntry.DereferenceType = value; }
		}

		public override long LowerBound
		{
			get { return AttributedType.TypeTableEntry.LowerBound; }
			set { AttributedType.TypeTableEntry.LowerBound = value; }
		}

		public override long UpperBound
		{
			get { return AttributedType.TypeTableEntry.UpperBound; }
			set { AttributedType.TypeTableEntry.UpperBound = value; }
		}

		public override string UserDefinedName
		{
			get { return AttributedType.TypeTableEntry.UserDefinedName; }
			set { AttributedType.TypeTableEntry.UserDefinedName = value; }
		}

		public override NIFieldAccessPolicies FieldAccessPolicy
		{
			get { return AttributedType.TypeTableEntry.FieldAccessPolicy; }
			set { AttributedType.TypeTableEntry.FieldAccessPolicy = value; }
		}

		public override string PropertyGetterName
		{
			get { return AttributedType.TypeTableEntry.PropertyGetterName; }
			set { AttributedType.TypeTableEntry.PropertyGetterName = value; }
		}

		public override string PropertySetterName
		{
			get { return AttributedType.TypeTableEntry.PropertySetterName; }
			set { AttributedType.TypeTableEntry.PropertySetterName = value; }
		}

		public override NIParameterPassingRule InputParameterPassingRule
		{
			get { return AttributedType.TypeTableEntry.InputParameterPassingRule; }
			set { AttributedType.TypeTableEntry.InputParameterPassingRule = value; }
		}

		public override NIParameterPassingRule OutputParameterPassingRule
		{
			get { return AttributedType.TypeTableEntry.OutputParameterPassingRule; }
			set { AttributedType.TypeTableEntry.OutputParameterPassingRule = value; }
		}

		public override ValriTor ReturnType
		{
			get { return AttributedType.TypeTableEntry.ReturnType; }
			set { AttributedType.TypeTableEntry.ReturnType = value; }
		}

		public override bool IsStatic
		{
			get { return AttributedType.TypeTableEntry.IsStatic; }
			set { AttributedType.TypeTableEntry.IsStatic = value; }
		}

		public override bool IsConstructor
		{
			get { return AttributedType.TypeTableEntry.IsConstructor; }
			set { AttributedType.TypeTableEntry.IsConstructor = value; }
		}

		public override bool InlineIntoCaller
		{
			get { return AttributedType.TypeTableEntry.InlineIntoCaller; }
			set { AttributedType.TypeTableEntry.InlineIntoCaller = value; }
		}

		public override ValriTor DeclaringType
		{
			get { return AttributedType.TypeTableEntry.DeclaringType; }
			set { AttributedType.TypeTableEntry.DeclaringType = value; }
		}

		/// <summary>
		/// Value is read and written on the wrapped entry just like the other pass-through
		/// properties.
		/// </summary>
		public override uint Value
		{
			get { return AttributedType.TypeTableEntry.Value; }
			set { AttributedType.TypeTableEntry.Value = value; }
		}

		public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
		{
			get { return AttributedType.TypeTableEntry.MemberAccessScopes; }
			set { AttributedType.TypeTableEntry.MemberAccessScopes = value; }
		}

		public override IReadOnlyCollection<string> FunctionNames
		{
			get { return AttributedType.TypeTableEntry.FunctionNames; }
			set { AttributedType.TypeTableEntry.FunctionNames = value; }
		}

		public override string GenericName
		{
			get { return AttributedType.TypeTableEntry.GenericName; }
			set { AttributedType.TypeTableEntry.GenericName = value; }
		}

		public override ValriTor UnderlyingType
		{
			get { return AttributedType.TypeTableEntry.UnderlyingType; }
			set { AttributedType.TypeTableEntry.UnderlyingType = value; }
		}

		public override string TypedefName
		{
			get { return AttributedType.TypeTableEntry.TypedefName; }
			set { AttributedType.TypeTableEntry.TypedefName = value; }
		}

		/// <summary>
		/// The one type-valued property stored on this entry itself; every pass-through property
		/// reads through it.
		/// </summary>
		public sealed override ValriTor AttributedType { get; set; }

		/// <summary>
		/// Never returns null: an unset or null collection reads as an empty one.
		/// </summary>
		public sealed override IReadOnlyCollection<ValriTor> AttributeValues
		{
			get
			{
				if(_attributeValues != null)
				{
					return _attributeValues;
				}

				// A single static empty instance is shared by every entry that has no attribute
				// values.
				return _emptyAttributeValues;
			}

			set { _attributeValues = value; }
		}

		/// <summary>
		/// Unlike AttributeValues, the key, value and flags of an attribute item belong to the
		/// wrapped entry and pass through to it.
		/// </summary>
		public override string AttributeKey
		{
			get { return AttributedType.TypeTableEntry.AttributeKey; }
			set { AttributedType.TypeTableEntry.AttributeKey = value; }
		}

		public override object AttributeValue
		{
			get { return AttributedType.TypeTableEntry.AttributeValue; }
			set { AttributedType.TypeTableEntry.AttributeValue = value; }
		}

		public override int Flags
		{
			get { return AttributedType.TypeTableEntry.Flags; }
			set { AttributedType.TypeTableEntry.Flags = value; }
		}

		public override short Left
		{
			get { return AttributedType.TypeTableEntry.Left; }
			set { AttributedType.TypeTableEntry.Left = value; }
		}

		public override short Right
		{
			get { return AttributedType.TypeTableEntry.Right; }
			set { AttributedType.TypeTableEntry.Right = value; }
		}

		public override IReadOnlyCollection<ValriTor> Constraints
		{
			get { return AttributedType.TypeTableEntry.Constraints; }
			set { AttributedType.TypeTableEntry.Constraints = value; }
		}

		public override ValriTor DataType
		{
			get { return AttributedType.TypeTableEntry.DataType; }
			set { AttributedType.TypeTableEntry.DataType = value; }
		}

		public override IReadOnlyCollection<ValriTor> Members
		{
			get { return AttributedType.TypeTableEntry.Members; }
			set { AttributedType.TypeTableEntry.Members = value; }
		}

		public override ValriTor GenericTypeDefinition
		{
			get { return AttributedType.TypeTableEntry.GenericTypeDefinition; }
			set { AttributedType.TypeTableEntry.GenericTypeDefinition = value; }
		}

		public override IReadOnlyCollection<ValriTor> Parameters
		{
			get { return AttributedType.TypeTableEntry.Parameters; }
			set { AttributedType.TypeTableEntry.Parameters = value; }
		}

		public override IReadOnlyCollection<ValriTor> GenericParameters
		{
			get { return AttributedType.TypeTableEntry.GenericParameters; }
			set { AttributedType.TypeTableEntry.GenericParameters = value; }
		}

		public override bool IsOpenGenericType
		{
			get { return AttributedType.TypeTableEntry.IsOpenGenericType; }
			set { AttributedType.TypeTableEntry.IsOpenGenericType = value; }
		}

		public override ValriTor BaseType
		{
			get { return AttributedType.TypeTableEntry.BaseType; }
			set { AttributedType.TypeTableEntry.BaseType = value; }
		}

		public override IReadOnlyCollection<ValriTor> Interfaces
		{
			get { return AttributedType.TypeTableEntry.Interfaces; }
			set { AttributedType.TypeTableEntry.Interfaces = value; }
		}

		public override IReadOnlyCollection<NationalInstruments.Core.QualifiedName> Friends
		{
			get { return AttributedType.TypeTableEntry.Friends; }
			set { AttributedType.TypeTableEntry.Friends = value; }
		}

		public override bool IsSealed
		{
			get { return AttributedType.TypeTableEntry.IsSealed; }
			set { AttributedType.TypeTableEntry.IsSealed = value; }
		}

		/// <summary>
		/// The structural flags below are read-only and pass the wrapped entry's answer through
		/// unchanged.
		/// </summary>
		public override bool MultiDimensional
		{
			get { return AttributedType.TypeTableEntry.MultiDimensional; }
		}

		public override bool Static
		{
			get { return AttributedType.TypeTableEntry.Static; }
		}

		public override bool Cluster
		{
			get { return AttributedType.TypeTableEntry.Cluster; }
		}

		public override bool ReferenceClass
		{
			get { return AttributedType.TypeTableEntry.ReferenceClass; }
		}

		public override bool Interface
		{
			get { return AttributedType.TypeTableEntry.Interface; }
		}

		public override bool Encapsulated
		{
			get { return AttributedType.TypeTableEntry.Encapsulated; }
		}

		/// <summary>
		/// Persisted reads the wrapped entry's flag; this entry keeps no persisted state of its
		/// own.
		/// </summary>
		public override bool Persisted
		{
			get { return AttributedType.TypeTableEntry.Persisted; }
		}

		/// <summary>
		/// Always true, which lets callers recognise this entry as a layer over another type.
		/// </summary>
		public override bool IsModifier
		{
			get { return true; }
		}

		/// <summary>
		/// Shared by every instance as the empty result for AttributeValues.
		/// </summary>
		private static readonly IReadOnlyCollection<ValriTor> _emptyAttributeValues = new List<ValriTor>();
	}
}
