using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// This class allows properties to be defined for type definitions.
	/// </summary>
	public sealed class TypeDefinitionMemberProperty : Content, IQualifiedSource
	{
		/// <summary>
		/// Element name used both for serialization and for the parser factory attribute; renaming
		/// it breaks loading of saved files.
		/// </summary>
		const string ElementName = "TypeDefinitionMemberProperty";

		string _memberPropertyName = "Property";
		/// <summary>
		/// Exposes MemberPropertyName as a dynamic property with default "Property", matching the
		/// initial field value and the constructor.
		/// </summary>
		public static readonly PropertySymbol PropertyNamePropertySymbol =
			Element.ExposeStaticProperty<TypeDefinitionMemberProperty>(
				"MemberPropertyName",
				owner => owner.MemberPropertyName,
				(owner, value) => owner.MemberPropertyName = (string)value,
				PropertySerializers.StringSerializer,
				"Property"); // not translated for consistency with other properties that define a default

		/// <summary>
		/// Private so instances come only from Create, which runs Initialize after construction.
		/// </summary>
		private TypeDefinitionMemberProperty() :
			base()
		{
			MemberPropertyName = "Property";
		}

		#region XML Serialization

		/// <summary>
		/// The xml element name used for serializing this element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
		}

		/// <summary>
		/// Deserialize a TypeDefinitionMemberProperty from XML data
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
		public static TypeDefinitionMemberProperty Create(IElementCreateInfo elementCreateInfo)
		{
			TypeDefinitionMemberProperty typeDefinitionMemberProperty = new TypeDefinitionMemberProperty();
			typeDefinitionMemberProperty.Initialize(elementCreateInfo);
			return typeDefinitionMemberProperty;
		}

		#endregion
		#region Definition of Property

		/// <summary>
		/// The name of the generated property
		/// </summary>
		public string MemberPropertyName
		{
			get
			{
				return _memberPropertyName;
			}
			set
			{
				// The old value is captured before assignment so the transaction can restore it on
				// undo through the lambda.
				var old = _memberPropertyName;
				_memberPropertyName = value;
				TransactionRecruiter.EnlistPropertyItem(this, "MemberPropertyName", old, value, (name, reason) => _memberPropertyName = name, TransactionHints.Visual);
			}
		}

		/// <summary>
		/// The type definition that owns this property, if any
		/// </summary>
		public GTypeDefinition TypeDefinition
		{
			get { return Owner as GTypeDefinition; }
		}

		#endregion
		#region Accessors

		public override IEnumerable<Element> Components
		{
			// Created lazily so the collection is only allocated when components are first asked
			// for.
			get { return _components ?? (_components = new OwnerComponentCollection(this)); }
		}
		OwnerComponentCollection _components;

		/// <summary>
		/// The accessors functions, if any, that will be called to implement this property
		/// </summary>
		public IEnumerable<TypeDefinitionMemberFunction> Accessors
		{
			// Accessors are only the member functions among the components; other component kinds
			// are ignored.
			get { return this.Components.OfType<TypeDefinitionMemberFunction>(); }
		}

		/// <summary>
		/// Gets the getter accessor function, if it exists
		/// </summary>
		/// <remarks>
		/// Registration names equalling "Getter" are no longer supported and thus aren't checked for
		/// </remarks>
		public TypeDefinitionMemberFunction Getter
		{
			get
			{
				return SingleFunctionOfRequestedDirection(NIFieldAccessPolicies.Read);
			}
		}

		/// <summary>
		/// The data type of the data returned by the getter method, if it exist
		/// </summary>
		public ValriTor GetterType
		{
			// Void when there is no single getter, so callers can test IsVoid instead of null.
			get { return Getter?.CalculateSpecialAccessorDataType() ?? SolvaNia.Void; }
		}

		/// <summary>
		/// Gets the setter accessor function, if it exists
		/// </summary>
		/// <remarks>
		/// Registration names equalling "Setter" are no longer supported and thus aren't checked for
		/// </remarks>
		public TypeDefinitionMemberFunction Setter
		{
			get
			{
				return SingleFunctionOfRequestedDirection(NIFieldAccessPolicies.Write);
			}
		}

		private TypeDefinitionMemberFunction SingleFunctionOfRequestedDirection(NIFieldAccessPolicies requestedDirection)
		{
			// Returns null both when no accessor has the direction and when two or more do, so a
			// duplicate getter or setter reads as missing.
			TypeDefinitionMemberFunction singleFunction = null;
			foreach (var accessor in Accessors)
			{
				var accessorDirection = accessor.GetPropertyAccessorDirection();
				if (accessorDirection == requestedDirection)
				{
					if (singleFunction != null)
					{
						// two functions with same accessor direction is an error
						return null;
					}
					singleFunction = accessor;
				}
			}
			return singleFunction;
		}

		/// <summary>
		/// The data type of the data accepted by the setter method, if it exist
		/// </summary>
		public ValriTor SetterType
		{
			get { return Setter?.CalculateSpecialAccessorDataType() ?? SolvaNia.Void; }
		}

		public ValriTor PropertyFieldType
		{
			// The setter's type wins when present; with only a getter, its type is used.
			get { return SetterType.IsVoid() ? GetterType : SetterType; }
		}

		/// <summary>
		/// Determines if the property is valid given the current functions
		/// </summary>
		public bool IsValidProperty()
		{
			// A property needs at least one accessor, a usable field type, and, when both
			// accessors exist, matching getter and setter types.
			if (Getter == null && Setter == null)
			{
				return false;
			}
			if (PropertyFieldType.IsUnset() || PropertyFieldType.IsVoid())
			{
				return false;
			}

			var getterDataType = GetterType;
			var setterDataType = SetterType;

			if (Getter != null && Setter != null)
			{
				return getterDataType.Equals(setterDataType);
			}

			return true;
		}

		/// <summary>
		/// Makes the function support this property. If this property doesn't
		/// currently own the function, then it will be reparented from the type
		/// definition.
		/// </summary>
		public void AddAccessor(TypeDefinitionMemberFunction function)
		{
			// Only functions already owned by the same type definition may be added; others throw
			// rather than being silently moved.
			if (function.Owner != this.Owner)
			{
				throw new InvalidOperationException("The member function must be owned by the same type def that owns the property before it can be added to this property.");
			}
			AddComponent(function);

			//if the TypeDefinition exists, then subscribe a mutation event before call event set
			if (this.TypeDefinition != null)
			{
				// Lets the owning type definition record that its data type changed with this
				// edit.
				this.TypeDefinition.EnlistDataTypePropertyChanged();
			}
		}

		/// <summary>
		/// Removes this function from use by the property, but it still belongs to the type
		/// definition so it isn't deleted.
		/// </summary>
		public void RemoveAccessor(TypeDefinitionMemberFunction function)
		{
			RemoveComponent(function);

			//if the TypeDefinition exists, then subscribe a mutation event before call event set
			if (this.TypeDefinition != null)
			{
				this.TypeDefinition.EnlistDataTypePropertyChanged();
			}
		}

		/// <summary>
		/// Move the accessor back to the containing TypeDef's member functions
		/// </summary>
		public void UnparentAccessor(TypeDefinitionMemberFunction accessor)
		{
			// The accessor is removed before the owner check, so on a property without a type
			// definition it is detached and then the call throws.
			RemoveAccessor(accessor);
			if (this.TypeDefinition == null)
			{
				throw new InvalidOperationException("Can't reparent the accessors because the property is not part of a type definition.");
			}
			this.TypeDefinition.AddMemberFunction(accessor);
		}

		/// <summary>
		/// Removes all the accessors from this property. To preserve them,
		/// they are moved back to the TypeDef first.
		/// </summary>
		public void ReparentAccessorsAndDelete()
		{
			// Always takes First because each pass removes an accessor; the index only counts the
			// passes.
			for (int i = Accessors.Count() - 1; i >= 0; i--)
			{
				UnparentAccessor(Accessors.First());
			}
			Delete();
		}

		protected override void OnComponentInserted(Element component)
		{
			base.OnComponentInserted(component);
			// The dependency is updated after the base insert so the new accessor is already
			// counted.
			UpdateFieldTypeDependency();
		}

		protected override void OnComponentRemoved(Element component)
		{
			// Updated before the base removal runs, while the component still shows among the
			// accessors.
			UpdateFieldTypeDependency();
			base.OnComponentRemoved(component);
		}

		#endregion
		protected override IDocumentation CreateDocumentation()
		{
			return new Documentation(base.CreateDocumentation())
			{
				Name = LocalizedStrings.TypeDefinitionMemberProperty_TypeName,
				InstanceName = this.MemberPropertyName,
			};
		}

		#region Dependencies

		public DependencyCollection Dependencies
		{
			get
			{
				if (_dependencies == null)
				{
					// The callback lets the collection replace the cached field on this instance
					// when it is recreated.
					_dependencies =
						DependencyCollection.Create(
							this,
							(IQualifiedSource source, DependencyCollection dependencyCollection) =>
							((TypeDefinitionMemberProperty)source)._dependencies = dependencyCollection);
				}
				return _dependencies;
			}
		}
		private DependencyCollection _dependencies;

		/// <summary>
		/// Property containing a type dependency on the field type.
		/// </summary>
		internal TypeDefinitionDependency FieldTypeDependency
		{
			get
			{
				return Dependencies.FirstOrDefaultOfType<TypeDefinitionDependency>(this);
			}
		}
		/// <summary>
		/// Gets or sets the target qualified name of this type definition member
		/// property's Field Type.
		/// </summary>
		private QualifiedName Target
		{
			get
			{
				return FieldTypeDependency?.Target ?? QualifiedName.Empty;
			}
			set
			{
				// Skips work when unchanged, so no dependency is touched or rebuilt needlessly.
				if (Target == value)
				{
					return;
				}

				// Dependency edits follow from other changes and are not recorded as separate undo
				// steps.
				using (TransactionRecruiter.DisableTransactionRecording())
				{
					if (value.IsEmpty)
					{
						Dependencies.Clear(this);
					}
					else if (FieldTypeDependency != null)
					{
						FieldTypeDependency.Target = value;
					}
					else
					{
						Dependencies.Add(this,
							new TypeDefinitionDependency(this, value));
					}
				}
			}
		}

		/// <summary>
		/// Updates the type dependency which ties this property to
		/// the definition of its PropertyFieldType. The definition
		/// will not be BuiltIn or an array type.
		/// </summary>
		internal void UpdateFieldTypeDependency()
		{
			// An invalid property keeps whatever dependency it had; only a valid one is
			// re-evaluated.
			if (!IsValidProperty())
			{
				return;
			}

			using (TransactionRecruiter.DisableTransactionRecording())
			{
				// Only user-defined classes get a dependency; built-in field types clear any
				// existing one.
				if (!PFTypes.IsUserDefinedClass(PropertyFieldType))
				{
					if (FieldTypeDependency != null)
					{
						Dependencies.Clear(this);
					}
					return;
				}

				var typeName = this.FieldTypeDependency?.TargetName;
				var newTypeName = PropertyFieldType.GetTypeDefinitionQualifiedName();
				// A null current name means no dependency yet, so a new one is added below.
				if (typeName != null && typeName == newTypeName)
				{
					return;
				}

				if (FieldTypeDependency != null)
				{
					FieldTypeDependency.Target = newTypeName;
				}
				else
				{
					Dependencies.Add(this,
						new TypeDefinitionDependency(this, newTypeName));
				}
			}
		}

		#endregion
	}
}
