using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines a custom class type.
    /// </summary>
    public sealed class GTypeDefinition : TypeDefinition, IDataTypeReferenceOwner, IQualifiedSource, IDependencyTargetExportChanged
    {
        #region Fields

        private DependencyCollection _dependencies;

        /// <summary>
        /// Name of the model's element "TypeDefinition".
        /// </summary>
        public const string ElementName = "TypeDefinition";

        /// <summary>
        /// Extension for TypeDefinition source files.
        /// </summary>
        public const string FileExtension = ".gtype";

        private ValriTor _underlyingType;

        // default properties for a brand-new class
        NationalInstruments.Core.SMColor _primaryColor = StockTypeAssets.DefaultPrimaryColorOfClass;
        NationalInstruments.Core.SMColor _secondaryColor = StockTypeAssets.DefaultSecondaryColorOfClass;
        bool _inheritParentTypeAppearance = true;

        ValriTor _baseType;
        TypeDefinitionWirePattern _wirePattern;
        bool _restrictReferencesOfThisClassType = true;
        bool _restrictReferencesOfDerivedTypes = false;
        bool _transferOverrides;
        bool _encapsulated;
        ResizeDirections _resizeDirections;
        private static readonly string[] _relevantProperties = new[]
        {
            BasicModelCache.CacheSignaturePropertyName,
            MethodCallTargetCache.IconPropertyName, // Only applies if this is a BaseType of another TypeDef
            "TypeDefinitionMustOverride",
            "TypeDefinitionMustCallParent",
            "InheritParentTypeAppearanceProperty"
        };

        bool _inheritIconFromParent = true;

        #endregion

        #region Constants

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.TransferOverridesPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol TransferOverridesPropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(TransferOverrides),
            owner => owner.TransferOverrides,
            (owner, value) => owner.TransferOverrides = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.EncapsulatedPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol EncapsulatedPropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(Encapsulated),
            owner => owner.Encapsulated,
            (owner, value) => owner.Encapsulated = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.RestrictReferencesOfThisClassTypePropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol RestrictReferencesOfThisClassTypePropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(RestrictReferencesOfThisClassType),
            owner => owner.RestrictReferencesOfThisClassType,
            (owner, value) => owner.RestrictReferencesOfThisClassType = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.RestrictReferencesOfDerivedTypesPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol RestrictReferencesOfDerivedTypesPropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(RestrictReferencesOfDerivedTypes),
            owner => owner.RestrictReferencesOfDerivedTypes,
            (owner, value) => owner.RestrictReferencesOfDerivedTypes = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.PrimaryColorPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol PrimaryColorPropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(PrimaryColor),
            owner => owner.PrimaryColor,
            (owner, value) => owner.PrimaryColor = (NationalInstruments.Core.SMColor)value,
            PropertySerializers.SMColorSerializer,
            StockTypeAssets.DefaultPrimaryColorOfClass);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.SecondaryColorPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol SecondaryColorPropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(SecondaryColor),
            owner => owner.SecondaryColor,
            (owner, value) => owner.SecondaryColor = (NationalInstruments.Core.SMColor)value,
            PropertySerializers.SMColorSerializer,
            StockTypeAssets.DefaultSecondaryColorOfClass);

        /// <summary>
        /// Storage key for the <see cref="GTypeDefinition.InheritParentTypeAppearancePropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol InheritParentTypeAppearancePropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(InheritParentTypeAppearance),
            owner => owner.InheritParentTypeAppearance,
            (owner, value) => owner.InheritParentTypeAppearance = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.WirePatternPropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol WirePatternPropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            nameof(WirePattern),
            owner => owner.WirePattern,
            (owner, value) => owner.WirePattern = (TypeDefinitionWirePattern)value,
            PropertySerializers.CreateEnumSerializer<TypeDefinitionWirePattern>(),
            TypeDefinitionWirePattern.Default);

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.UnderlyingTypePropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol UnderlyingTypePropertySymbol = ExposeStaticProperty<GTypeDefinition>(nameof(DataType),
            owner => owner.UnderlyingType,
            (owner, value) => owner.UpdateUnderlyingType((ValriTor)value, true),
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.BaseTypeQualifiedNamePropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol BaseTypeQualifiedNamePropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            nameof(GTypeDefinition.BaseType),
            owner => owner.BaseTypeQualifiedName,
            (owner, value) => owner.UpdateBaseTypeName((QualifiedName)value),
            PropertySerializers.QualifiedNameSerializer,
                QualifiedName.Empty);

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.BaseTypeSignaturePropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol BaseTypeSignaturePropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            "BaseTypeSignature",
            owner => owner.BaseType,
            (obj, value) => obj._baseType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.FriendsPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol FriendsPropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            nameof(GTypeDefinition.Friends),
            owner => owner.Friends,
            (owner, value) => owner.Friends = (IEnumerable<QualifiedName>)value,
            PropertySerializers.EnumerableQualifiedNameSerializer,
                Enumerable.Empty<QualifiedName>());

        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.ResizeDirectionsPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol ResizeDirectionsPropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            "ResizeDirections",
            owner => owner.ResizeDirections,
            (owner, value) => owner.ResizeDirections = (ResizeDirections)value,
            PropertySerializers.CreateEnumSerializer<ResizeDirections>(),
                default(ResizeDirections));


        /// <summary>
        /// Storage key for <see cref="GTypeDefinition.InheritIconFromParentPropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol InheritIconFromParentPropertySymbol = ExposeStaticProperty<GTypeDefinition>(
            "InheritIconFromParent",
            owner => owner.InheritIconFromParent,
            (owner, value) => owner.InheritIconFromParent = (bool)value,
            PropertySerializers.BooleanSerializer,
                true);

        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (source, collection) => ((GTypeDefinition)source)._dependencies = collection;

        #endregion

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <inheritdoc />
        public sealed override string SpecificKind
        {
            get
            {
                // Reports "Class" whenever any base type is set, including placeholder invalid
                // base types.
                string classText = ValriTorExtensions.IsUnset(BaseType) ? ElementName : "Class";
                return DomainName + ':' + classText;
            }
        }

        /// <summary>
        /// The binding keyword string type for pre published GTypeDefinition type in the Identities service.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.MocCommon.Modeling.TypeDefinition";

        /// <summary>
        /// The identifier used in MEF to apply metadata to the export of the TypeDefinition model.
        /// </summary>
        [Obsolete("This constant is redundant with GTypeDefinition.ModelDefinitionTypeString.  Use the ModelDefinitionTypeString constant instead. (9/20/2018)")]
        public const string TypeDefinitionMocIdentifier = ModelDefinitionTypeString;

        #region Construction

        /// <summary>
        /// Model creation method
        /// </summary>
        /// <param name="elementCreateInfo">Information about the element, such as its parent.</param>
        /// <returns>The new TypeDefinition model.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static GTypeDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            GTypeDefinition model = new GTypeDefinition();
            model.Initialize(elementCreateInfo);
            return model;
        }

        /// <inheritdoc />
        public override bool ProvidesControlDefinition => true;

        /// <summary>
        /// Gets or sets the underlying datatype of this class model.
        /// </summary>
        public override ValriTor UnderlyingType
        {
            get { return _underlyingType; }
            set { UpdateUnderlyingType(value, true); }
        }

        /// <inheritdoc />
        public override Envoy Scope => EnvoyManager.FindEmbeddedEnvoyManagerScope(File);

        private bool HasImplicitCluster(ValriTor underlyingType) => IsClass && (!underlyingType.IsCluster() || underlyingType.IsEncapsulated() || (DefaultControl != null && DefaultControl.HasMultipleRootControls));

        /// <inheritdoc />
        protected override object GetDefaultValueCore(IEnumerable<DataItem> dataItems)
        {
            // With no data items, or without an implicit cluster, the base class value is used;
            // otherwise each item becomes a named field of a dynamic cluster in item order.
            if (dataItems.Any() && HasImplicitCluster(dataItems.First().DataType))
            {
                return new DynamicCluster(dataItems.Select(d => d.Name), dataItems.Select(d => d.DefaultValue));
            }
            return base.GetDefaultValueCore(dataItems);
        }

        /// <inheritdoc />
        protected override object GetCurrentValueCore(IEnumerable<DataItem> dataItems)
        {
            if (dataItems.Any() && HasImplicitCluster(dataItems.First().DataType))
            {
                return new DynamicCluster(dataItems.Select(d => d.Name), dataItems.Select(d => d.CurrentValue));
            }
            return base.GetCurrentValueCore(dataItems);
        }

        /// <inheritdoc />
        public override ValriTor CreateTypeAfterNameChanged()
        {
            // After a rename the stored base type is checked again for cycles, because the new
            // name of this class may now match an ancestor.
            _baseType = FilterBaseTypeParticipatingInCycle(_baseType);
            return CreateType();
        }

        private void UpdateUnderlyingType(ValriTor newUnderlyingType, bool updateDependencies)
        {
            // A class whose data is not a plain cluster, is encapsulated, or has several root
            // controls is rebuilt as a cluster with one field per root control; names come from
            // labels and are made unique, so two controls labelled "Value" give "Value" and a
            // uniquely renamed second field.
            if (Rooted && HasImplicitCluster(newUnderlyingType))
            {
                var typeBuilder = SolvaNia.Factory.DefineCluster();
                List<string> existingNames = new List<string>() ;
                foreach (var control in ((VisualDefinition)DefaultControl).GetRootControls())
                {
                    var uniqueName = GetUniqueNameForControl(control, existingNames);
                    existingNames.Add(uniqueName);
                    typeBuilder.DefineField(control.GetControlTypeWithTypeDefinition(), uniqueName);
                }
                newUnderlyingType = typeBuilder.CreateType();
            }
            // Only a real change is stored and enlisted, so setting the same type twice produces
            // no transaction entry or dependency update.
            if (!_underlyingType.Equals(newUnderlyingType))
            {
                var oldDataType = _underlyingType;
                _underlyingType = newUnderlyingType;

                // SM might be in a suspended analysis state at the moment - if we pass downstream dependency update 
                // on the VI to Properties service it will try to resolve the instance signature changes to a definition
                // change -which may not have been serialized to the file-, and guaranteed to fail.
                // so we defer it to the SemAnalysis point.
                if (updateDependencies)
                {
                    TypeDefinitionSupport.UpdateTypeDefinitionDependencies(oldDataType, newUnderlyingType, this);
                }

                // The undo callback restores only the field; it does not rerun the dependency
                // update or the cluster rebuild.
                TransactionRecruiter.EnlistPropertyItem(this, DataTypePropertyName, oldDataType, _underlyingType, (d, _) => { _underlyingType = d; }, TransactionHints.Semantic);
            }
        }

        #endregion

        #region Base type management

        /// <summary>
        /// Gets or sets the qualified name of the base type for this type definition, or QualifiedName.Empty if this type is not a class.
        /// This also sets the value of UnderlyingType to a new value.
        /// </summary>
        public QualifiedName BaseTypeQualifiedName
        {
            get
            {
                // The GObject base has its own fixed name and no base type dependency is needed
                // for it to report that name.
                if (BaseType == TargetCommonTypes.GObject)
                {
                    return TargetCommonTypes.GObjectQualifiedName;
                }

                return BaseTypeDependency?.TargetName ?? QualifiedName.Empty;
            }
            set
            {
                var isClass = IsClass;
                UpdateBaseTypeName(value);
                // Enlisting the change and invalidating the merge script checksum happen only when
                // the element switches between class and plain type, because only then does the
                // control model for the merge script change.
                if (IsClass != isClass)
                {
                    DefaultControl?.InvalidateMergeScriptChecksum();
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(BaseTypeQualifiedName));
                }
            }
        }

        /// <summary>
        /// When true, links the Class Icon Component to the parent type's icon if this TypeDefinition
        /// is a child class. When false, the icon is not connected and can be configured by the user.
        /// </summary>
        public bool InheritIconFromParent
        {
            get { return _inheritIconFromParent; }
            set
            {
                if (value != _inheritIconFromParent)
                {
                    var old = _inheritIconFromParent;
                    _inheritIconFromParent = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(InheritIconFromParent), old, _inheritIconFromParent, (d, _) => { _inheritIconFromParent = d; }, TransactionHints.Semantic);
                }
            }
        }

        private void UpdateBaseTypeName(QualifiedName newBaseTypeName)
        {
            // Rejects naming this class as its own base before any state is touched.
            if (ReferencingEnvoy != null && newBaseTypeName.Equals(ReferencingEnvoy.MakeRelativeDependencyName()))
            {
                throw new ArgumentException("Cannot set a base class to be the class itself.", nameof(newBaseTypeName));
            }

            // An unchanged name returns early, so the base type dependency is not rebuilt.
            if (BaseTypeQualifiedName.Equals(newBaseTypeName))
            {
                return;
            }

            if (newBaseTypeName.Equals(TargetCommonTypes.GObjectQualifiedName))
            {
                BaseType = TargetCommonTypes.GObject;
            }
            else
            {
                // Until the dependency resolves, a named base gets a placeholder type; an empty
                // name clears the base and makes this a plain type definition.
                BaseType = newBaseTypeName.IsEmpty ? ValriTor.Unset : GTypeDefinitionInvalidBaseTypeUtilities.GetTypeForBaseTypeThatTemporarilyCannotBeBuilt(newBaseTypeName);
            }

            // The dependency is updated after the provisional BaseType is set, and when its target
            // has already resolved, the signature from the cache replaces the placeholder.
            BaseTypeDependency dependency = BaseTypeSupport.UpdateBaseTypeDependency(newBaseTypeName, this);
            var target = dependency?.SelectedTargetEnvoy;
            if (target != null)
            {
                BaseType = target.GetTypeFromSignatureCache();
                UpdateTypeAppearanceFromParent(dependency);
            }

            // The icon layer is notified on every name change, including when the base is cleared.
            NotifyBaseTypeIconChangeToCache();
        }

        /// <summary>
        /// Gets or sets the base type for this class definition.
        /// </summary>
        internal ValriTor BaseType
        {
            get
            {
                return _baseType;
            }
            private set
            {
                // Every incoming base type is filtered, so the stored value is never a non-class
                // type or a class that leads back to this one; those become invalid placeholder
                // types instead.
                ValriTor filteredValue = FilterIncomingBaseType(value);

                if (!_baseType.Equals(filteredValue))
                {
                    var oldBaseType = _baseType;
                    _baseType = filteredValue;
                    // The underlying type is recomputed with the new base type because the
                    // implicit-cluster rule depends on IsClass; dependencies are not updated at
                    // this point.
                    UpdateUnderlyingType(_underlyingType, false);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(BaseType), oldBaseType, _baseType, (d, _) => { _baseType = d; }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the primary color of this TypeDefinition.
        /// </summary>
        public NationalInstruments.Core.SMColor PrimaryColor
        {
            get { return _primaryColor; }
            set
            {
                if (_primaryColor != value)
                {
                    var colorOldValue = _primaryColor;
                    _primaryColor = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PrimaryColor), colorOldValue, value, (d, _) => { _primaryColor = d; }, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets or sets the secondary color of this TypeDefinition.
        /// </summary>
        public NationalInstruments.Core.SMColor SecondaryColor
        {
            get { return _secondaryColor; }
            set
            {
                if (_secondaryColor != value)
                {
                    var oldSecondaryColor = _secondaryColor;
                    _secondaryColor = value;

                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SecondaryColor), oldSecondaryColor, value, (d, _) => { _secondaryColor = d; }, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// When true, the secondary and primary colors for the Component and TypeDefinition are hardwired to values in the parent class
        /// </summary>
        public bool InheritParentTypeAppearance
        {
            get { return _inheritParentTypeAppearance; }
            set
            {
                if (_inheritParentTypeAppearance != value)
                {
                    var oldInheritParentAppearance = _inheritParentTypeAppearance;
                    _inheritParentTypeAppearance = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(InheritParentTypeAppearance), oldInheritParentAppearance, value, (d, _) => { _inheritParentTypeAppearance = d; }, TransactionHints.Visual);
                    // Turning inheritance on copies the parent's appearance at once; turning it
                    // off keeps the colours already copied.
                    UpdateTypeAppearanceFromParent(BaseTypeDependency);
                }
            }
        }

        /// <summary>
        /// Gets or sets the setting of how to wire this TypeDefinition when placed on a block diagram.
        /// </summary>
        public TypeDefinitionWirePattern WirePattern
        {
            get { return _wirePattern; }
            set
            {
                if (_wirePattern != value)
                {
                    var oldWirePattern = _wirePattern;
                    _wirePattern = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(WirePattern), oldWirePattern, value, (d, _) => { _wirePattern = d; }, TransactionHints.Visual);
                }
            }
        }

        private void UpdateTypeAppearanceFromParent(BaseTypeDependency baseTypeDependency)
        {
            // Colours and wire pattern are copied from the parent's cache only while inheritance
            // is on; a GObject base, an unresolved target or a missing cache leaves the current
            // values as they are.
            if (InheritParentTypeAppearance)
            {
                if (BaseTypeQualifiedName.Equals(TargetCommonTypes.GObjectQualifiedName))
                {
                    return;
                }

                Envoy selectedEnvoy = baseTypeDependency?.SelectedTargetEnvoy;
                if (selectedEnvoy == null)
                {
                    return;
                }

                var cache = selectedEnvoy.GetGTypeDefinitionCache();
                if (cache == null)
                {
                    return;
                }

                PrimaryColor = cache.PrimaryColor;
                SecondaryColor = cache.SecondaryColor;
                WirePattern = cache.WirePattern;
            }
        }

        #endregion

        /// <summary>
        /// Performs what little sense-checking of the base class we can do.
        /// </summary>
        private ValriTor FilterIncomingBaseType(ValriTor newBaseType)
        {
            // Placeholders for invalid base types pass through unchanged, so the filter does not
            // wrap an already invalid type a second time.
            if (GTypeDefinitionInvalidBaseTypeUtilities.IsInvalidBaseType(newBaseType))
            {
                // Invalid types stay
                return newBaseType;
            }

            // An unset type with a known base name becomes a placeholder, keeping the class a
            // class while its base is not yet loaded.
            if (!BaseTypeQualifiedName.IsEmpty && newBaseType.IsUnset())
            {
                // When backing is missing, but we have a valid name, create an invalid backing type
                return GTypeDefinitionInvalidBaseTypeUtilities.GetTypeForBaseTypeThatTemporarilyCannotBeBuilt(BaseTypeQualifiedName);
            }

            if (!TargetCommonTypes.IsUserDefinedClassOrGObject(newBaseType))
            {
                // Anything that isn't a class (or thing you can't build a class from) isn't allowed

                return GTypeDefinitionInvalidBaseTypeUtilities.GetTypeForBaseTypeThatIsNotAClass();
            }

            // Class instances that are valid, but participate in a cycle must be made invalid
            return FilterBaseTypeParticipatingInCycle(newBaseType);
        }

        private ValriTor FilterBaseTypeParticipatingInCycle(ValriTor baseType)
        {
            QualifiedName relativeName = ReferencingEnvoy?.MakeRelativeDependencyName() ?? QualifiedName.Empty;
            // The check runs only when this element has a referencing envoy; without one there is
            // no name to compare against, so no cycle can be detected.
            if (!relativeName.IsEmpty && TargetCommonTypes.IsOrDerivesFromTypeByName(baseType, relativeName))
            {
                return GTypeDefinitionInvalidBaseTypeUtilities.ReplaceTypeWithInvalidBaseTypeForCyclicHierarchy(relativeName, baseType);
            }

            return baseType;
        }

        /// <summary>
        /// Relative names of friends of this class (classes that may access private members).
        /// </summary>
        public IEnumerable<QualifiedName> Friends
        {
            get { return FriendDependencies?.Select(dep => dep.Target) ?? Enumerable.Empty<QualifiedName>(); }
            private set
            {
                var current = Friends;
                // The friend list is replaced only when it differs as a set; the same friends in
                // another order cause no dependency churn or semantic analysis.
                if (value != null &&
                    current != null &&
                    !EnumerableHelper.UnorderedEquals(current, value))
                {
                    SetFriendDependencies(value);
                    EnlistFriendsPropertyChange();
                }
            }
        }

        /// <summary>
        /// Set the dependencies derived from the owner's current friend list.
        /// </summary>
        private void SetFriendDependencies(IEnumerable<QualifiedName> newFriends)
        {
            // Remove Existing Friend dependencies
            Dependencies.RemoveOfType<FriendDependency>(this);

            // Empty names are dropped, so a blank entry never creates a friend dependency.
            var add = newFriends.Where(name => !name.IsEmpty);

            // Add new dependencies
            Dependencies.AddRange(this, add.Select(newFriend => new FriendDependency(this, newFriend)));
        }

        /// <summary>
        /// Indicates whether this is a true class (as opposed to a value type).
        /// </summary>
        public bool IsClass => !BaseTypeQualifiedName.IsEmpty;

        /// <inheritdoc />
        public override bool RequiresRootControl => !IsClass;

        /// <inheritdoc />
        public override UIModel CreateControlModelForMergeScript(ValriTor typeDefinitionType, bool forChecksum)
        {
            if (IsClass)
            {
                var valueClassModel = ValueClassModel.Create(new ElementCreateInfo(Host));
                valueClassModel.ClassType = typeDefinitionType;
                valueClassModel.SetPropertyExpression(UIModel.BaseNameSymbol, new ValueExpression(Title));
                return valueClassModel;
            }

            return null;
        }

        internal bool Encapsulated
        {
            get
            {
                return _encapsulated;
            }

            set
            {
                if (_encapsulated != value)
                {
                    var old = _encapsulated;
                    _encapsulated = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Encapsulated), old, _encapsulated, (d, _) => { _encapsulated = d; }, TransactionHints.Semantic);
                }
            }
        }

        internal ResizeDirections ResizeDirections
        {
            get
            {
                return _resizeDirections;
            }

            set
            {
                if (_resizeDirections != value)
                {
                    var old = _resizeDirections;
                    _resizeDirections = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ResizeDirections), old, _resizeDirections, (d, _) => { _resizeDirections = d; }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the override settings of the base class are passed on to this class.
        /// </summary>
        public bool TransferOverrides
        {
            get
            {
                return _transferOverrides;
            }

            set
            {
                if (_transferOverrides != value)
                {
                    var old = _transferOverrides;
                    _transferOverrides = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(TransferOverrides), old, _transferOverrides, (d, _) => { _transferOverrides = d; }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether references of this class type are restricted.
        /// </summary>
        public bool RestrictReferencesOfThisClassType
        {
            get
            {
                return _restrictReferencesOfThisClassType;
            }

            set
            {
                if (_restrictReferencesOfThisClassType != value)
                {
                    var old = _restrictReferencesOfThisClassType;
                    _restrictReferencesOfThisClassType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(RestrictReferencesOfThisClassType), old, _restrictReferencesOfThisClassType, (d, _) => { _restrictReferencesOfThisClassType = d; }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether references of the types derived from this class are restricted.
        /// </summary>
        public bool RestrictReferencesOfDerivedTypes
        {
            get
            {
                return _restrictReferencesOfDerivedTypes;
            }

            set
            {
                if (_restrictReferencesOfDerivedTypes != value)
                {
                    var old = _restrictReferencesOfDerivedTypes;
                    _restrictReferencesOfDerivedTypes = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(RestrictReferencesOfDerivedTypes), old, _restrictReferencesOfDerivedTypes, (d, _) => { _restrictReferencesOfDerivedTypes = d; }, TransactionHints.Semantic);
                }
            }
        }

        #region Member management

        /// <summary>
        /// Creates a member name that is unique among the member functions and properties of this TypeDefinition.
        /// </summary>
        [Obsolete("Use GTypeDefinition.GetAncestrallyUniqueMemberName(string) instead.", false)]
        public string GetUniqueMemberName(string proposedName)
        {
            string baseName = LongPath.GetFileNameWithoutExtension(proposedName);
            string extension = LongPath.GetExtension(proposedName);
            return UniqueNameHelpers.CreateUniqueName(GetAllMemberFunctionAndPropertyNames(), baseName, extension);
        }

        /// <summary>
        /// Creates a function name that is unique among the members of this TypeDefinition and its ancestors.
        /// </summary>
        public string GetAncestrallyUniqueFunctionName(string proposedName)
        {
            string baseName = LongPath.GetFileNameWithoutExtension(proposedName);
            string extension = LongPath.GetExtension(proposedName);
            return UniqueNameHelpers.CreateUniqueName(GetAllMemberFunctionAndPropertyNamesIncludingAncestors(), baseName, extension);
        }

        /// <summary>
        /// Creates a property name that is unique among the members of this TypeDefinition and its ancestors.
        /// </summary>
        public string GetAncestrallyUniquePropertyName(string proposedName)
        {
            return UniqueNameHelpers.CreateUniqueName(GetAllMemberFunctionAndPropertyNamesIncludingAncestors(), proposedName);
        }

        /// <summary>
        /// Indicates whether no member function or property of this TypeDefinition has the proposed name.
        /// </summary>
        [Obsolete("Use GTypeDefinition.IsProposedNameLocallyUnique(string) instead.", false)]
        public bool IsProposedNameUnique(string proposedName)
        {
            return IsProposedNameLocallyUnique(proposedName);
        }

        /// <summary>
        /// Indicates whether no member function or property of this TypeDefinition has the proposed name.
        /// </summary>
        public bool IsProposedNameLocallyUnique(string proposedName)
        {
            return !GetAllMemberFunctionAndPropertyNames().Contains(proposedName);
        }

        private IEnumerable<string> GetAllMemberFunctionAndPropertyNamesIncludingAncestors()
        {
            IEnumerable<string> ancestorNames = Enumerable.Empty<string>();
            var ownType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(this);
            foreach (var ancestor in ownType.GetAllAncestorInterfacesAndClasses())
            {
                ancestorNames = ancestorNames.Concat(GetAllMemberFunctionAndPropertyNamesFromType(ancestor));
            }

            // Union removes duplicate names across ancestors and this class.
            return ancestorNames.Union(GetAllMemberFunctionAndPropertyNames());
        }

        private static IEnumerable<string> GetAllMemberFunctionAndPropertyNamesFromType(ValriTor classType)
        {
            IEnumerable<string> functionNames = classType.GetFunctionNames();
            var propertyNames = classType.GetProperties().Select(prop => prop.GetName());
            return functionNames.Concat(propertyNames);
        }

        private IEnumerable<string> GetAllMemberFunctionAndPropertyNames()
        {
            var propertyNames = MemberProperties.Select(m => m.MemberPropertyName);
            // The resolved target's name is preferred; the stored target name is the fallback
            // while unresolved.
            var functionNames = this.GetAllMemberFunctionsAndAccessors()
                .Select(m => m.SelectedMethodCallTarget == null ? m.Target.Last : m.SelectedMethodCallTarget.Name.Last);
            return propertyNames.Concat(functionNames);
        }

        /// <summary>
        /// The member functions of this TypeDefinition.
        /// </summary>
        public IEnumerable<TypeDefinitionMemberFunction> MemberFunctions => Components.OfType<TypeDefinitionMemberFunction>();

        /// <summary>
        /// The member properties of this TypeDefinition.
        /// </summary>
        public IEnumerable<TypeDefinitionMemberProperty> MemberProperties => Components.OfType<TypeDefinitionMemberProperty>();

        /// <summary>
        /// Adds a member function for the given envoy, which must belong to the envoy manager of this TypeDefinition.
        /// </summary>
        public void AddMemberFunction(Envoy memberEnvoy)
        {
            // The envoy must belong to a manager owned by this type definition; otherwise an
            // invalid-operation error is raised.
            var owningTypeDefinition = memberEnvoy.GetEnvoyManager().Owner.Components.OfType<GTypeDefinition>().FirstOrDefault();
            Verifier.Verify(owningTypeDefinition == this, ExceptionGenerator.InvalidOperation, "The Envoy being added to the TypeDefinition must belong to the same EnvoyManager");
            var memberFunction = TypeDefinitionMemberFunction.Create(new ElementCreateInfo(Host));
            memberFunction.Target = memberEnvoy.MakeRelativeDependencyName();
            AddMemberFunction(memberFunction);
        }

        internal void AddMemberFunction(TypeDefinitionMemberFunction memberModel)
        {
            AddComponent(memberModel);
            AddDependenciesForMemberFunction(memberModel);
        }

        internal Envoy AddMemberFunctionFromFile(BindingKeyword modelDefinitionType, string filePath)
        {
            var fileType = Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(modelDefinitionType);
            var memberEnvoy = fileType.AddEnvoyForFile(Scope, EnvoyCreateInfo.CreateForFile(modelDefinitionType, filePath));
            // The file is moved into the folder of this type definition's file and its storage
            // path updated before the move.
            MoveFileOnDisk(ReferencingEnvoy, memberEnvoy);
            return memberEnvoy;
        }

        private static void MoveFileOnDisk(Envoy owningScopeEnvoy, Envoy fileEnvoy)
        {
            var storageManager = owningScopeEnvoy.Project.StorageManager;
            string oldPath = fileEnvoy.GetFilePath();
            string directory = storageManager.GetDirectory(owningScopeEnvoy.GetFilePath());
            string newPath = storageManager.Combine(directory, fileEnvoy.Name.Last);
            fileEnvoy.UpdateStoragePath(newPath);
            storageManager.Move(oldPath, newPath);
        }

        internal void AddDependenciesForMemberFunction(TypeDefinitionMemberFunction memberFunction)
        {
            EnlistMemberFunctionsPropertyChange();
        }

        internal void RemoveMemberFunction(Envoy memberEnvoy)
        {
            string nameOfEnvoyToRemove = memberEnvoy.Name.Last;
            // Matched by the last name segment only; the first match is removed and an unknown
            // name does nothing.
            var memberFunction = this.GetAllMemberFunctionsAndAccessors().FirstOrDefault(m => m.Target.Last == nameOfEnvoyToRemove);
            if (memberFunction != null)
            {
                RemoveMemberFunction(memberFunction);
            }
        }

        internal void RemoveMemberFunction(TypeDefinitionMemberFunction memberFunction)
        {
            memberFunction.Delete();
            EnlistMemberFunctionsPropertyChange();
        }

        /// <summary>
        /// Adds a friend to this class.
        /// </summary>
        public void AddFriend(QualifiedName friendName)
        {
            if (FriendDependency.TryAdd(friendName, this))
            {
                EnlistFriendsPropertyChange();
            }
        }

        /// <summary>
        /// Removes a friend from this class.
        /// </summary>
        /// <returns>True if the friend was removed.</returns>
        public bool RemoveFriend(QualifiedName friendName)
        {
            if (FriendDependency.TryRemove(friendName, this))
            {
                EnlistFriendsPropertyChange();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a member property with a name that is unique among this TypeDefinition and its ancestors.
        /// </summary>
        public TypeDefinitionMemberProperty AddMemberProperty(string propertyName)
        {
            var memberProperty = TypeDefinitionMemberProperty.Create(new ElementCreateInfo(Host));
            // The name is made unique against this class and all ancestors, so it may differ from
            // the one passed in.
            memberProperty.MemberPropertyName = GetAncestrallyUniquePropertyName(propertyName);
            AddComponent(memberProperty);
            return memberProperty;
        }

        /// <summary>
        /// Gets the member property with the given name, or adds one with that name.
        /// </summary>
        public TypeDefinitionMemberProperty GetOrAddMemberPropertyForOverride(string propertyName)
        {
            // SingleOrDefault throws if two properties already share the name; an existing match
            // is reused rather than renamed.
            var existing = MemberProperties.SingleOrDefault(item => item.MemberPropertyName == propertyName);
            if (existing != null)
            {
                return existing;
            }

            var memberProperty = TypeDefinitionMemberProperty.Create(new ElementCreateInfo(Host));
            memberProperty.MemberPropertyName = propertyName;
            AddComponent(memberProperty);
            return memberProperty;
        }

        internal void RemoveMemberProperty(TypeDefinitionMemberProperty memberProperty)
        {
            // Only a property owned by this element can be removed; its accessors are reparented
            // before deletion.
            if (memberProperty.Owner != this)
            {
                throw new InvalidOperationException("Can not remove a property from a type definition that it does not belong to.");
            }

            memberProperty.ReparentAccessorsAndDelete();
        }

        #endregion

        #region ITypeDef implementation.

        /// <summary>
        /// Data type representation of the TypeDefinition.
        /// </summary>
        [Obsolete("See the notes on TypeDefinition.CreateType for alternatives to this property; call CreateType in the uncommon case where you need to rebuild the type from the current source model state.", error: false)]
        public override ValriTor DataType => CreateType();

        /// <inheritdoc/>
        public override ValriTor CreateType()
        {
            // Returns Unset until the element is rooted and has an underlying type.
            if (_underlyingType.IsUnset() || !Rooted)
            {
                // Not rooted, just return an unset--later drag will finish it up
                return ValriTor.Unset;
            }

            // name
            string typeDefName = Name.Last;

            // QualifiedName for the namespace
            QualifiedName namespaceName = QualifiedName.Empty;
            if (ReferencingEnvoy != null)
            {
                namespaceName = ReferencingEnvoy.MakeRelativeDependencyName().BeginningSegment;
            }

            NIAttributedBaseBuilder newType;
            // A plain type definition wraps the underlying type; a class is built from the base
            // class, fields, friends, properties and functions.
            if (!IsClass)
            {
                newType = _underlyingType.DefineTypedef(typeDefName, Encapsulated);
            }
            else
            {
                newType = CreateClassBuilder(typeDefName);
            }

            if (!namespaceName.IsEmpty)
            {
                newType.DefineNamespaceName(namespaceName);
            }

            return newType.CreateType();
        }

        /// <summary>
        /// Synchronizes the members of a class from a builder with any class types within them, that correspond to another GTypeDefinition in the project.
        /// </summary>
        public static void SynchronizeClassWithProject(NIClassBuilder builder, Envoy envoy)
        {
            SynchronizeClassWalker.SynchronizeClass(builder, envoy);
        }

        private NIClassBuilder CreateClassBuilder(string typeName)
        {
            // Start with the base class for this definition
            NIClassBuilder builder = SolvaNia.Factory.DefineValueClass(typeName);
            var baseType = BaseType;
            builder.DefineBaseClassFromExisting(baseType);

            // Project the cluster into a class
            if (_underlyingType.IsCluster())
            {
                // Every cluster field becomes a public class field; any other non-void content
                // throws, since a class can only be filled from a cluster.
                foreach (var field in _underlyingType.GetFields())
                {
                    builder.DefineFieldFromExisting(field).AccessScope = NIAccessScope.Public;
                }
            }
            else if (!_underlyingType.IsVoid())
            {
                throw new InvalidOperationException("Must use a Cluster to populate the contents of a class.");
            }

            // Add friends so private functions can work
            foreach (var friendName in Friends)
            {
                builder.AddFriend(friendName);
            }

            // Add property getters, setters
            foreach (var memberProperty in MemberProperties)
            {
                var setter = memberProperty.Setter;
                var getter = memberProperty.Getter;

                string setterName = setter?.MemberDependency.Target.Last;
                string getterName = getter?.MemberDependency.Target.Last;

                NIAccessScope setterScope = setter?.AccessScope ?? NIAccessScope.None;
                NIAccessScope getterScope = getter?.AccessScope ?? NIAccessScope.None;

                // A valid property becomes one property with an optional getter and setter; a
                // missing accessor has a null name and None scope.
                if (memberProperty.IsValidProperty())
                {
                    // Well-formed types and all invalid types that were properties will have a
                    // read/write, read-only, or write-only property created.
                    builder.DefineProperty(memberProperty.PropertyFieldType,
                                           memberProperty.MemberPropertyName, getterName,
                                           setterName, getterScope, setterScope);
                }
                else
                {
                    // An ill-formed structure will be moved to two distinct function signatures,
                    // because it's likely that one of the function signatures was not ill-formed.
                    foreach (var accessor in memberProperty.Accessors)
                    {
                        // The accessor name will keep its existing access property as well.
                        string accessorName = accessor.MemberDependency.Target.Last;
                        NIAccessScope accessorAccessScope = accessor.AccessScope;

                        builder.AddFunctionName(accessorName, accessorAccessScope);
                    }
                }
            }

            // Private functions need to be declared
            foreach (var memberFunction in MemberFunctions)
            {
                builder.AddFunctionName(memberFunction.Target.Last, memberFunction.AccessScope);
            }

            RestrictReferencesHelper.SetRestrictReferencesOfThisClass(builder, RestrictReferencesOfThisClassType);
            RestrictReferencesHelper.SetRestrictReferencesOfDerivedTypes(builder, RestrictReferencesOfDerivedTypes);

            // Update the class interface to have the references specified by any embedded class
            SynchronizeClassWithProject(builder, ReferencingEnvoy);

            return builder;
        }

        private sealed class SynchronizeClassWalker : RecursiveTypeBuilderWalker
        {
            private readonly Action<NIClassBuilder> _typeDefinitionAction;

            private SynchronizeClassWalker(Action<NIClassBuilder> typeDefinitionAction)
            {
                this._typeDefinitionAction = typeDefinitionAction;
            }

            /// <inheritdoc/>
            public override void VisitClassBuilder(NIClassBuilder classBuilder)
            {
                _typeDefinitionAction(classBuilder);
                base.VisitClassBuilder(classBuilder);

            }

            public static void SynchronizeClass(NIClassBuilder builder, Envoy envoy)
            {
                QualifiedName self = builder.GetTypeDefinitionQualifiedName();
                HashSet<QualifiedName> names = new HashSet<QualifiedName>();
                // Collects the definition names of every class builder nested in the type,
                // including this one.
                new SynchronizeClassWalker(t => names.Add(t.GetTypeDefinitionQualifiedName())).DispatchToTypeBuilder(builder);

                // After building the set of names, resolve them
                var classBuildersToResolve = new HashSet<NIClassBuilder>();
                foreach (var name in names)
                {
                    // This class, empty names and GObject are skipped; only names that resolve to
                    // a class signature are linked.
                    if (name != self && !name.IsEmpty && name != TargetCommonTypes.GObjectQualifiedName)
                    {
                        // Don't try to load classes not physically present
                        var dependencyEnvoy = TargetScopeServiceHelpers.GetDependencyResolutionScope(envoy).Resolve(name).FirstOrDefault();
                        var target = dependencyEnvoy?.GetMethodCallTargets().FirstOrDefault();
                        if (target != null)
                        {
                            var type = target.Signature;
                            if (type.IsClass())
                            {
                                var referencedBuilder = type.DefineClassFromExisting();
                                classBuildersToResolve.Add(referencedBuilder);
                            }
                        }
                    }
                }

                // Given the limited number of classes allowed today, and classes not participating this will settle in two passes
                for (int i = 0; i < 2; i++)
                {
                    foreach (var classBuilder in classBuildersToResolve)
                    {
                        builder.UpdateClassesToPointToEachOther(classBuilder);
                    }
                }
            }

            /// <inheritdoc/>
            public override void VisitAttributedBuilder(NIAttributedBuilder attributedBuilder)
            {
                // Not going to descend into plugin types for now--this hypothetically could be an embedded ActiveX Control or .NET Typedef in later revisions
                if (!attributedBuilder.AttributedType.IsTopLevelPluginType())
                {
                    base.VisitAttributedBuilder(attributedBuilder);
                }
            }
        }

        private static string GetUniqueNameForControl(UIModel control, IEnumerable<string> existingNames)
        {
            var nameCandidate = string.Empty;
            var panelControl = control.ToPanelControl();
            if (panelControl != null)
            {
                LabelModel label = (LabelModel)panelControl.Label;
                if (label != null)
                {
                    nameCandidate = label.Text;
                }
            }

            // Label of control empty, use a constant.
            if (string.IsNullOrEmpty(nameCandidate))
            {
                // Unlabelled controls share the base name "Element", made unique against earlier
                // fields.
                nameCandidate = ("Element");
            }

            // Ensure name uniqueness since field names can't share a name in a cluster.
            return UniqueNameHelpers.CreateUniqueName(existingNames, nameCandidate);
        }

        /// <inheritdoc />
        public override bool IsValid => IsValidUnderlyingType(UnderlyingType);

        /// <inheritdoc />
        public bool IsValidUnderlyingType(ValriTor type) => (!type.IsVoid() && !type.IsTypedef()) || IsClass;

        #endregion

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeString;

        /// <summary>
        /// Adds an embedded control to this TypeDefinition.
        /// </summary>
        public void AddEmbeddedControl(BindingKeyword controlType)
        {
            // Define the to-be-embedded control definition.
            // As a special rule for controls embedded in TypeDefinition, we don't want to support lazy initialization.
            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(controlType,
                new QualifiedName("ControlDefinition"));
            // Controls embedded in a type definition are always loaded eagerly.
            envoyCreateInfo.CanSupportLazyInitialization = false;
            Scope.AddNewEmbeddedDefinitionReference(envoyCreateInfo);
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = new Documentation(base.CreateDocumentation());

            if (!BaseType.IsUnset())
            {
                documentation.Name = LocalizedStrings.Class_ContextHelp_Header;
            }
            else
            {
                documentation.Name = LocalizedStrings.TypeDefinition_ContextHelp_Header;
            }

            documentation.Description += Name.Last;

            return documentation;
        }

        /// <inheritdoc />
        public override bool SupportsMCLinking => true;


        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            // Starts as void before base initialization, so a new element is not taken as a
            // cluster-backed class.
            _underlyingType = SolvaNia.Void;
            base.Initialize(info);
        }

        /// <inheritdoc/>
        public override bool CreateDefaultParentNamespace => false;

        /// <summary>
        /// Creates an instance of GTypeDefinition. (Parameterless overload)
        /// </summary>
        /// <returns>An instance of GTypeDefinition.</returns>
        public static new GTypeDefinition Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name.ToString();
        }

        #region Member function support

        /// <inheritdoc />
        public async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!DependencyTargetExportChangedHelpers.ShouldProcessExportChange(this, envoy, data))
            {
                return;
            }

            // Probably result of properties symbol change on the dependant, can ignore.
            if ((data.IsForPropertyChange && !data.HasAnyChangedProperty(_relevantProperties)) || data.IsForUnresolve)
            {
                return;
            }

            // Appearance is refreshed before the deferral check below, so a resolve or a parent
            // appearance toggle updates colours even when the rest of the handling is deferred.
            if (data.IsForResolve || data.HasAnyChangedProperty(new[] { "InheritParentTypeAppearanceProperty" }))
            {
                DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data, "Updating Type Appearance from Parent", true, () =>
                {
                    Action updateAction = () =>
                    {
                        UpdateTypeAppearanceFromParent(BaseTypeDependency);
                    };
                    // Run once now and again after the transaction, so colours copied from the
                    // parent cache reflect the parent's settled values.
                    updateAction();
                    TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(OnExportsChangedAsync), updateAction);
                });
            }

            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return;
            }

            await TransactOnExportsChangedAsync(envoy, data);
        }

        private async Task TransactOnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            ValriTor currentType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(this);
            ValriTor replacementType = await envoy.GetTypeFromSignatureCacheAsync();

            // TypeDef Override changes will trigger a transaction, so store that here for later
            var overrideSettingsChanged = data.HasChangedProperty("TypeDefinitionMustOverride");
            var mustCallParentSettingsChanged = data.HasChangedProperty("TypeDefinitionMustCallParent");
            var isBaseTypeChange = envoy.MakeRelativeDependencyName().Equals(BaseTypeQualifiedName);
            var isBaseTypeQualifiedNameChange = (data.IsForResolve || data.IsForRename) && data.OldName.Equals(BaseTypeQualifiedName);
            var isBaseTypeIconChange = isBaseTypeChange &&
                                       (data.HasAnyChangedProperty(new[] { MethodCallTargetCache.IconPropertyName }) ||
                                        data.Reason == ExportsChangeReason.RelatedFileChanged);

            // Update Data Type
            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data, "Updating TypeDefinition from TypeDefinition", true, () =>
            {
                if (!Rooted || !envoy.Rooted)
                {
                    return;
                }

                if (isBaseTypeQualifiedNameChange)
                {
                    Action action = () =>
                    {
                        if (Rooted)
                        {
                            if (IsBaseTypeDependencyTarget(envoy))
                            {
                                BaseTypeQualifiedName = envoy.MakeRelativeDependencyName();
                                BaseType = envoy.GetTypeFromSignatureCache();
                            }
                        }
                    };

                    // The action runs now and again as a post-transaction side effect, so the base
                    // type name and signature are reapplied after the transaction settles; the
                    // Rooted and target checks inside make a late run harmless if this element or
                    // the dependency was removed meanwhile.
                    action();
                    TransactionManager.AttachNamedPostTransactionSideEffect(this, "UpdateFromBaseTypeNameChange", action);
                }

                if (isBaseTypeChange)
                {
                    Action action = () =>
                    {
                        if (Rooted)
                        {
                            if (IsBaseTypeDependencyTarget(envoy))
                            {
                                BaseType = envoy.GetTypeFromSignatureCache();
                            }
                        }
                    };

                    // Applied immediately so the cycle check below sees the new BaseType, then
                    // attached again as a post-transaction side effect further down.
                    action();

                    // Override and must-call-parent changes are forwarded only when the freshly
                    // assigned BaseType does not lead back to this class; a cyclic hierarchy would
                    // otherwise trigger analysis on settings that can never be resolved.
                    if (!GTypeDefinitionInvalidBaseTypeUtilities.ParticipatesInInheritanceCycle(BaseType, ReferencingEnvoy.MakeRelativeDependencyName(), false))
                    {
                        if (overrideSettingsChanged)
                        {
                            EnlistBaseClassOverrideSettingsChanged();
                        }

                        if (mustCallParentSettingsChanged)
                        {
                            EnlistBaseClassMustCallParentSettingsChanged();
                        }
                    }

                    TransactionManager.AttachNamedPostTransactionSideEffect(this, "UpdateFromBaseTypeChange", action);
                }

                // A typedef type only cares if the dependent changes what it represents or if it is being deleted.
                // Any structural change is propagated to use automatically for hooked up terminals with the base type information
                if ((replacementType.IsTypedef() || PFTypes.IsUserDefinedClass(replacementType)))
                {
                    Action updateAction = () =>
                    {
                        if (!Rooted || !envoy.Rooted)
                        {
                            return;
                        }

                        // A rename is always passed through, even when a data item would reject a
                        // resolve-driven type update.
                        if (!ShouldRejectTypeDefinitionUpdate(envoy) || data.IsForRename) // Rename can be done, but not being resolved
                        {
                            TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(
                                envoy,
                                this,
                                UnderlyingType,
                                data,
                                (t) => { UpdateUnderlyingType(t, false); });
                        }
                    };

                    // Run now and again after the transaction so the underlying type follows the
                    // dependency's final state; dependencies are not re-updated here (false) to
                    // avoid recursion through the properties service.
                    updateAction();
                    TransactionManager.AttachAnonymousPostTransactionSideEffect(this, updateAction);
                }

                if (replacementType.IsFunction())
                {
                    // This is an optimization. Today, callers assume that if we send this
                    // notification chain in its entirety, the downstream service will simply refresh all Strings
                    // being held onto for owned properties, as well as all the other changes enlisted below. However,
                    // the downstream process is still the slow step on loading non-cached cases. We know that if we are
                    // not adding or removing a member function from a class definition (but we still may have "valid" types flowing through in
                    // the source model), that we do not need to reload the UIModel for calling this class definition -
                    // only existing immutable properties will have ever changed or a non-static property which was NOT a part
                    // of the ReferenceSignature for calling the class. Thus this optimization minimizes the number of times that control models
                    // need to be reloaded.
                    if (!currentType.IsClass() || !currentType.GetFunctionNames().Contains(replacementType.GetName()))
                    {
                        EnlistMemberFunctionsPropertyChange();
                    }
                }

                if (isBaseTypeIconChange)
                {
                    if (!GTypeDefinitionInvalidBaseTypeUtilities.ParticipatesInInheritanceCycle(BaseType, ReferencingEnvoy.MakeRelativeDependencyName(), false))
                    {
                        // Do not notify icon change unless we can verify the BaseType signature is a legitimate value
                        NotifyBaseTypeIconChangeToCache();
                    }
                }
            });
        }

        private bool ShouldRejectTypeDefinitionUpdate(Envoy envoy)
        {
            foreach (var item in DataItems)
            {
                if (item.ShouldRejectTypeDefinitionUpdate(envoy))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsBaseTypeDependencyTarget(Envoy envoy)
        {
            return envoy.Rooted && Dependencies.OfType<BaseTypeDependency>(this).Any(d => d.SelectedTargetEnvoy == envoy);
        }

        /// <summary>
        /// Gets the dependency on the base type of this TypeDefinition, if there is one.
        /// </summary>
        private BaseTypeDependency BaseTypeDependency => _dependencies?.OfType<BaseTypeDependency>(this).FirstOrDefault();

        private IEnumerable<FriendDependency> FriendDependencies => _dependencies?.OfType<FriendDependency>(this);

        private void NotifyBaseTypeIconChangeToCache()
        {
            // Only hosts that support object-oriented programming track the icon layer.
            if (Host != null && Host.IsObjectOrientedProgrammingSupported())
            {
                // Let the cache know that something has changed on the icon that needs to be pulled, since the BaseType has changed (either being set or reset to zero)
                TransactionRecruiter.EnlistPropertyChanged(Icon, IconLayerProviderService.IconLayerPropertyName);
            }
        }

        /// <summary>
        /// Overriden to add batch rules specific to Member Functions being added or removed from this definition.
        /// </summary>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);
            rules.Add(new MemberFunctionBatchRule());
            rules.Add(new MemberFunctionUpdatedBatchRule());
            rules.Add(new MemberPropertyAddedOrRemovedBatchRule());
        }

        /// <summary>
        /// Adds a transaction firing the a data type property for this TypeDefinition.
        /// </summary>
        internal void EnlistDataTypePropertyChanged()
        {
            TransactionRecruiter.EnlistPropertyChanged(this, DataTypePropertyName);
        }

        /// <summary>
        /// Adds a transaction firing the property for this TypeDefinition as well as an additional arbitrary one letting the front end
        /// know that the data type of the component did change.
        /// </summary>
        private void EnlistMemberFunctionsPropertyChange()
        {
            EnlistDataTypePropertyChanged(); // Possible useful subclass signature changes
            TransactionRecruiter.EnlistPropertyChanged(this, "MemberFunctions"); // Change the cache signature
        }

        /// <summary>
        /// Adds a transaction to the TransactionRecruiter to trigger semantic analysis when the friends of this TypeDefinition change.
        /// </summary>
        private void EnlistFriendsPropertyChange()
        {
            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, nameof(Friends));
        }

        /// <summary>
        /// Adds transactions to the TransactionRecruiter when the override settings of the base class change.
        /// </summary>
        private void EnlistBaseClassOverrideSettingsChanged()
        {
            // The base type is always reanalysed; the must-override symbol is reanalysed only when
            // overrides are passed on.
            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, nameof(BaseType));
            if (TransferOverrides)
            {
                TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, TypeDefinitionMemberFunction.MustOverridePropertySymbol.Name);
            }
            TransactionRecruiter.EnlistPropertyChanged(this, TypeDefinitionMemberFunction.MustOverridePropertySymbol.Name);
        }

        /// <summary>
        /// Adds transactions to the TransactionRecruiter when the must-call-parent settings of the base class change.
        /// </summary>
        private void EnlistBaseClassMustCallParentSettingsChanged()
        {
            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, nameof(BaseType));
            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, TypeDefinitionMemberFunction.OverridesMustCallParentPropertySymbol.Name);
        }

        /// <summary>
        /// Used by the DynamicPropertiesAdapter to set a datatype associated with this element.
        /// </summary>
        /// <param name="symbol">One of the ValriTor symbols of this element.</param>
        /// <param name="dataType">Type to set.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            if (symbol == UnderlyingTypePropertySymbol)
            {
                UpdateUnderlyingType(dataType, false);
            }
            else if (symbol == BaseTypeSignaturePropertySymbol)
            {
                BaseType = dataType;
            }
        }

        /// <summary>
        /// Used by the DynamicPropertiesAdapter to obtain the native datatype associated with the element.
        /// </summary>
        /// <param name="symbol">One of the ValriTor symbols of this element.</param>
        /// <returns>The type for the underlying element.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            if (symbol == UnderlyingTypePropertySymbol)
            {
                return UnderlyingType;
            }
            else if (symbol == BaseTypeSignaturePropertySymbol)
            {
                return BaseType;
            }

            return ValriTor.Unset;
        }

        #endregion

        /// <inheritdoc/>
        public DependencyCollection Dependencies
        {
            get
            {
                // Built lazily on first access: the type definition targets, plus a base type
                // dependency when the base name calls for one; the collection is stored through
                // the setter delegate.
                if (_dependencies == null)
                {
                    var list = new List<IQualifiedDependency>(TypeDefinitionSupport.GetTypeDefinitionTargets(this));

                    // No base class is indicated by invalid qualified name
                    if (BaseTypeSupport.ShouldAddBaseTypeDependency(BaseTypeQualifiedName))
                    {
                        list.Add(new BaseTypeDependency(this, BaseTypeQualifiedName));
                    }

                    // Now create the collection initialized with all the dependencies we can think of
                    DependencyCollection.Create(this, _setDependencyCollection, list);
                }

                return _dependencies;
            }
        }

        private IEnumerable<Element> SearchableChildElements
        {
            get
            {
                System.Collections.ObjectModel.Collection<Type> ignoreList = new System.Collections.ObjectModel.Collection<Type>
                {
                    typeof(DataItem),
                    typeof(Icon),
                    typeof(EmptyDiagramUnplacedItems)
                };
                foreach (var component in Components)
                {
                    // Data items, icons and unplaced-item holders are left out of search results.
                    if (!ignoreList.All(type => !type.IsInstanceOfType(component)))
                    {
                        continue;
                    }
                    yield return component;
                }
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var searchService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchService == null)
                {
                    searchService = new DefaultSearchableService(this);
                }

                searchService.ChildElements = this.SearchableChildElements;
                searchService.IsRootElementForEditor = true;
                searchService.Searchable = false;
                searchService.EditorRootDisplayName = LocalizedStrings.MemberListEditorRootName;
                searchService.SearchStyle = SearchStyleTypes.Both | SearchStyleTypes.MRUList;

                return new QueryResult<T>(searchService as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc/>
        public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            using (var enumerator = toMerge.OfType<TypeDefinitionMemberFunction>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var newFunction = enumerator.Current;

                    // Each dragged function is checked in turn and the first failure throws, so
                    // the merge is all or nothing.
                    if (ReferencingEnvoy.Project.IsNewAndUnsaved)
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_ProjectNotSaved);
                    }

                    var target = ParentScope.Resolve(newFunction.Target);
                    if (target.Any(IsFileExternalToProject))
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_DraggingLinkedFileToTypeDefinition);
                    }

                    if (target.Any(IsUnderThisTypeDefinition))
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionAlreadyOwnedByThisTypedef);
                    }

                    // If any primary file models are unsaved, then we don't have enough information to complete this
                    // operation, so just head into the task completion source and tell it the user disallowed it.
                    if (target.Any(envoy => envoy.IsNewAndUnsaved || IsDirtySourceFile(envoy)))
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionNotSaved);
                    }

                    // Names are compared without regard to case, because the function file lands
                    // in the same folder as the others.
                    if (MemberFunctions.Any(existing => existing.Target.Last.Equals(newFunction.Target.Last, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionConflictsWithExisting);
                    }

                    var storageManager = ReferencingEnvoy.Project.StorageManager;
                    var directory = storageManager.GetDirectory(ReferencingEnvoy.GetFilePath());
                    // A file of the same name already in the type definition's folder would clash
                    // with the move that follows.
                    if (storageManager.FileExists(newFunction.Target.Last, directory))
                    {
                        throw new UserVisibleException(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionConflictsWithFileInItemFolder);
                    }
                }
            }

            return base.Merge(resolver, toMerge);
        }

        private bool IsFileExternalToProject(Envoy envoy)
        {
            return !envoy.Project.DoesPathExistUnderProject(envoy.GetFilePath());
        }

        private bool IsUnderThisTypeDefinition(Element element)
        {
            var envoy = element.ElementServices.ReferencingEnvoy;
            var siblingEnvoy = envoy?.ReferenceDefinition as TypeDefinition;
            // Walks up the owner chain, so a function nested at any depth under this definition
            // counts as owned.
            return (siblingEnvoy != null && siblingEnvoy == this) ||
                   (element.Owner != null && IsUnderThisTypeDefinition(element.Owner));
        }

        private static bool IsDirtySourceFile(Envoy envoy)
        {
            var notificationService = envoy.QueryService<IDirtyStateNotificationService>().FirstOrDefault();
            return notificationService?.IsDirty ?? false;
        }
    }
}
