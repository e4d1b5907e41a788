/*
 * Models a user-defined refnum class in the source model: its persisted settings, its member
 * elements, and its links to a base class and to interfaces. Each settable property has a static
 * property symbol for serialization, and its setter enlists the old and new values with the
 * transaction recruiter before storing them. Base-class and interface names are not kept in fields
 * but in UdrBaseClassReference components, which the name setters add and remove.
 * CalculateAncestors follows those components from envoy to envoy to yield the inheritance chain.
 * ObjectType decides the default value, the fallback control and the native refnum kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents to a class defined in an encapsulation.
    /// </summary>
    public class UdrClass : TypeDefinition, IUdrElement
    {
        /// <summary>
        /// A string representing the the ModelDefinition type of this element
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.VI.SourceModel.UdrClass";

        /// <summary>
        /// The type associated with this definition
        /// </summary>
        public override BindingKeyword ModelDefinitionType { get; } = new BindingKeyword(ModelDefinitionTypeString, null);
        /// <summary>
        /// The element name used for serialization
        /// </summary>
        public const string ElementName = "UdrClass";

        #region Property Symbols

        /// <summary>
        /// The getter and setter lambdas go through the BatchFunction property, so setting the
        /// value via this symbol also moves the function in and out of the component list.
        /// </summary>
        public static readonly PropertySymbol BatchFunctionPropertySymbol = ExposeStaticProperty<UdrClass>("BatchFunction", obj => obj.BatchFunction, (obj, value) => obj.BatchFunction = (UdrFunction) value, PropertySerializers.NonObservingIdentifierReferenceSerializer, null, PropertySymbolAttributes.None, UdrLocalizedStrings.BatchFunction);


        /// <summary>
        /// The setter lambda goes through GenericParameterNames, which stores a HashSet. Values
        /// read back may come in a different order, with duplicates dropped.
        /// </summary>
        public static readonly PropertySymbol GenericParameterNamesPropertySymbol = ExposeStaticProperty<UdrClass>("GenericParameterNames", obj => obj.GenericParameterNames, (obj, value) => obj.GenericParameterNames = (IEnumerable<string>)value, PropertySerializers.StringEnumerableSerializer, null);


        public static readonly PropertySymbol HelpDescriptionPropertySymbol = ExposeStaticProperty<UdrClass>("HelpDescription", obj => obj.HelpDescription, (obj, value) => obj.HelpDescription = (string) value, PropertySerializers.StringSerializer, null, (PropertySymbolAttributes)8, UdrLocalizedStrings.HelpDescription);


        public static readonly PropertySymbol HelpDomainPropertySymbol = ExposeStaticProperty<UdrClass>("HelpDomain", obj => obj.HelpDomain, (obj, value) => obj.HelpDomain = (string) value, PropertySerializers.StringSerializer, null, PropertySymbolAttributes.None, UdrLocalizedStrings.HelpDomain);


        /// <summary>
        /// The default of false matches the uninitialized _isInterface field, so a new class and
        /// the symbol agree.
        /// </summary>
        public static readonly PropertySymbol IsInterfacePropertySymbol = ExposeStaticProperty<UdrClass>("IsInterface", obj => obj.IsInterface, (obj, value) => obj.IsInterface = (bool) value, PropertySerializers.BooleanSerializer, false, PropertySymbolAttributes.None, UdrLocalizedStrings.IsInterface);


        public static readonly PropertySymbol LongNamePropertySymbol = ExposeStaticProperty<UdrClass>("LongName", obj => obj.LongName, (obj, value) => obj.LongName = (string) value, PropertySerializers.StringSerializer, null, (PropertySymbolAttributes)8, UdrLocalizedStrings.LongName);


        /// <summary>
        /// The enum value is persisted with the integer serializer. Its default of TagRefnum
        /// matches the initializer of _objectType, so a freshly created class reports the symbol
        /// default.
        /// </summary>
        public static readonly PropertySymbol ObjectTypeSymbol = ExposeStaticProperty<UdrClass>("ObjectType", obj => obj.ObjectType, (obj, value) => obj.ObjectType = (RefnumOrTag) value, PropertySerializers.IntegerSerializer, RefnumOrTag.TagRefnum);


        public static readonly PropertySymbol ShortNamePropertySymbol = ExposeStaticProperty<UdrClass>("ShortName", obj => obj.ShortName, (obj, value) => obj.ShortName = (string) value, PropertySerializers.StringSerializer, null, (PropertySymbolAttributes)8, UdrLocalizedStrings.ShortName);


        public static readonly PropertySymbol SortPropertiesPropertySymbol = ExposeStaticProperty<UdrClass>("SortProperties", obj => obj.SortProperties, (obj, value) => obj.SortProperties = (bool) value, PropertySerializers.BooleanSerializer, false, PropertySymbolAttributes.None, UdrLocalizedStrings.SortProperties);


        /// <summary>
        /// This symbol and the two that follow are exposed without a localized display string,
        /// unlike the symbols above.
        /// </summary>
        public static readonly PropertySymbol IncludeFilterInRightRailPropertySymbol = ExposeStaticProperty<UdrClass>("IncludeFilterInRightRail", obj => obj.IncludeFilterInRightRail, (obj, value) => obj.IncludeFilterInRightRail = (bool) value, PropertySerializers.BooleanSerializer, false);


        public static readonly PropertySymbol IsStaticPropertySymbol = ExposeStaticProperty<UdrClass>("IsStatic", obj => obj.IsStatic, (obj, value) => obj.IsStatic = (bool) value, PropertySerializers.BooleanSerializer, false);


        public static readonly PropertySymbol DefaultFilterIdentifierPropertySymbol = ExposeStaticProperty<UdrClass>("DefaultFilterIdentifier", obj => obj.DefaultFilterIdentifier, (obj, value) => obj.DefaultFilterIdentifier = (string) value, PropertySerializers.StringSerializer, null);


        #endregion Property Symbols

        #region Fields for Auto Generated Properties
        private string _helpDescription;
        private string _helpDomain;
        private bool _isInterface;
        private string _longName;
        /// <summary>
        /// Starts as TagRefnum to match the default declared on ObjectTypeSymbol.
        /// </summary>
        private RefnumOrTag _objectType = RefnumOrTag.TagRefnum;
        private string _shortName;
        private bool _sortProperties;
        private bool _isStatic;
        /// <summary>
        /// The same instance is also held as a component. The BatchFunction setter is what keeps
        /// this field and the component list in step.
        /// </summary>
        private UdrFunction _batchFunction;
        private string _defaultFilterIdentifier;
        #endregion


        /// <summary>
        /// The name of extended class
        /// </summary>
        public QualifiedName BaseClassName
        {
            // If there is no non-interface base reference, this returns QualifiedName.Empty, never
            // null.
            get => BaseClassReference?.DependencyTarget ?? QualifiedName.Empty;
            set
            {
                var dependency = BaseClassReference;
                // Assigning an empty name when no reference exists does nothing, so no component
                // is created only to be removed again.
                if (dependency is null && value.IsEmpty)
                    return;
                if (dependency is null)
                {
                    // false is passed here and true in ImplementedClassName. That flag is how
                    // BaseClassReference and InterfaceReferences later tell the two kinds of
                    // reference apart.
                    dependency = UdrBaseClassReference.CreateForNew(false);
                    AddComponent(dependency);
                }
                dependency.DependencyTarget = value;
                // Clearing the name removes the whole reference component, so BaseClassReference
                // becomes null and the getter falls back to Empty.
                if (value.IsEmpty)
                    RemoveComponent(dependency);
            }
        }

        /// <summary>
        /// The name of the class's deployment dependency (its rcx description's DeploymentDependency).
        /// </summary>
        public QualifiedName DeploymentDependencyName { get; set; } = QualifiedName.Empty;

        /// <summary>
        /// The name of implemented interface
        /// </summary>
        public QualifiedName ImplementedClassName
        {
            // Only the first interface reference is read or written here; any further interface
            // components are left untouched by this property.
            get => InterfaceReferences.FirstOrDefault()?.DependencyTarget ?? QualifiedName.Empty;
            set
            {
                var dependency = InterfaceReferences.FirstOrDefault();
                if (dependency is null && value.IsEmpty)
                    return;
                if (dependency is null)
                {
                    // true creates an interface reference, so InterfaceReferences finds it and
                    // BaseClassReference skips it.
                    dependency = UdrBaseClassReference.CreateForNew(true);
                    AddComponent(dependency);
                }
                dependency.DependencyTarget = value;
                if (value.IsEmpty)
                    RemoveComponent(dependency);
            }
        }

        public UdrFunction BatchFunction
        {
            get { return _batchFunction; }
            set
            {
                // Compared by reference, so assigning the same instance is a no-op and enlists
                // nothing.
                if (!ReferenceEquals(_batchFunction, value))
                {
                    // The old function is detached before the new one is attached, so this
                    // property contributes at most one function to the components.
                    if (!(_batchFunction is null))
                        RemoveComponent(_batchFunction);
                    if (!(value is null))
                        AddComponent(value);

                    // Enlisting happens before the field changes so the old value is captured. The
                    // callback passed here assigns only the field.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(BatchFunction), _batchFunction, value, (v, _) => _batchFunction = v, TransactionHints.Semantic);
                    _batchFunction = value;
                }
            }
        }

        public string HelpDescription
        {
            get { return _helpDescription; }
            set
            {
                // The equality check keeps unchanged assignments out of the transaction. The
                // setters below follow the same enlist-then-assign pattern.
                if (_helpDescription != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HelpDescription), _helpDescription, value, (v, _) => _helpDescription = v, TransactionHints.Semantic);
                    _helpDescription = value;
                }
            }
        }

        public string HelpDomain
        {
            get { return _helpDomain; }
            set
            {
                if (_helpDomain != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HelpDomain), _helpDomain, value, (v, _) => _helpDomain = v, TransactionHints.Semantic);
                    _helpDomain = value;
                }
            }
        }

        public bool IsInterface
        {
            get { return _isInterface; }
            set
            {
                if (_isInterface != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsInterface), _isInterface, value, (v, _) => _isInterface = v, TransactionHints.Semantic);
                    _isInterface = value;
                }
            }
        }

        public string LongName
        {
            get { return _longName; }
            set
            {
                if (_longName != value)
                {
                    // LongName, ShortName, SortProperties, IncludeFilterInRightRail and
                    // DefaultFilterIdentifier enlist with the Visual hint. The other settings use
                    // Semantic.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LongName), _longName, value, (v, _) => _longName = v, TransactionHints.Visual);
                    _longName = value;
                }
            }
        }

        public RefnumOrTag ObjectType
        {
            get { return _objectType; }
            set
            {
                if (_objectType != value)
                {
                    // A change here alters GetDefaultValueCore, CreateControlModelForMergeScript
                    // and RefnumKind, all of which branch on this value.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ObjectType), _objectType, value, (v, _) => _objectType = v, TransactionHints.Semantic);
                    _objectType = value;
                }
            }
        }

        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ShortName), _shortName, value, (v, _) => _shortName = v, TransactionHints.Visual);
                    _shortName = value;
                }
            }
        }

        public bool SortProperties
        {
            get { return _sortProperties; }
            set
            {
                if (_sortProperties != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SortProperties), _sortProperties, value, (v, _) => _sortProperties = v, TransactionHints.Visual);
                    _sortProperties = value;
                }
            }
        }

        /// <summary>
        /// Determines if the class is Static or not, if it is, all methods are dispatched Static.
        /// </summary>
        public bool IsStatic
        {
            get { return _isStatic; }
            set
            {
                if (_isStatic != value)
                {
                    // Enlisted as Semantic, like the other settings that affect how the class
                    // behaves rather than how it is shown.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsStatic), _isStatic, value, (v, _) => _isStatic = v, TransactionHints.Semantic);
                    _isStatic = value;
                }
            }
        }

        public bool IncludeFilterInRightRail
        {
            get { return _includeFilterInRightRail; }
            set
            {
                // Enlisted as Visual; the backing field is declared further down, next to the
                // generic-parameter set.
                if (_includeFilterInRightRail != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IncludeFilterInRightRail), _includeFilterInRightRail, value, (v, _) => _includeFilterInRightRail = v, TransactionHints.Visual);
                    _includeFilterInRightRail = value;
                }
            }
        }

        public string DefaultFilterIdentifier
        {
            get { return _defaultFilterIdentifier; }
            set
            {
                // A null or empty identifier is stored as given; only a different string causes an
                // enlist.
                if (_defaultFilterIdentifier != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DefaultFilterIdentifier), _defaultFilterIdentifier, value, (v, _) => _defaultFilterIdentifier = v, TransactionHints.Visual);
                    _defaultFilterIdentifier = value;
                }
            }
        }

        /// <inheritdoc/>
        public UdrDefinition UdrDefinition => (UdrDefinition)File.MainDefinition;


        /// <inheritdoc/>
        public string UdrNamespace => UdrDefinition.UdrNamespace;

        /// <inheritdoc/>
        [Obsolete("See the notes on TypeDefinition.CreateType for alternatives to this property; call CreateType in the uncommon case where you need to rebuild the type from the current source model state.")]
        public override ValriTor DataType => CreateType();
        
        /// <inheritdoc/>
        public override ValriTor CreateType()
        {
            // The type is built anew from the current model on every call, and the obsolete
            // DataType property calls this too, so each read of DataType rebuilds it.
            return UdrTypeBuilding.BuildClassType(this);
        }

        /// <inheritdoc/>
        protected override object GetDefaultValueCore(IEnumerable<DataItem> dataItems)
        {
            // The default value follows the object kind: an opaque refnum gives a default Refnum, a name (tag) an
            // empty string, a tag refnum a TagRefnum with an empty name. Any other value throws.
            switch (ObjectType)
            {
                // Refnum gives the default Refnum struct, Tag gives an empty string, and TagRefnum
                // gives a TagRefnum with an empty name, as the comment above describes.
                case RefnumOrTag.Refnum:
                    return default(Refnum);
                case RefnumOrTag.Tag:
                    return string.Empty;
                case RefnumOrTag.TagRefnum:
                    return new TagRefnum(string.Empty);
                default:
                    throw new ArgumentException("Unexpected RefnumOrTag value while getting default value for refnum type.");
            }
        }

        /// <inheritdoc />
        public override ValriTor UnderlyingType
        {
            // Both accessors throw, so code that handles type definitions generically must not
            // read or write this for a UDR class.
            get { throw new NotSupportedException("cannot get underlying type of udr class"); }
            set { throw new NotSupportedException("cannot set underlying type of udr class"); }
        }

        /// <inheritdoc />
        public override UIModel CreateControlModelForMergeScript(ValriTor typeDefinitionType, bool forChecksum)
        {
            // This should only ever return anything if this type is null/broken, and its shouldn't ever return anything
            // for checksum
            if (DefaultControl.GetRootControls().Any() || forChecksum)
                return null;

            // Only reached when there are no root controls and no checksum is being taken. Refnum
            // objects get a 24 by 24 opaque refnum control, and Tag or TagRefnum objects get a 136
            // by 24 IO name control.
            VisualModel controlModel;
            if (ObjectType == RefnumOrTag.Refnum)
            {
                controlModel = OpaqueRefnumModel.Create(ElementCreateInfo.ForNew);
                controlModel.Height = 24;
                controlModel.Width = 24;
                ((OpaqueRefnumModel) controlModel).RefnumType = typeDefinitionType;
            }
            else
            {
                controlModel = IONameControlModel.Create(ElementCreateInfo.ForNew);
                controlModel.Height = 24;
                controlModel.Width = 136;
                ((IONameControlModel) controlModel).DataType = typeDefinitionType;
            }

            // The control's base name is the long name that the stock type assets report for the
            // passed type, stored as a constant expression.
            var typeAssets = StockTypeAssets.GetTypeAssets(typeDefinitionType, Host);
            var baseName = typeAssets.GetLongName(typeDefinitionType);
            controlModel.SetPropertyExpression(UIModel.BaseNameSymbol, new ValueExpression(baseName));
            return controlModel;
        }

        /// <inheritdoc/>
        public override bool ProvidesControlDefinition => false;

        /// <inheritdoc/>
        public override bool RequiresRootControl => false;

        /// <inheritdoc/>
        public override Envoy Scope => ReferencingEnvoy.Envoys.FirstOrDefault();

        /// <inheritdoc/>
        public override bool IsValid => true;


        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");



        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // The base rules are kept, and the two panel rules are appended after them.
            base.CreateBatchRules(rules);
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new PanelBatchRule());
        }


        /// <summary>
        /// One shared instance serves every UdrClass; it takes the last segment of the element's
        /// qualified name as the localizable content.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService = new ElementLocalizableContentService(e => ((UdrClass)e).Name.Last);
        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Only ILocalizableContentService is answered here, with the shared instance; every
            // other service request goes to the base class.
            if (typeof(T) == typeof(ILocalizableContentService))
                return new QueryResult<T>(_localizableContentService as T);
            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override string GetDefaultTitle()
        {
            // For example, a LongName of "Motor Controller" becomes the title, while a null or
            // empty LongName falls back to the base title.
            if (string.IsNullOrEmpty(LongName))
                return base.GetDefaultTitle();
            return LongName;
        }

        /// <summary>
        /// Returns the properties.
        /// </summary>
        public IEnumerable<UdrProperty> Properties => Components.OfType<UdrProperty>();

        /// <summary>
        /// Returns the filters in this class.
        /// </summary>
        public IEnumerable<UdrFilter> Filters => Components.OfType<UdrFilter>();

        /// <summary>
        /// Returns the events in this class.
        /// </summary>
        public IEnumerable<UdrEvent> Events => Components.OfType<UdrEvent>();

        /// <summary>
        /// Returns the argument lists in this class.
        /// </summary>
        public IEnumerable<UdrArgumentList> ArgumentLists => Components.OfType<UdrArgumentList>();

        /// <summary>
        /// Returns all property, filter, or event elements that descend from this class
        /// </summary>
        public IEnumerable<UdrPropertyBase> GetAllDescendantPropertyBases()
        {
            // Every component is visited, properties included; only filters and events are also
            // searched for the elements they hold.
            return GetDescendantsBreadthFirst(e => e is UdrFilter || e is UdrEvent)
                .OfType<UdrPropertyBase>();
        }

        /// <summary>
        /// Calculates the hierarchy of classes that a class descends from, starting with itself.
        /// </summary>
        /// <param name="allowInterfaces">If false, then stop if an interface is reached.</param>
        public IEnumerable<UdrClass> CalculateAncestors(bool allowInterfaces)
        {
            // The visited set is created on the first step and guards the walk against cyclic
            // inheritance. Once an envoy about to be visited is already in the set, the loop
            // stops.
            HashSet<Envoy> visitedClasses = null;
            for (var envoy = ReferencingEnvoy; envoy != null;)
            {
                // The cast assumes every envoy reached through the references refers to a
                // UdrClass; the first is this class's own envoy.
                var cls = (UdrClass) envoy.ReferenceDefinition;
                // The class is yielded before its read lock is taken, so the first item is always
                // this class itself. The lock covers only reading its base references.
                yield return cls;

                using (cls.AcquireModelReadLock())
                {
                    // A class may hold several base references; ordering by ReferencesInterface
                    // puts the non-interface base first, so a real base class is followed before
                    // an interface.
                    var dependency = cls.Components.OfType<UdrBaseClassReference>()
                        .OrderBy(r => r.ReferencesInterface)
                        .FirstOrDefault();
                    
                    var nameDependency = dependency?.Dependency;
                    // The walk ends when a class has no base reference. It also ends when the
                    // reference is to an interface and interfaces are not allowed. Because of the
                    // ordering above, an interface is chosen only when no base-class reference
                    // exists.
                    if (nameDependency == null || dependency.ReferencesInterface && !allowInterfaces)
                        break;

                    // The reference's selected target envoy is used first. Failing that, the match
                    // is made by comparing relative dependency names against the definition's
                    // associated class envoys. If neither is found, envoy is null and the for
                    // condition ends the walk.
                    envoy = nameDependency.SelectedTargetEnvoy ??
                            cls.UdrDefinition.AssociatedClassEnvoys.FirstOrDefault(e => NationalInstruments.SourceModel.Envoys.EnvoyExtensions.MakeRelativeDependencyName(e) == nameDependency.TargetName);

                    // On a later step, reaching an envoy already in the set breaks the loop
                    // instead of yielding that class again.
                    if (visitedClasses == null)
                        visitedClasses = new HashSet<Envoy>();
                    else if (visitedClasses.Contains(envoy))
                        break;
                    visitedClasses.Add(envoy);
                }
            }
        }

        /// <summary>
        /// Gets the base class reference.
        /// </summary>
        internal UdrBaseClassReference BaseClassReference
            => Components.OfType<UdrBaseClassReference>().FirstOrDefault(r => !r.ReferencesInterface);

        /// <summary>
        /// Gets the class's interface references.
        /// </summary>
        internal IEnumerable<UdrBaseClassReference> InterfaceReferences
            => Components.OfType<UdrBaseClassReference>().Where(r => r.ReferencesInterface);

        /// <summary>
        /// The names of the arguments that are not provided by the user.
        /// </summary>
        public IEnumerable<string> GenericParameterNames
        {
            // Returns the stored HashSet itself, or null when no names are set.
            get => _genericParameterNames;
            set
            {
                // Null and empty inputs both become null, and duplicates collapse. For example,
                // ["T", "U", "T"] is stored as {"T", "U"}.
                var setHashSet = value != null && value.Any() ? value.ToHashSet() : null;
                
                // The normalized set, not the caller's sequence, is recorded as the new value. It
                // is enlisted on every assignment, with no equality check.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(GenericParameterNames), _genericParameterNames, setHashSet, (v, _) => _genericParameterNames = v, TransactionHints.Semantic);
                _genericParameterNames = setHashSet;
            }
        }

        private bool _includeFilterInRightRail;
        private HashSet<string> _genericParameterNames;

        /// <summary>
        /// Factory method for creating UdrClass via serialization.
        /// </summary>
        /// <param name="elementCreateInfo">Serialization create info.</param>
        [XmlParserFactoryMethod("UdrClass", "http://www.ni.com/LabVIEW.VI")]
        [ExportDefinitionFactory("NationalInstruments.VI.SourceModel.UdrClass")]
        public static UdrClass Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs right after construction; for a new referenced file it also adds the
            // native registration component.
            var element = new UdrClass();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Members are stored only as components; the Properties, Filters, Events and ArgumentLists
        /// getters find them again by type.
        /// </summary>
        public void AddProperty(UdrProperty property)
        {
            AddComponent(property);
        }

        public void AddArgumentList(UdrArgumentList argumentList)
        {
            AddComponent(argumentList);
        }

        public void AddEvent(UdrEvent udrEvent)
        {
            AddComponent(udrEvent);
        }

        public void AddFilter(UdrFilter udrFilter)
        {
            AddComponent(udrFilter);
        }

        public void InsertUdrContent<T>(int index, T content) where T : UdrContent
        {
            // The index and content are passed unchanged to InsertComponentOfType, with T as the
            // type argument.
            InsertComponentOfType<T>(index, content);
        }
        /// <summary>
        /// Gets registration information associated with this class.
        /// </summary>
        public UdrNativeRegistrationInformation NativeRegistrationInformation => Components.OfType<UdrNativeRegistrationInformation>().FirstOrDefault();

        /// <summary>
        /// Gets the native refnum kind of the class's objects as determined by its object type and its native registration
        /// information (the latter is only consulted if the object type is "Tag"); an int that holds a native RefnumKind.
        /// Taken from 381's copy of this class (351's registration builder and 316's native target registration read it);
        /// public, since 316 is another assembly.
        /// </summary>
        public int RefnumKind
        {
            get
            {
                // The flag stays false unless the object type is Tag and all three native function
                // names are non-empty.
                bool existsRegistration = false;
                if (ObjectType == RefnumOrTag.Tag)
                {
                    // The info comes from the first UdrNativeRegistrationInformation component,
                    // which Initialize adds for new referenced files.
                    UdrNativeRegistrationInformation info = NativeRegistrationInformation;
                    existsRegistration = !string.IsNullOrEmpty(info.FlattenFunction)
                        && !string.IsNullOrEmpty(info.UnflattenFunction)
                        && !string.IsNullOrEmpty(info.FlattenDuplicateFunction);
                }
                // The object type and the registration flag are mapped by the native execution
                // helper, and the result is cast to int for callers.
                return (int)NationalInstruments.VI.Dfir.UdrNativeExecutionHelper.ObjectTypeToCGUdrKind(ObjectType, existsRegistration);
            }
        }
        

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Only a new referenced file gets a fresh registration component here; other create
            // paths add nothing beyond the base initialization.
            if (info.IsForNewReferencedFile())
                AddComponent(UdrNativeRegistrationInformation.Create(ElementCreateInfo.ForNew));
        }


        /// <summary>
        /// This is the identifier encountered in UDR file after its namespace prefix.
        /// There may be other uses of this string that show up in code, dialogs, etc.
        /// They are not represented here.
        /// </summary>
        public string UdrIdentifier
        {
            // The identifier is the last segment of the element's qualified name.
            get => Name.Last;
            set
            {
                // Null or empty values are ignored. Any other value renames the envoy to a
                // single-segment qualified name, which the getter then returns.
                if (!string.IsNullOrEmpty(value))
                    ReferencingEnvoy.Name = new QualifiedName(value);
            }
        }
    }
}
