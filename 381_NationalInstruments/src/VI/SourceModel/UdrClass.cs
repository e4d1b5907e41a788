/*
 * Models one class as a source-model type definition. Its settings live in private fields, and
 * each setter enlists the old and new value with the transaction recruiter before assigning, so
 * the change can be rolled back through a callback that writes the field directly. Its content
 * lives as child components found by type: properties, filters, events, argument lists, the
 * property panel, native registration, base-class and interface references, and the batch
 * function. Each persisted setting is paired with a static PropertySymbol that names its getter,
 * setter, serializer and default. ObjectType drives the built type's refnum kind and its default
 * value, and SelfAndAncestorClasses walks inheritance by following base-class dependencies from
 * envoy to envoy.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DataValues;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.Restricted;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Dfir;

    public class UdrClass : TypeDefinition, IUdrElement
    {
        /// <summary>
        /// Registers Create as the parser factory for the "UdrClass" element in the LabVIEW.VI XML
        /// namespace. XmlElementName returns the same name and namespace, so the name written on
        /// save matches the one the parser looks for on load.
        /// </summary>
        [Persistence.XmlParserFactoryMethodAttribute("UdrClass", "http://www.ni.com/LabVIEW.VI")]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [EnableDefinitionLinking(false)]
        public static UdrClass Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are both needed before the instance is handed out, because
            // Init runs base initialization and, for a new referenced file, adds the default
            // native registration component.
            UdrClass definition = new UdrClass();
            definition.Init(elementCreateInfo);
            return definition;
        }

        public new const string ModelDefinitionTypeString = "NationalInstruments.VI.SourceModel.UdrClass";
        public const string ElementName = "UdrClass";

        /// <summary>
        /// One instance is shared by all classes. It gets each element's localizable-content key
        /// from UdrIdentifier, which is the last segment of the class name. QueryService hands it
        /// out for ILocalizableContentService.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(e => e.To<UdrClass>().UdrIdentifier);

        private string _defaultFilterIdentifier;

        /// <summary>
        /// Exposes DefaultFilterIdentifier to persistence as a string, with null as the persisted
        /// default.
        /// </summary>
        public static readonly PropertySymbol DefaultFilterIdentifierPropertySymbol = ExposeStaticProperty<UdrClass>(
            "DefaultFilterIdentifier",
            obj => obj.DefaultFilterIdentifier,
            (obj, value) => obj.DefaultFilterIdentifier = (string)value,
            Persistence.PropertySerializers.StringSerializer,
            defaultPersistedValue: null);

        /// <summary>
        /// Get or Set the Filter ID for the default filter of the UDR class.
        /// </summary>
        public string DefaultFilterIdentifier
        {
            get
            {
                return _defaultFilterIdentifier;
            }

            set
            {
                // The equality check skips unchanged assignments, so assigning the current value
                // records no transaction item.
                if (_defaultFilterIdentifier != value)
                {
                    // The callback writes the field directly instead of going through the setter,
                    // so restoring a value enlists nothing new. The Visual hint marks this as a
                    // display-level change, unlike the Semantic hint used for ObjectType or
                    // IsStatic. The field is assigned only after the item is enlisted.
                    TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        nameof(DefaultFilterIdentifier),
                        _defaultFilterIdentifier,
                        value,
                        (v, _) =>
                        {
                            _defaultFilterIdentifier = v;
                        },
                        TransactionHints.Visual);
                    _defaultFilterIdentifier = value;
                }
            }
        }

        private QualifiedName _deploymentDependencyName;

        public static readonly PropertySymbol DeploymentDependencyNamePropertySymbol = ExposeStaticProperty<UdrClass>(
            "DeploymentDependencyName",
            obj => obj.DeploymentDependencyName,
            (obj, value) => obj.DeploymentDependencyName = (QualifiedName)value,
            Persistence.PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        /// <summary>
        /// Gets and sets the name of the class dependeny.
        /// </summary>
        public QualifiedName DeploymentDependencyName
        {
            get
            {
                return _deploymentDependencyName;
            }
            set
            {
                // This setter has no equality check, so every assignment enlists a Semantic item,
                // even when the new name equals the old one.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(DeploymentDependencyName),
                    _deploymentDependencyName,
                    value,
                    (v, _) =>
                    {
                        _deploymentDependencyName = v;
                    },
                    TransactionHints.Semantic);
                _deploymentDependencyName = value;
            }
        }

        /// <summary>
        /// Gets the bubble refnum kind as determined by the UDR class and the native registration information
        /// (the latter is only consulted if the obect type is "Tag").
        /// The return value of this property is an int but really is a CGUdrKind value.
        /// </summary>
        internal int RefnumKind
        {
            get
            {
                // Only Tag classes consult the native registration; Native and Sre classes always
                // pass false to the kind mapping.
                bool existsRegistration = false;
                if (this.ObjectType == RefnumOrTag.Tag)
                {
                    UdrNativeRegistrationInformation info = this.NativeRegistrationInformation;
                    // A registration counts only when all three function names are non-empty. For
                    // example, flatten and unflatten set but flatten-duplicate empty gives false,
                    // which is the same result as having no registration.
                    existsRegistration = !info.FlattenFunction.IsEmpty()
                        && !info.UnflattenFunction.IsEmpty()
                        && !info.FlattenDuplicateFunction.IsEmpty();
                }
                // The mapping returns an enum, which is cast to int here; callers must cast it
                // back to read the kind.
                return (int)UdrNativeExecutionHelper.ObjectTypeToCGUdrKind(this.ObjectType, existsRegistration);
            }
        }

        /// <summary>
        /// Gets the UdrDefinition containing this class.
        /// </summary>
        public UdrDefinition UdrDefinition
        {
            get
            {
                // The containing definition is found through the owning file's main definition,
                // not through the parent chain, so it depends on this class being placed in a
                // file.
                return this.File.MainDefinition.To<UdrDefinition>();
            }
        }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        public QualifiedName NamespaceName
        {
            get
            {
                // The namespace is taken from the parent scope's name, so it changes whenever that
                // scope is renamed.
                return this.ParentScope.Name;
            }
        }

        /// <summary>
        /// Gets or sets the type of this definition.
        /// </summary>
        [Obsolete("See the notes on TypeDefinition.CreateType for alternatives to this property; call CreateType in the uncommon case where you need to rebuild the type from the current source model state.", false)]
        public override ValriTor DataType
        {
            get
            {
                // Each read builds a new type through CreateType; nothing is cached, so repeated
                // reads repeat the build.
                return this.CreateType();
            }
        }

        /// <summary>
        /// Creates an ValriTor that represents this definition.
        /// </summary>
        public override ValriTor CreateType()
        {
            // All type construction is delegated to UdrTypeBuilding, which receives the whole
            // class and so can read ObjectType, the references and the components.
            return UdrTypeBuilding.BuildClassType(this);
        }

        /// <summary>
        /// Gets the default value based on the given <see cref="DataItem" />.
        /// </summary>
        protected override object GetDefaultValueCore(IEnumerable<DataItem> dataItems)
        {
            // The dataItems argument is ignored; the default depends only on ObjectType: Native
            // gives default(Refnum), Sre gives an empty string, and Tag gives a TagRefnum built
            // from an empty string.
            switch (this.ObjectType)
            {
                case RefnumOrTag.Native:
                    return default(Refnum);

                case RefnumOrTag.Sre:
                    return string.Empty;

                case RefnumOrTag.Tag:
                    return new TagRefnum(string.Empty);
            }

            // Reached only for an ObjectType outside the three handled cases, such as an integer
            // cast to RefnumOrTag that names no member.
            throw new ArgumentException("Unexpected RefnumOrTag value while getting default value for refnum type.");
        }

        /// <summary>
        /// Gets a value indicating whether or not the definition the element creates supports caching.
        /// </summary>
        protected override bool IsCacheableDefinition
        {
            get
            {
                // Always false, so the base type treats definitions made from this element as
                // non-cacheable.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the underlying NI Type.  The setter is not supported here.
        /// </summary>
        public override ValriTor UnderlyingType
        {
            get
            {
                // Both accessors throw for every class. The class's type is available only from
                // CreateType.
                throw new NotSupportedException("cannot get underlying type of udr class");
            }

            set
            {
                throw new NotSupportedException("cannot set underlying type of udr class");
            }
        }

        public override bool RequiresRootControl
        {
            get
            {
                return false;
            }
        }

        public override Envoy Scope
        {
            get
            {
                // Returns the first envoy listed on the referencing envoy, or null when that list
                // is empty.
                return this.ReferencingEnvoy.Envoys.FirstOrDefault();
            }
        }

        public override bool IsValid
        {
            get
            {
                // If in RCX we must have a valid library dependency.
                if (RcxKeywords.IsUnderRcxRepository(this.ReferencingEnvoy))
                {
                    // Inside an RCX repository, every TypeDefinitionDependency must have a
                    // selected target envoy. All returns true on an empty sequence, so a class
                    // with no such dependencies is valid. Outside such a repository the class is
                    // always valid.
                    return this.AllDependencies.OfType<TypeDefinitionDependency>().All(d => d.SelectedTargetEnvoy != null);
                }
                return true;
            }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Fills the specified rules collection with the <see cref="ModelBatchRule"/> for this element.
        /// </summary>
        /// <param name="rules">The list that new rules should be added to.</param>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // The base rules go first, then the two panel rules are appended, so rules from the
            // base type come before these in the collection.
            base.CreateBatchRules(rules);
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new PanelBatchRule());
        }

        public IEnumerable<UdrProperty> Properties
        {
            get
            {
                // This and the following three collections are lazy filters over Components by
                // runtime type. They are re-evaluated on each enumeration, keep component order,
                // and reflect components added afterwards.
                return this.Components.OfType<UdrProperty>();
            }
        }

        public IEnumerable<UdrFilter> Filters
        {
            get
            {
                return this.Components.OfType<UdrFilter>();
            }
        }

        public IEnumerable<UdrEvent> Events
        {
            get
            {
                return this.Components.OfType<UdrEvent>();
            }
        }

        public IEnumerable<UdrArgumentList> ArgumentLists
        {
            get
            {
                return this.Components.OfType<UdrArgumentList>();
            }
        }

        public UdrPropertyPanel PropertyPanel
        {
            get
            {
                // Reading this property can change the model: when no panel exists, an empty one
                // is created and added. Later reads find and return that same component.
                UdrPropertyPanel panel = this.Components.OfType<UdrPropertyPanel>().FirstOrDefault();
                if (panel == null)
                {
                    panel = UdrPropertyPanel.Create(ElementCreateInfo.ForNew);
                    AddComponent(panel);
                }
                return panel;
            }
        }

        /// <summary>
        /// The object type of this class.
        /// </summary>
        private RefnumOrTag _objectType = RefnumOrTag.Tag;

        /// <summary>
        /// Gets or sets the object type of this class.
        /// </summary>
        public RefnumOrTag ObjectType
        {
            get
            {
                return _objectType;
            }
            set
            {
                // ObjectType feeds CreateType, GetDefaultValueCore and RefnumKind, so a change
                // here alters the built type and the default value. That is why the change is
                // enlisted as Semantic.
                if (_objectType != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<RefnumOrTag>(
                        this,
                        nameof(UdrClass.ObjectType),
                        _objectType,
                        value,
                        (v, _) => _objectType = v,
                        TransactionHints.Semantic);
                    _objectType = value;
                }
            }
        }

        /// <summary>
        /// Gets this class followed by its ancestor classes along the inheritance chain.
        /// </summary>
        public IEnumerable<UdrClass> SelfAndAncestorClasses
        {
            get
            {
                // An iterator: nothing runs until enumeration. Each pass yields the class at the
                // current envoy, then moves to the envoy of that class's base-class dependency.
                // The walk ends when a level has no base-class reference, its dependency is null,
                // or the next envoy cannot be found.
                for (Envoy current = this.ReferencingEnvoy; current != null;)
                {
                    // Assumes every envoy on the chain references a UdrClass definition, since
                    // each level's base-class reference is read from the converted value.
                    UdrClass currentInheritanceLevel = current.ReferenceDefinition.To<UdrClass>();
                    yield return currentInheritanceLevel;

                    UdrBaseClassReference baseClassReference = currentInheritanceLevel.BaseClassReference;
                    if (baseClassReference == null)
                    {
                        yield break;
                    }

                    // The read lock covers only reading the dependency and resolving the next
                    // envoy. It is released before the next yield, so no lock is held while the
                    // caller processes a level.
                    using (baseClassReference.AcquireModelReadLock())
                    {
                        Dependency indirectDependency = baseClassReference.Dependency;
                        if (indirectDependency == null)
                        {
                            yield break;
                        }
                        // The selected target envoy is preferred. Otherwise the search runs over
                        // the associated class envoys of this starting class's UdrDefinition,
                        // matching relative dependency names against the target name. A miss
                        // leaves current null, which ends the loop.
                        current = indirectDependency.SelectedTargetEnvoy ??
                            UdrDefinition.AssociatedClassEnvoys.FirstOrDefault(e => e.MakeRelativeDependencyName() == indirectDependency.TargetName);
                    }
                }
            }
        }

        internal UdrBaseClassReference BaseClassReference
        {
            get
            {
                // Base-class and interface references share one component type and differ only in
                // ReferencesInterface. The base class is the first reference with the flag false;
                // InterfaceReferences holds all references with it true.
                return this.Components.OfType<UdrBaseClassReference>().
                    FirstOrDefault(r => !r.ReferencesInterface);
            }
        }

        internal IEnumerable<UdrBaseClassReference> InterfaceReferences
        {
            get
            {
                return this.Components.OfType<UdrBaseClassReference>().
                    Where(r => r.ReferencesInterface);
            }
        }
        public QualifiedName BaseClassName
        {
            get
            {
                // Returns QualifiedName.Empty when there is no base-class reference, so callers
                // never get null here.
                return this.BaseClassReference?.DependencyTarget ?? QualifiedName.Empty;
            }
            set
            {
                QualifiedName dependencyTarget = value;
                UdrBaseClassReference baseClassReference = this.BaseClassReference;
                // Clearing an absent base class is a no-op, so no component is created only to be
                // removed again.
                if (baseClassReference == null && dependencyTarget.IsEmpty)
                {
                    return;
                }

                if (baseClassReference == null)
                {
                    // The false argument makes a non-interface reference, which is the kind
                    // BaseClassReference later finds.
                    baseClassReference = UdrBaseClassReference.CreateForNew(false);
                    this.AddComponent(baseClassReference);
                }
                // The target is assigned even when it is empty and the reference is then removed.
                // For example, setting "A.B" creates or retargets the reference, and a later set
                // to Empty assigns Empty and then removes the component.
                baseClassReference.DependencyTarget = value;

                if (dependencyTarget.IsEmpty)
                {
                    this.RemoveComponent(baseClassReference);
                }
            }
        }

        public QualifiedName ImplementedClassName
        {
            get
            {
                // Only the first interface reference is read or changed; any further interface
                // references are left untouched by this property.
                return this.InterfaceReferences.FirstOrDefault()?.DependencyTarget ?? QualifiedName.Empty;
            }
            set
            {
                QualifiedName dependencyTarget = value;
                UdrBaseClassReference interfaceReference = this.InterfaceReferences.FirstOrDefault();

                if (interfaceReference == null && dependencyTarget.IsEmpty)
                {
                    return;
                }

                if (interfaceReference == null)
                {
                    // The true argument marks the new reference as an interface reference, so
                    // BaseClassReference never picks it up.
                    interfaceReference = UdrBaseClassReference.CreateForNew(true);
                    this.AddComponent(interfaceReference);
                }
                interfaceReference.DependencyTarget = value;

                if (dependencyTarget.IsEmpty)
                {
                    this.RemoveComponent(interfaceReference);
                }
            }
        }
        /// <summary>
        /// Persists the batch function with NonObservingIdentifierReferenceSerializer, a null
        /// default and no visibility attributes.
        /// </summary>
        public static readonly PropertySymbol BatchFunctionPropertySymbol = ExposeStaticProperty<UdrClass>(
            "BatchFunction",
            obj => obj.BatchFunction,
            (obj, value) => obj.BatchFunction = (UdrFunction)value,
            Persistence.PropertySerializers.NonObservingIdentifierReferenceSerializer,
            defaultPersistedValue: null,
            visibility: PropertySymbolAttributes.None,
            propertyInformation: UdrLocalizedStrings.BatchFunction);

        private UdrFunction _batchFunction;
        public UdrFunction BatchFunction
        {
            get
            {
                return _batchFunction;
            }
            set
            {
                // When the function is swapped, the old one is removed from the components and the
                // new one added as a child before the field change is enlisted. The enlisted
                // callback restores only the field, not the component membership.
                if (_batchFunction != value)
                {
                    // Remove element from its current parent if it has one
                    if (_batchFunction != null)
                    {
                        this.RemoveComponent(_batchFunction);
                    }

                    // Add the element as a child.
                    if (value != null)
                    {
                        this.AddComponent(value);
                    }

                    TransactionRecruiter.EnlistPropertyItem<UdrFunction>(
                    this,
                        nameof(UdrClass.BatchFunction),
                        _batchFunction,
                        value,
                        (v, _) => _batchFunction = v,
                        TransactionHints.Semantic);
                    _batchFunction = value;
                }
            }
        }

        /// <summary>
        /// Exposes the names through StringEnumerableSerializer; unlike the other symbols, no
        /// default value is given.
        /// </summary>
        public static readonly PropertySymbol GenericParameterNamesPropertySymbol = ExposeStaticProperty<UdrClass>(
            "GenericParameterNames",
            obj => obj.GenericParameterNames,
            (obj, value) => obj.GenericParameterNames = (IEnumerable<string>)value,
Persistence.PropertySerializers.StringEnumerableSerializer);

        private HashSet<string> _genericParameterNames;
        public IEnumerable<string> GenericParameterNames
        {
            get
            {
                return _genericParameterNames;
            }

            set
            {
                // Null or empty input is stored as null, so the getter returns null rather than an
                // empty sequence. Other input is copied into a HashSet, which drops duplicates;
                // for example ["T","U","T"] becomes {T,U}. HashSet does not promise to keep the
                // input order.
                var newGenericParameterNames = value != null && value.Any() ? value.ToHashSet() : null;

                // There is no equality check, so every assignment enlists an item, including one
                // that sets the same names again.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(GenericParameterNames),
                    _genericParameterNames,
                    newGenericParameterNames,
                    (v, _) =>
                    {
                        _genericParameterNames = v;
                    },
                    TransactionHints.Semantic);

                _genericParameterNames = newGenericParameterNames;
            }
        }

        /// <summary>
        /// Gets and sets the help description for this class.
        /// </summary>
        private string _helpDescription;

        /// <summary>
        /// HelpDescription, LongName and ShortName carry LocalizableContent visibility; HelpDomain
        /// does not, and it is given no explicit persisted default.
        /// </summary>
        public static readonly PropertySymbol HelpDescriptionPropertySymbol = ExposeStaticProperty<UdrClass>(
            "HelpDescription",
            obj => obj.HelpDescription,
            (obj, value) => obj.HelpDescription = (string)value,
            Persistence.PropertySerializers.StringSerializer,
            defaultPersistedValue: null,
            visibility: PropertySymbolAttributes.LocalizableContent,
            propertyInformation: UdrLocalizedStrings.HelpDescription);

        public string HelpDescription
        {
            get
            {
                return _helpDescription;
            }
            set
            {
                // The equality check on this and the remaining flag and string setters skips
                // enlisting when the value is unchanged.
                if (_helpDescription != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<string>(
                    this,
                    nameof(UdrClass.HelpDescription),
                    _helpDescription,
                    value,
                    (v, _) => _helpDescription = v,
                    TransactionHints.Semantic);
                    _helpDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the help domain for this class.
        /// </summary>
        private string _helpDomain;

        public static readonly PropertySymbol HelpDomainPropertySymbol = ExposeStaticProperty<UdrClass>(
            "HelpDomain",
            obj => obj.HelpDomain,
            (obj, value) => obj.HelpDomain = (string)value,
            Persistence.PropertySerializers.StringSerializer,
            propertyInformation: UdrLocalizedStrings.HelpDomain);

        public string HelpDomain
        {
            get
            {
                return _helpDomain;
            }
            set
            {
                if (_helpDomain != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<string>(
                    this,
                    nameof(UdrClass.HelpDomain),
                    _helpDomain,
                    value,
                    (v, _) => _helpDomain = v,
                    TransactionHints.Semantic);
                    _helpDomain = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the value that determines whether this class is an interface.
        /// </summary>
        private bool _isInterface;

        /// <summary>
        /// Persisted as a Boolean with false as the default, matching the field's initial value.
        /// </summary>
        public static readonly PropertySymbol IsInterfacePropertySymbol = ExposeStaticProperty<UdrClass>(
            "IsInterface",
            obj => obj.IsInterface,
            (obj, value) => obj.IsInterface = (bool)value,
            Persistence.PropertySerializers.BooleanSerializer,
            false,
            propertyInformation: UdrLocalizedStrings.IsInterface);

        public bool IsInterface
        {
            get
            {
                return _isInterface;
            }
            set
            {
                if (_isInterface != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                    this,
                    nameof(UdrClass.IsInterface),
                    _isInterface,
                    value,
                    (v, _) => _isInterface = v,
                    TransactionHints.Semantic);
                    _isInterface = value;
                }
            }
        }
        public static readonly PropertySymbol LongNamePropertySymbol = ExposeStaticProperty<UdrClass>(
            "LongName",
            obj => obj.LongName,
            (obj, value) => obj.LongName = (string)value,
            Persistence.PropertySerializers.StringSerializer,
            defaultPersistedValue: null,
            visibility: PropertySymbolAttributes.LocalizableContent,
            propertyInformation: UdrLocalizedStrings.LongName);

        /// <summary>
        /// Gets and sets the long name of the UDR Class.
        /// </summary>
        private string _longName;

        public string LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                if (_longName != value)
                {
                    // Both display names use the Visual hint, while the help text and flags such
                    // as IsInterface and IsStatic use Semantic.
                    TransactionRecruiter.EnlistPropertyItem<string>(
                    this,
                    nameof(UdrClass.LongName),
                    _longName,
                    value,
                    (v, _) => _longName = v,
                    TransactionHints.Visual);
                    _longName = value;
                }
            }
        }

        /// <summary>
        /// ObjectType is persisted through IntegerSerializer, with Tag as the default, matching the
        /// field initializer.
        /// </summary>
        public static readonly PropertySymbol ObjectTypeSymbol = ExposeStaticProperty<UdrClass>(
            "ObjectType",
            obj => obj.ObjectType,
            (obj, value) => obj.ObjectType = (RefnumOrTag)value,
            Persistence.PropertySerializers.IntegerSerializer,
            RefnumOrTag.Tag);

        public static readonly PropertySymbol ShortNamePropertySymbol = ExposeStaticProperty<UdrClass>(
            "ShortName",
            obj => obj.ShortName,
            (obj, value) => obj.ShortName = (string)value,
            Persistence.PropertySerializers.StringSerializer,
            defaultPersistedValue: null,
            visibility: PropertySymbolAttributes.LocalizableContent,
            propertyInformation: UdrLocalizedStrings.ShortName);

        /// <summary>
        /// Gets and sets the short name of the UDR Class.
        /// </summary>
        private string _shortName;

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                if (_shortName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<string>(
                    this,
                    nameof(UdrClass.ShortName),
                    _shortName,
                    value,
                    (v, _) => _shortName = v,
                    TransactionHints.Visual);
                    _shortName = value;
                }
            }
        }
        /// <summary>
        /// SortProperties is persisted as a Boolean with false as the default and no visibility
        /// attributes.
        /// </summary>
        public static readonly PropertySymbol SortPropertiesPropertySymbol = ExposeStaticProperty<UdrClass>(
            "SortProperties",
            obj => obj.SortProperties,
            (obj, value) => obj.SortProperties = (bool)value,
            Persistence.PropertySerializers.BooleanSerializer,
            defaultPersistedValue: false,
            visibility: PropertySymbolAttributes.None,
            propertyInformation: UdrLocalizedStrings.SortProperties);

        /// <summary>
        /// Gets and sets the value that determines whether this class should sort its properties or not.
        /// </summary>
        private bool _sortProperties;

        public bool SortProperties
        {
            get
            {
                return _sortProperties;
            }
            set
            {
                if (_sortProperties != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                    this,
                    nameof(UdrClass.SortProperties),
                    _sortProperties,
                    value,
                    (v, _) => _sortProperties = v,
                    TransactionHints.Visual);
                    _sortProperties = value;
                }
            }
        }

        /// <summary>
        /// Persisted with false as the default and no property information, so no localized
        /// description is attached.
        /// </summary>
        public static readonly PropertySymbol IncludeFilterInRightRailPropertySymbol = ExposeStaticProperty<UdrClass>(
            "IncludeFilterInRightRail",
            obj => obj.IncludeFilterInRightRail,
            (obj, value) => obj.IncludeFilterInRightRail = (bool)value,
Persistence.PropertySerializers.BooleanSerializer,
            defaultPersistedValue: false);

        /// <summary>
        /// Gets and sets the value that determines whether the filter should be included in the right rail or not by default
        /// </summary>
        private bool _includeFilterInRightRail;

        public bool IncludeFilterInRightRail
        {
            get
            {
                return _includeFilterInRightRail;
            }
            set
            {
                if (_includeFilterInRightRail != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                    this,
                    nameof(UdrClass.IncludeFilterInRightRail),
                    _includeFilterInRightRail,
                    value,
                    (v, _) =>
                    {
                        _includeFilterInRightRail = v;
                    },
                TransactionHints.Visual);
                    _includeFilterInRightRail = value;
                }
            }
        }
        /// <summary>
        /// IsStatic is persisted as a Boolean with false as the default; its changes are enlisted
        /// as Semantic.
        /// </summary>
        public static readonly PropertySymbol IsStaticPropertySymbol = ExposeStaticProperty<UdrClass>(
            "IsStatic",
            obj => obj.IsStatic,
            (obj, value) => obj.IsStatic = (bool)value,
Persistence.PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Gets and sets the value that determines whether the class is static or not.
        /// </summary>
        private bool _isStatic;

        public bool IsStatic
        {
            get
            {
                return _isStatic;
            }
            set
            {
                if (_isStatic != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                    this,
                    nameof(UdrClass.IsStatic),
                    _isStatic,
                    value,
                    (v, _) =>
                    {
                        _isStatic = v;
                    },
                TransactionHints.Semantic);
                    _isStatic = value;
                }
            }
        }

        public override IMessageGroupScope MessageScope
        {
            get
            {
                // Messages for this class are grouped under its referencing envoy rather than
                // under the element itself.
                return this.ReferencingEnvoy;
            }
        }

        /// <summary>
        /// Adds a property to this class.
        /// </summary>
        public void AddProperty(UdrProperty property)
        {
            // These Add methods all call AddComponent without checks, so duplicates are not
            // rejected. The typed collections above pick up each added item by its runtime type.
            this.AddComponent(property);
        }

        /// <summary>
        /// Adds an argument list to this class.
        /// </summary>
        public void AddArgumentList(UdrArgumentList argumentList)
        {
            this.AddComponent(argumentList);
        }

        /// <summary>
        /// Adds an event list to this class.
        /// </summary>
        public void AddEvent(UdrEvent udrEvent)
        {
            this.AddComponent(udrEvent);
        }

        /// <summary>
        /// Adds a filter to this class.
        /// </summary>
        public void AddFilter(UdrFilter udrFilter)
        {
            this.AddComponent(udrFilter);
        }

        /// <summary>
        /// Inserts <paramref name="content"/> at the given <paramref name="index"/> (-1 == append).
        /// </summary>
        /// <param name="index">The index to insert the new content at (-1 == append)</param>
        /// <param name="content">the content to insert</param>
        public void InsertUdrContent<T>(int index, T content) where T : UdrContent
        {
            // Passes the index and content unchanged to InsertComponentOfType<T>; the meaning of
            // -1 comes from that method.
            InsertComponentOfType<T>(index, content);
        }

        /// <summary>
        /// Gets the native registrations for this refnum.
        /// </summary>
        public UdrNativeRegistrationInformation NativeRegistrationInformation
        {
            get
            {
                // Returns the first registration component, or null when none is present.
                return this.Components.OfType<UdrNativeRegistrationInformation>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Initializes this element prior to it being inserted into its containment hierarchy.
        /// </summary>
        /// <param name="info">Passing <see langword="null"/> initializes a new element,
        /// otherwise it must be a reference to an existing file</param>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs first. Only a new referenced file gets a default
            // registration, so a loaded class keeps the registration it was saved with.
            base.Init(info);

            // Add default Native Registration node for a new class.
            if (info.IsForNewReferencedFile())
            {
                this.AddComponent(UdrNativeRegistrationInformation.Create(ElementCreateInfo.ForNew));
            }
        }

        /// <summary>
        /// Gets or sets the UDR identifier.
        /// This is the small name of the UDR Class.
        /// </summary>
        public string UdrIdentifier
        {
            get
            {
                // The identifier is only the last segment of Name, so two classes in different
                // namespaces can share one.
                return this.Name.Last;
            }
            set
            {
                // Null or empty values are ignored with no error. Otherwise the referencing envoy
                // is renamed to a QualifiedName built from the value alone.
                if (!string.IsNullOrEmpty(value))
                {
                    this.ReferencingEnvoy.Name = new QualifiedName(value);
                }
            }
        }

        /// <summary>
        /// Resolves a <see cref="QualifiedName"/> to an <see cref="Envoy"/> in the correct target scope. This
        /// function is designed to be passed into the deploymentDependency element in connection with the
        /// DependencyTargetter class.
        /// </summary>
        internal static Envoy ResolveDeploymentDependencyName(Element dependencySource, Envoy udrClassEnvoy)
        {
            // Returns null when the envoy does not reference a UdrClass or when the class has no
            // deployment dependency name.
            UdrClass udrClass = udrClassEnvoy.ReferenceDefinition as UdrClass;
            if (udrClass == null || udrClass.DeploymentDependencyName.IsEmpty)
            {
                return null;
            }
            // The name is resolved in the target scope that owns dependencySource, not the class,
            // so the same class can resolve to different envoys from different sources. The first
            // local match is returned, or null when there is none.
            ITargetScope owningTargetScope = dependencySource.GetOwningTargetScope();
            return owningTargetScope.Scope.LocalResolve(udrClass.DeploymentDependencyName).FirstOrDefault();
        }

        /// <summary>
        /// Gets the service of the type specified.
        /// </summary>
        /// <typeparam name="T">The type for which to query.</typeparam>
        /// <returns>a <see cref="QueryResult"/> containing the service.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only ILocalizableContentService is answered here, with the shared static service;
            // every other service type is looked up by the base type.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }
            return base.QueryService<T>();
        }
    }
}
