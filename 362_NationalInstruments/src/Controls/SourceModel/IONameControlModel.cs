/*
 * Models a name control whose value is a resource name, held as a plain string or as a TagRefnum
 * depending on whether DataType is a tag type, and writes the control's XAML. Every property is
 * stored as a PropertySymbol immediate value, and several symbols are backed by private fields. A
 * dependency provider turns the selected text of the current value, and of the default value from
 * the default value provider, into dependency targets. When those resources change, the targets
 * are adapted and turned back into text. Two private abstractions let one set of update methods
 * serve both values, and a DefaultValueObserver reruns that work when the default value, the
 * selected resource or the owner changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Converters;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.Globalization;
using NationalInstruments.Linking;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base class for name (string) controls.
    /// </summary>
    public class IONameControlModel : PanelControlModel, IProvidePropertyBindingBehavior, IDataTypeReferenceOwner, IAdaptToType, IConfigurationPaneControl, IDirectionalControl, INameElement
    {
        /// <summary>
        /// Backing store for DataTypeSymbol; it is read through the DataType property, whose setter
        /// also keeps SelectedResource's type and the UDR fields in step.
        /// </summary>
        private ValriTor _dataType;
        private bool _allowUndefinedValues;
        private MultipleSelectionModes _multipleSelectionMode;
        private bool _isReadOnly;
        private string _udrClass;
        private string _udrNamespace;
        /// <summary>
        /// Dependencies created for the current selected resource text, one per target. They are
        /// kept as a list so the old set can be taken out of Dependencies when a new set replaces
        /// it.
        /// </summary>
        private IList<INameControlDependency> _resourceDependencies;
        /// <summary>
        /// Counterpart of _resourceDependencies for the default value supplied by the default value
        /// provider.
        /// </summary>
        private IList<INameControlDependency> _defaultResourceDependencies;
        /// <summary>
        /// Watches the default value provider, or this model when there is no provider, and reruns
        /// the dependency update. It is paused while UpdateDependency runs and replaced once it no
        /// longer matches the current provider.
        /// </summary>
        private DefaultValueObserver _defaultValueObserver;

        /// <summary>
        /// The underlying model for the AllowUndefinedValues.
        /// </summary>
        public static readonly PropertySymbol AllowUndefinedValuesSymbol = ExposeFieldPropertySymbol<IONameControlModel>("AllowUndefinedValues", false, m => ((IONameControlModel)m)._allowUndefinedValues, (m, v) => ((IONameControlModel)m)._allowUndefinedValues = (bool)v);

        /// <summary>
        /// The underlying model for the MultipleSelectionMode.
        /// </summary>
        public static readonly PropertySymbol MultipleSelectionModeSymbol = ExposeFieldPropertySymbol<IONameControlModel>("MultipleSelectionMode", MultipleSelectionModes.None, m => ((IONameControlModel)m)._multipleSelectionMode, (m, v) => ((IONameControlModel)m)._multipleSelectionMode = (MultipleSelectionModes)v);

        /// <summary>
        /// The underlying model for the IsEditable.
        /// </summary>
        public static readonly PropertySymbol IsEditableSymbol = ExposePropertySymbol<IONameControlModel>("IsEditable", true).WithOverridableMetadata();

        /// <summary>
        /// The underlying model for the ShowType.
        /// </summary>
        public static readonly PropertySymbol ShowTypeSymbol = ExposePropertySymbol<IONameControlModel>("ShowType", false);

        /// <summary>
        /// The underlying model for the ShowUserRefresh.
        /// </summary>
        public static readonly PropertySymbol ShowUserRefreshSymbol = ExposePropertySymbol<IONameControlModel>("ShowUserRefresh", false);

        /// <summary>
        /// The underlying model for the ShowUserBrowse.
        /// </summary>
        public static readonly PropertySymbol ShowUserBrowseSymbol = ExposePropertySymbol<IONameControlModel>("ShowUserBrowse", false);

        /// <summary>
        /// The underlying model for the ShowUserCreateResource.
        /// </summary>
        public static readonly PropertySymbol ShowUserCreateResourceSymbol = ExposePropertySymbol<IONameControlModel>("ShowUserCreateResource", false);

        /// <summary>
        /// The underlying model for the SelectedResource.
        /// </summary>
        public static readonly PropertySymbol SelectedResourceSymbol = ExposePropertySymbol<IONameControlModel>("SelectedResource", null);

        /// <summary>
        /// The underlying model for the UdrClass.
        /// </summary>
        public static readonly PropertySymbol UdrClassSymbol = ExposeFieldPropertySymbol<IONameControlModel>("UdrClass", string.Empty, m => ((IONameControlModel)m)._udrClass, (m, v) => ((IONameControlModel)m)._udrClass = (string)v);

        /// <summary>
        /// The underlying model for the UdrNamespace.
        /// </summary>
        public static readonly PropertySymbol UdrNamespaceSymbol = ExposeFieldPropertySymbol<IONameControlModel>("UdrNamespace", string.Empty, m => ((IONameControlModel)m)._udrNamespace, (m, v) => ((IONameControlModel)m)._udrNamespace = (string)v);
        
        /// <summary>
        /// The underlying model for the DataType.
        /// </summary>
        public static readonly PropertySymbol DataTypeSymbol = ExposeFieldPropertySymbol<IONameControlModel>("DataType", ValriTor.Unset, m => ((IONameControlModel)m)._dataType, (m, v) => ((IONameControlModel)m)._dataType = (ValriTor)v).WithService(new IONameControlModelTypeProvider(), typeof(IONameControlModel));

        /// <summary>
        /// The underlying model for the IsReadOnly.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposeFieldPropertySymbol<IONameControlModel>("IsReadOnly", false, m => ((IONameControlModel)m)._isReadOnly, (m, v) => ((IONameControlModel)m)._isReadOnly = (bool)v);

        /// <summary>
        /// The underlying model for the IsCaseSensitive.
        /// </summary>
        public static readonly PropertySymbol IsCaseSensitiveSymbol = ExposePropertySymbol<IONameControlModel>("IsCaseSensitive", false);
        
        /// <summary>
        /// The XmlQualifiedName used to persist the AllowUndefinedValues value
        /// </summary>
        public const string AllowUndefinedValuesName = "AllowUndefinedValues";

        /// <summary>
        /// The XmlQualifiedName used to persist the MultipleSelectionMode value
        /// </summary>
        public const string MultipleSelectionModeName = "MultipleSelectionMode";

        /// <summary>
        /// The XmlQualifiedName used to persist the ShowType value
        /// </summary>
        public const string ShowTypeName = "ShowType";

        /// <summary>
        /// The XmlQualifiedName used to persist the ShowUserRefresh value
        /// </summary>
        public const string ShowUserRefreshName = "ShowUserRefresh";

        /// <summary>
        /// The XmlQualifiedName used to persist the ShowUserBrowse value
        /// </summary>
        public const string ShowUserBrowseName = "ShowUserBrowse";

        /// <summary>
        /// The XmlQualifiedName used to persist the ShowUserCreateResource value
        /// </summary>
        public const string ShowUserCreateResourceName = "ShowUserCreateResource";

        /// <summary>
        /// The XmlQualifiedName used to persist the SelectedResource value
        /// </summary>
        public const string SelectedResourceName = "SelectedResource";
        
        /// <summary>
        /// The XmlQualifiedName used to persist the UdrClass value
        /// </summary>
        public const string UdrClassName = "UdrClass";

        /// <summary>
        /// The XmlQualifiedName used to persist the UdrNamespace value
        /// </summary>
        public const string UdrNamespaceName = "UdrNamespace";

        /// <summary>
        /// The XmlQualifiedName used to persist the DataType value
        /// </summary>
        public const string DataTypeName = "DataType";

        /// <summary>
        /// The XmlQualifiedName used to persist the IsReadOnly value
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// The XmlQualifiedName used to persist the IsCaseSensitive value
        /// </summary>
        public const string IsCaseSensitiveName = "IsCaseSensitive";

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // This name-based switch must agree case by case with GetPropertyType; names not
            // listed here fall through to the base class.
            switch (identifier.Name)
            {
                case AllowUndefinedValuesName:
                case ShowTypeName:
                case ShowUserBrowseName:
                case ShowUserCreateResourceName:
                case ShowUserRefreshName:
                case IsReadOnlyName:
                case IsCaseSensitiveName:
                    return false;
                // IsEditable has no const name and takes its default from the symbol itself, which
                // is declared with true.
                case "IsEditable":
                    return IONameControlModel.IsEditableSymbol.GetDefaultValue(this);
                // The default's runtime type follows IsTag, so it changes when DataType changes: a
                // tag type gives an empty string, and any other type gives a TagRefnum wrapping an
                // empty string.
                case SelectedResourceName:
                    {
                        return IsTag ? (object)string.Empty : new TagRefnum(string.Empty);
                    }
                case UdrClassName:
                case UdrNamespaceName:
                    return string.Empty;
                case DataTypeName:
                    return ValriTor.Unset;
                case MultipleSelectionModeName:
                    return MultipleSelectionModes.None;
            }
            return base.DefaultValue(identifier);
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // IsEditable is reported here as bool, even though its default comes from the symbol
            // rather than from a literal in DefaultValue.
            switch (identifier.Name)
            {
                case AllowUndefinedValuesName:
                case ShowTypeName:
                case ShowUserBrowseName:
                case ShowUserCreateResourceName:
                case ShowUserRefreshName:
                case IsReadOnlyName:
                case IsCaseSensitiveName:
                case "IsEditable":
                    return typeof(bool);
                case SelectedResourceName:
                    {
                        // Uses the same IsTag rule as DefaultValue, so the declared type and the
                        // default value's type stay consistent.
                        return IsTag ? typeof(string) : typeof(TagRefnum);
                    }
                case UdrClassName:
                case UdrNamespaceName:
                    return typeof(string);
                case DataTypeName:
                    return typeof(ValriTor);
                case MultipleSelectionModeName:
                    return typeof(MultipleSelectionModes);
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc/>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // When the generation options carry checksum options, DataType is left out of the
            // generated properties, so the control definition checksum does not change with the
            // data type; otherwise every base property is kept.
            if (options.QueryService<ControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
            {
                return base.PropertiesForGenerate(options).Where(kvp => kvp.Key != DataTypeSymbol);
            }

            return base.PropertiesForGenerate(options);
        }

        /// <summary>
        /// Property indicating if the control allows a value that is undefined with
        /// respect to the specified resource type.
        /// </summary>
        public bool AllowUndefinedValues
        {
            get { return ImmediateValueOrDefault<bool>(AllowUndefinedValuesSymbol); }
            set { SetOrReplaceImmediateValue(AllowUndefinedValuesSymbol, value); }
        }

        /// <summary>
        /// Property indicating if the control is editable.
        /// </summary>
        public bool IsEditable
        {
            get { return ImmediateValueOrDefault<bool>(IsEditableSymbol); }
            set { SetOrReplaceImmediateValue(IsEditableSymbol, value); }
        }

       /// <summary>
        /// Gets the available multiple selection modes
        /// </summary>
        public MultipleSelectionModes MultipleSelectionMode
        {
            get { return ImmediateValueOrDefault<MultipleSelectionModes>(MultipleSelectionModeSymbol); }
            set { SetOrReplaceImmediateValue(MultipleSelectionModeSymbol, value); }
        }

        /// <summary>
        /// Property indicating if the type should be shown.
        /// </summary>
        public bool ShowType
        {
            get { return ImmediateValueOrDefault<bool>(ShowTypeSymbol); }
            set { SetOrReplaceImmediateValue(ShowTypeSymbol, value); }
        }

        /// <summary>
        /// Property indicating if the the user can refresh.
        /// </summary>
        public bool ShowUserRefresh
        {
            get { return ImmediateValueOrDefault<bool>(ShowUserRefreshSymbol); }
            set { SetOrReplaceImmediateValue(ShowUserRefreshSymbol, value); }
        }

        /// <summary>
        /// Property indicating if the the user can browse.
        /// </summary>
        public bool ShowUserBrowse
        {
            get { return ImmediateValueOrDefault<bool>(ShowUserBrowseSymbol); }
            set { SetOrReplaceImmediateValue(ShowUserBrowseSymbol, value); }
        }

        /// <summary>
        /// Property indicating if the the user can create the resource.
        /// </summary>
        public bool ShowUserCreateResource
        {
            get { return ImmediateValueOrDefault<bool>(ShowUserCreateResourceSymbol); }
            set { SetOrReplaceImmediateValue(ShowUserCreateResourceSymbol, value); }
        }

        /// <summary>
        /// Property indicating the value of the selected resource
        /// </summary>
        public object SelectedResource
        {
            get { return ImmediateValueOrDefault<object>(SelectedResourceSymbol); }
            set { SetOrReplaceImmediateValue(SelectedResourceSymbol, value); }
        }

        /// <summary>
        /// Property indicating the class of the UDR
        /// </summary>
        public string UdrClass
        {
            get { return ImmediateValueOrDefault<string>(UdrClassSymbol); }
            set { SetOrReplaceImmediateValue(UdrClassSymbol, value); }
        }

        /// <summary>
        /// Property indicating the namespace of the UDR
        /// </summary>
        public string UdrNamespace
        {
            get { return ImmediateValueOrDefault<string>(UdrNamespaceSymbol); }
            set { SetOrReplaceImmediateValue(UdrNamespaceSymbol, value); }
        }

        /// <summary>
        /// Property indicating the DataType.
        /// </summary>
        public ValriTor DataType
        {
            get { return ImmediateValueOrDefault<ValriTor>(DataTypeSymbol); }
            set
            {
                // The old type is captured before the write so TypeChanged can report both the old
                // and the new type.
                var old = DataType;
                SetOrReplaceImmediateValue(DataTypeSymbol, value);
                // SelectedResource's declared type depends on DataType through IsTag, so its
                // bindable data type is updated right after the new type is stored.
                this.ToBindable().UpdateDataTypeOfProperty(SelectedResourceSymbol, value);
                // Copies any UDR namespace or class carried by the new type before handlers are
                // notified.
                UpdateUdrAttributesFromTypeChange(value);
                // Raised last, so handlers see the model with the type, the SelectedResource type
                // and the UDR fields already updated.
                this.OnTypeChanged(old, value);
            }
        }

        /// <summary>
        /// Property indicating if the associated string control is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set { SetOrReplaceImmediateValue(IsReadOnlySymbol, value); }
        }

        /// <summary>
        /// Property indicating if this control is case sensitive.
        /// </summary>
        public bool IsCaseSensitive
        {
            get { return ImmediateValueOrDefault<bool>(IsCaseSensitiveSymbol); }
            set { SetOrReplaceImmediateValue(IsCaseSensitiveSymbol, value); }
        }

        /// <summary>
        /// The name control provider associated with this model.
        /// </summary>
        public INameControlProviderProxy Provider
        {
            get
            {
                // The provider is looked up by the current UdrNamespace and UdrClass on every
                // read, so changing either field gives a different provider.
                return this.ToBindable().GetNameControlProvider(UdrNamespace, UdrClass);
            }
        }

        /// <summary>
        /// Retrieves the XmlQualifiedName appropriate for this type.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name and XML namespace must match the XmlParserFactoryMethod attribute
            // on Create, so saved controls parse back into this class.
            get { return XName.Get("IONameControl", "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// XmlParser Factory Method
        /// </summary>
        [XmlParserFactoryMethod("IONameControl", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static IONameControlModel Create(IElementCreateInfo info)
        {
            // Init applies the create info to the new instance before the parser receives it.
            var result = new IONameControlModel();
            result.Init(info);
            return result;
        }

        /// <inheritdoc/>
        public PropertyTypeModerator CreateModerator()
        {
            // Returns a new moderator on each call, bound to this model.
            return new IONameControlPropertyTypeModerator(this);
        }

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol argument is ignored because DataType is the only owned type; assigning it
            // runs the full setter chain, including TypeChanged.
            DataType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
        #region IIOConstantModel Members

        /// <summary>
        /// Property indicating the type representation for this control.
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                // RepresentationType is an alias of DataType, so setting it runs the DataType
                // setter with all of its side effects.
                return DataType;
            }
            set
            {
                DataType = value;
            }
        }

        #endregion

        #region ITypeChange Members

        /// <inheritdoc/>
        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Called after the type of the model has changed using setter
        /// </summary>
        /// <param name="oldType"></param>
        /// <param name="newType"></param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            // The delegate is copied to a local, so a handler removed between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = TypeChanged;
            if (handler != null)
            {
                handler(this, new TypeChangeEventArgs(oldType, newType));
            }
        }

        /// <inheritdoc cref="UIModel.QueryService{T}" />
        public override QueryResult<T> QueryService<T>()
        {
            // Answers IControlModelTypeProvider with a new type provider on each call; every other
            // service request goes to the base class.
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                return new QueryResult<T>(new IONameControlModelTypeProvider() as T);
            }
            return base.QueryService<T>();
        }

        #endregion

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // Joins the base kind with the UDR namespace and class: base "K", namespace "N"
                // and class "C" give "K.N.C", and empty UDR fields still leave the dots, as in
                // "K..".
                return String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", base.SpecificKind, UdrNamespace, UdrClass);
            }
        }

        /// <summary>
        /// Reports a control's type as its DataType. The cast has no check, so it expects only
        /// IONameControlModel instances.
        /// </summary>
        private class IONameControlModelTypeProvider : NationalInstruments.PanelCommon.SourceModel.IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                var cModel = (IONameControlModel)controlModel;
                return cModel.DataType;
            }
        }

        /// <summary>
        /// Gets the name of the domain for this control.
        /// </summary>
        /// <remarks>
        /// This is a "ghosting" override that makes the current instance of
        /// <see cref="IONameControlModel"/> work with the library
        /// syncing logic without the caller having to be aware of the specific
        /// class of the model.
        /// </remarks>
        public override string DomainName
        {
            // The domain is derived from DataType and the host, with the base domain name also
            // passed to StockTypeAssets.GetDomainName.
            get
            {
                // overriding to avoid out of sync clusters in libraries
                return StockTypeAssets.GetDomainName(DataType, Host, base.DomainName);
            }
        }

        /// <summary>
        /// Adds an instance data to the control.
        /// This adds or updates a component of InstanceDataEntryModel in model and adds Dependency on UpDataTypeFromProvider.
        /// This is required by tunnel model.
        /// </summary>
        public void AddInstanceDataEntryModel(string key, object value)
        {
            // Entries are matched by key, and the first match is updated in place, so this method
            // never adds a second entry for a key that is already present.
            var instanceData = Components.OfType<NationalInstruments.MocCommon.SourceModel.InstanceDataEntryModel>().FirstOrDefault(comp => comp.Key == key);
            if (instanceData != null)
            {
                instanceData.Value = value;
            }
            else
            {
                // No entry with this key exists yet, so a new component is created, filled in and
                // attached.
                instanceData = NationalInstruments.MocCommon.SourceModel.InstanceDataEntryModel.Create(ElementCreateInfo.ForNew);
                instanceData.Key = key;
                instanceData.Value = value;
                AddComponent(instanceData);
            }
            // New or changed instance data can change what the provider reports for the selected
            // text, so both the current and the default value are recomputed.
            UpdateDataTypeFromProvider();
        }

        /// <summary>
        /// Removes an instance data entry from the control.
        /// </summary>
        /// <param name="key">The key of the entry to remove.</param>
        public void RemoveInstanceDataEntryModel(string key)
        {
            // A missing key is a no-op; only an actual removal triggers the recompute.
            var instanceData = Components.OfType<NationalInstruments.MocCommon.SourceModel.InstanceDataEntryModel>().FirstOrDefault(comp => comp.Key == key);
            if (instanceData != null)
            {
                RemoveComponent(instanceData);
                UpdateDataTypeFromProvider();
            }
        }

        /// <inheritdoc />
        Element INameElement.Element
        {
            get { return this; }
        }

        /// <summary>
        /// The instance data of this control: its UDR namespace and class and its instance data entries.
        /// </summary>
        InstanceDataDictionary INameElement.InstanceData
        {
            // Built afresh on each read from the UDR fields and the instance data components.
            get { return CreateInstanceDataDictionary(); }
        }

        /// <summary>
        /// A resource this control names has changed: the current and the default value are adapted to it.
        /// </summary>
        void INameElement.OnResourceChanged(NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data)
        {
            // The current value is adapted before the default value, and each one uses its own
            // dependency list.
            AdaptWrapper(data.Reason, m => new CurrentValueAbstraction(m));
            AdaptWrapper(data.Reason, m => new DefaultValueAbstraction(m));
        }

        #region IDirectionalControl implementation.
        /// <summary>
        /// Gets/sets the <see cref="Directionality"/> of the control.
        /// </summary>
        public Directionality Directionality
        {
            // The getter only ever returns two directions, and the setter treats anything but
            // Output as writable, so setting Input reads back as Both.
            get { return IsReadOnly ? Directionality.Output : Directionality.Both; }
            set { IsReadOnly = Equals(value, Directionality.Output); }
        }
        #endregion

        /// <inheritdoc />
        public bool IsTag
        {
            // Derived from DataType on every read, so the expected form of SelectedResource flips
            // whenever the type changes.
            get { return RefnumAttributes.IsTag(DataType); }
        }

        private void UpdateUdrAttributesFromTypeChange(ValriTor newType)
        {
            // Each UDR attribute is copied only when the new type carries it. A type without the
            // attribute leaves the existing value in place, and equal values are not rewritten,
            // which avoids a redundant property set.
            if (RefnumAttributes.HasRefnumUdrNamespaceAttribute(newType))
            {
                string newNamespace = RefnumAttributes.GetRefnumUdrNamespace(newType);
                if (newNamespace != UdrNamespace)
                {
                    UdrNamespace = newNamespace;
                }
            }
            if (RefnumAttributes.HasRefnumUdrClassAttribute(newType))
            {
                string newClass = RefnumAttributes.GetRefnumUdrClass(newType);
                if (newClass != UdrClass)
                {
                    UdrClass = newClass;
                }
            }
        }

        private string SelectedResourceText
        {
            get
            {
                // Unwraps a TagRefnum to its text; a string is returned as it is, and any other
                // value gives null.
                if (SelectedResource is TagRefnum resourceAsTagRefnum)
                {
                    return resourceAsTagRefnum.Value;
                }
                return SelectedResource as string;
            }
            set
            {
                // Writes only on a real change, then stores the form that matches IsTag: the bare
                // string for a tag type and a TagRefnum otherwise.
                if (SelectedResourceText != value)
                {
                    if (IsTag)
                    {
                        SelectedResource = value;
                    }
                    else
                    {
                        SelectedResource = new TagRefnum(value);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Wraps the base documentation and names it after the control's base name.
            return new NationalInstruments.SourceModel.Documentation(base.CreateDocumentation())
            {
                Name = this.ControlBaseName(),
            };
        }

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var ret = base.SetupDiagramEvents();
            // Adds a value-changed event to the events the base class sets up.
            ret.Add(new ValueChangedDiagramEvent(this));
            return ret;
        }

        private InstanceDataDictionary CreateInstanceDataDictionary()
        {
            // Gathers the UDR namespace and class plus every instance data entry. Providers
            // receive this so they resolve text in the context of this control's configuration.
            var properties = new InstanceDataDictionary();
            properties.UdrClass = UdrClass;
            properties.UdrNamespace = UdrNamespace;
            foreach (InstanceDataEntryModel instanceEntry in Components.OfType<InstanceDataEntryModel>())
            {
                properties.Add(instanceEntry.Key, instanceEntry.Value);
            }
            return properties;
        }

        private IEnumerable<INameControlDependency> ResourceDependencies
        {
            get
            {
                return _resourceDependencies;
            }
            set
            {
                // The previous list is held so its dependencies can be removed after the new list
                // is stored. ToList materializes the new sequence, including any lazy Select the
                // caller passed in, so each dependency object is created only once.
                var oldDependencies = _resourceDependencies;
                this._resourceDependencies = value.ToList();
                if (oldDependencies != null && oldDependencies.Any())
                {
                    foreach (var dependency in oldDependencies)
                    {
                        Dependencies.Remove(this, dependency);
                    }
                }
                if (_resourceDependencies != null)
                {
                    // Registers the new set with this element's dependencies; together with the
                    // removal above, this replaces the old set rather than adding to it.
                    Dependencies.AddRange(this, _resourceDependencies);
                }
            }
        }

        /// <summary>
        /// Default-value counterpart of ResourceDependencies, with the same store, remove-old and
        /// register-new order.
        /// </summary>
        private IEnumerable<INameControlDependency> DefaultResourceDependencies
        {
            get
            {
                return _defaultResourceDependencies;
            }
            set
            {
                var oldDependencies = _defaultResourceDependencies;
                this._defaultResourceDependencies = value.ToList();
                if (oldDependencies != null && oldDependencies.Any())
                {
                    foreach (var dependency in oldDependencies)
                    {
                        Dependencies.Remove(this, dependency);
                    }
                }
                if (_defaultResourceDependencies != null)
                {
                    Dependencies.AddRange(this, _defaultResourceDependencies);
                }
            }
        }

        private IEnumerable<QualifiedName> Targets
        {
            get
            {
                // With dependencies, yields each one's target in order; without any, yields a
                // single _defaultTarget, so the sequence is never empty.
                if (ResourceDependencies != null)
                {
                    foreach (var dependency in ResourceDependencies)
                    {
                        yield return dependency.Target;
                    }
                }
                else
                {
                    yield return _defaultTarget;
                }
            }
            set
            {
                if (ResourceDependencies != null)
                {
                    // Retargets the existing dependencies pairwise with the new names.
                    // UpdateDependency uses this only when the counts match, and without
                    // dependencies the setter does nothing.
                    foreach (var pair in NationalInstruments.EnumerableHelper.Zip(ResourceDependencies, value))
                    {
                        pair.Key.Target = pair.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Default-value counterpart of Targets, which likewise yields a single empty target when
        /// no default dependencies exist.
        /// </summary>
        private IEnumerable<QualifiedName> DefaultTargets
        {
            get
            {
                if (DefaultResourceDependencies != null)
                {
                    foreach (var dependency in DefaultResourceDependencies)
                    {
                        yield return dependency.Target;
                    }
                }
                else
                {
                    yield return _defaultTarget;
                }
            }
            set
            {
                if (DefaultResourceDependencies != null)
                {
                    foreach (var pair in NationalInstruments.EnumerableHelper.Zip(DefaultResourceDependencies, value))
                    {
                        pair.Key.Target = pair.Value;
                    }
                }
            }
        }

        private void AdaptWrapper(ExportsChangeReason reason, Func<IONameControlModel, IValueDependencyAbstraction> abstractionCreator)
        {
            // The creator picks either a current-value or a default-value abstraction, so one
            // method serves both values.
            IValueDependencyAbstraction abstraction = abstractionCreator.Invoke(this);
            // Adaptation needs a dependency list and every target filled in. A missing list yields
            // the lone empty _defaultTarget, which the inner check rejects.
            if (abstraction.ResourceDependencies != null && abstraction.Targets.Any())
            {
                if (abstraction.Targets.All(t => !t.IsEmpty))
                {
                    // Each dependency is adapted against its qualified targets; if any result is
                    // empty, the text is left unchanged rather than partly rewritten.
                    var adaptedTargets = abstraction.ResourceDependencies.Select(dep => IONameDependencyHelper.Adapt(dep, dep.QualifiedTargets));
                    if (adaptedTargets.All(name => !name.IsEmpty))
                    {
                        var dependencyProvider = NationalInstruments.MocCommon.SourceModel.NameControlProviderHelper.FindINameControlDependencyProvider(this);
                        if (dependencyProvider != null)
                        {
                            // The dependency provider turns the adapted names back into text,
                            // which UpdateDataTypeFromProvider then writes to the chosen value.
                            var text = dependencyProvider.GetTextFromDependencyTargets(adaptedTargets);
                            this.UpdateDataTypeFromProvider(text, abstraction);
                        }
                    }
                }
            }
        }

        private void UpdateDataTypeFromProvider()
        {
            // The current value is ready whenever the model exists. The default value is ready
            // only when the model was in Normal state and a default value provider was found.
            var abstraction = new CurrentValueAbstraction(this);
            if (abstraction.Ready)
            {
                UpdateDataTypeFromProvider(abstraction.SelectedResourceText, abstraction);
            }
            var defaultAbstraction = new DefaultValueAbstraction(this);
            if (defaultAbstraction.Ready)
            {
                UpdateDataTypeFromProvider(defaultAbstraction.SelectedResourceText, defaultAbstraction);
            }
        }

        /// <summary>
        /// Asks the resource data type provider which type the text names, in the context of this
        /// control's instance data. A set type is handed back through AdaptToConfiguredDataType,
        /// and the text is written last, even when no provider is found.
        /// </summary>
        private void UpdateDataTypeFromProvider(string text, IValueDependencyAbstraction abstraction)
        {
            if (!abstraction.Ready)
            {
                return;
            }
            ValriTor typeFromProvider = ValriTor.Unset;
            var provider = NameControlProviderHelper.FindINameControlResourceDataTypeProvider(this);
            if (provider != null)
            {
                var containingProperties = CreateInstanceDataDictionary();
                typeFromProvider = provider.GetResourceDataType(containingProperties, text);
                // An unset result means the provider has no type for this text, so the control's
                // own DataType is used instead.
                if (typeFromProvider.IsUnset())
                {
                    typeFromProvider = DataType;
                }
                if (!typeFromProvider.IsUnset())
                {
                    provider.AdaptToConfiguredDataType(typeFromProvider, containingProperties);
                }
            }
            // Written through the abstraction, so the text lands either on SelectedResource or on
            // the default value provider.
            abstraction.SelectedResourceText = text;

        }

        /// <inheritdoc/>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
        }

        private void StopDefaultValueObserver()
        {
            // Outside Normal state the observer is left as it is.
            if (this.State != ElementState.Normal)
            {
                return;
            }
            if (_defaultValueObserver != null)
            {
                // An observer still bound to the current provider is only paused, so it can be
                // resumed. One that is stale, or was created without a provider, is detached and
                // dropped so a new one can be made.
                if (_defaultValueObserver.IsAttached())
                {
                    _defaultValueObserver.PauseUpdates();
                }
                else
                {
                    _defaultValueObserver.Detach();
                    _defaultValueObserver = null;
                }
            }
        }

        private void TryToStartDefaultValueObserver()
        {
            if (this.State != ElementState.Normal)
            {
                return;
            }
            // A new observer is needed when none exists or the existing one no longer matches the
            // current default value provider; otherwise the paused one is resumed.
            if (_defaultValueObserver == null || _defaultValueObserver.IsAttached() == false)
            {
                var defaultValueProvider = this.GetDefaultValueProvider();
                // With a provider available, the new observer registers for that provider's
                // default value changes.
                if (this.State == ElementState.Normal && defaultValueProvider != null)
                {
                    this._defaultValueObserver = new DefaultValueObserver(this, defaultValueProvider);
                    defaultValueProvider.RegisterForDefaultValueChanges(_defaultValueObserver);
                }
                else if (defaultValueProvider == null && this.TransactionManager != null)
                {
                    // Without a provider, the observer watches this model instead, so a later
                    // SelectedResource or Owner change can try again; this path needs a
                    // transaction manager.
                    this._defaultValueObserver = new DefaultValueObserver(this, null);
                    this.AddObserver(_defaultValueObserver);
                }
            }
            else
            {
                _defaultValueObserver.UnpauseUpdates();
            }
        }

        /// <inheritdoc />
        protected override void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser, PropertySymbol symbol)
        {
            base.RegisterPropertyExpressionFixupForSymbol(parser, symbol);

            // Only editable controls track dependencies, and parsing for event execution skips
            // this step; the work is deferred until the parse completes.
            if (symbol == SelectedResourceSymbol && IsEditable && parser.ParseReason != ParseReason.EventExecution)
            {
                parser.FixupRegistrar.RegisterParseCompleteFixup(this, (e, s) => this.RegisterUpdateDependencyOnLoadComplete());
            }
        }

        private void RegisterUpdateDependencyOnLoadComplete()
        {
            var definitionIsNotNull = this.Definition != null;
            // Log.Assert records a missing definition, and the callback is registered only when a
            // definition exists.
            Log.Assert(4038394616, definitionIsNotNull, "not attached to definition, can't update dependencies");
            if (definitionIsNotNull)
            {
                // Runs TransactedUpdateDependency once the definition reports that its source file
                // has finished loading in the background.
                this.Definition.AddSourceFileBackgroundLoadCompleteCallback(TransactedUpdateDependency);
            }
        }

        private void TransactedUpdateDependency()
        {
            var state = this.State;
        }

        private void UpdateDependency()
        {
            // Non-editable controls keep no dependencies.
            if (IsEditable == false)
            {
                return;
            }
            // The observer is paused around both updates, so the default value written by the
            // second update does not make it start another update. TryToStartDefaultValueObserver
            // then resumes it, or replaces it if the provider has changed.
            this.StopDefaultValueObserver();
            this.UpdateDependency(new CurrentValueAbstraction(this));
            this.UpdateDependency(new DefaultValueAbstraction(this));
            this.TryToStartDefaultValueObserver();
        }

        private void UpdateDependency(IValueDependencyAbstraction abstraction)
        {
            var dependencyProvider = NationalInstruments.MocCommon.SourceModel.NameControlProviderHelper.FindINameControlDependencyProvider(this);
            // Needs a ready value with non-empty text, a dependency provider and Normal state;
            // otherwise nothing changes.
            if (abstraction.Ready &&
                string.IsNullOrEmpty(abstraction.SelectedResourceText) == false &&
                dependencyProvider != null &&
                this.State == ElementState.Normal)
            {
                // Targets are computed from the text together with this control's UDR fields and
                // instance data.
                var targets = dependencyProvider.GetDependencyTargets(abstraction.SelectedResourceText, UdrNamespace, UdrClass, this.CreateInstanceDataDictionary()).ToList();
                // Matching targets mean there is nothing to do. Without dependencies, Targets
                // yields one empty name, so any real target list counts as different.
                if (abstraction.Targets.SequenceEqual(targets) == false)
                {
                    // Dependencies are rebuilt when none exist or the count changes: going from
                    // one target to two creates two new dependencies, and the setter removes the
                    // old one. With the same count, the existing objects are only retargeted.
                    if (abstraction.ResourceDependencies == null ||
                        abstraction.Targets.Count() != targets.Count())
                    {
                        var newDependencies = targets.Select(target => 
                        {
                            // Each new dependency carries the abstraction's AdaptWrapper callback,
                            // so a later resource change adapts the same kind of value.
                            var newDep = dependencyProvider.CreateNameControlDependency(this, abstraction.AdaptWrapper);
                            newDep.Target = target;
                            return newDep;
                        });
                        abstraction.ResourceDependencies = newDependencies;
                    }
                    else
                    {
                        abstraction.Targets = targets;
                    }

                    //UpdateTypeFromProvider
                    if (this.ParentScope != null)
                    {
                        // Each dependency is paired with its target, the target is resolved in the
                        // parent scope, and the result is adapted, so changes that are already
                        // visible are applied right away.
                        var adaptedTargets = NationalInstruments.EnumerableHelper.Zip(abstraction.ResourceDependencies, targets)
                            .Select(depTargetPair => IONameDependencyHelper.Adapt(depTargetPair.Key, this.ParentScope.Resolve(depTargetPair.Value))).ToList();
                        if (adaptedTargets.Any())
                        {
                            //There might be a partial update available.
                            if (adaptedTargets.All(name => !name.IsEmpty))
                            {
                                // The text is rewritten only when every adapted name is non-empty;
                                // one empty result leaves the value untouched.
                                var text = dependencyProvider.GetTextFromDependencyTargets(adaptedTargets);
                                this.UpdateDataTypeFromProvider(text, abstraction);
                            }
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            var result = base.TrySetValue(symbol, value);
            return result;
        }

        /// <summary>
        /// Gets the xaml generation helper for this control.
        /// </summary>
        override public XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // One shared helper instance serves every control of this kind.
                return IONameControlXamlGenerationHelper.Singleton;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Lists the image parts the control design exposes. Only the content placeholder
                // part is hideable, and it and the default glyph are the optional parts.
                return new[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.Hideable | PartBehaviors.Optional | PartBehaviors.ContentPlaceholder),
                    new PartInformation(IONameRenderProperties.DefaultGlyphImageProperty, LocalizedStrings.IONameRenderProperties_DefaultGlyphImage, PartBehaviors.Optional),
                    new PartInformation(IONameRenderProperties.TextBoxBackgroundImageProperty, LocalizedStrings.IONameRenderProperties_TextBoxBackgroundImageName),
                    new PartInformation(IONameRenderProperties.DropDownButtonBackgroundImageProperty, LocalizedStrings.IONameRenderProperties_DropDownButtonBackgroundImageName),
                    new PartInformation(IONameRenderProperties.DropDownButtonImageProperty, LocalizedStrings.IONameRenderProperties_DropDownButtonImageName),
                    new PartInformation(LVSelectorRenderProperties.DropDownPopupBackgroundImageProperty, LocalizedStrings.LVSelectorRenderProperties_DropDownPopupBackgroundImageName)
                };
            }
        }

        /// <summary>
        /// IONameControl has this additional complexity that we have to subscribe to changes in the DefaultValueProvider in order
        /// to update the dependency. 
        /// </summary>
        private Core.QualifiedName _defaultTarget = Core.QualifiedName.Empty;

        /// <summary>
        /// Exposes the control's current value: the text of its SelectedResource and the
        /// dependencies held in _resourceDependencies.
        /// </summary>
        private class CurrentValueAbstraction : IValueDependencyAbstraction
        {
            private readonly IONameControlModel _model;

            public CurrentValueAbstraction(IONameControlModel model)
            {
                this._model = model;
            }

            public string SelectedResourceText
            {
                get { return this._model.SelectedResourceText; }
                set { this._model.SelectedResourceText = value; }
            }

            public IEnumerable<INameControlDependency> ResourceDependencies
            {
                get { return this._model.ResourceDependencies; }
                set { this._model.ResourceDependencies = value; }
            }

            public IEnumerable<QualifiedName> Targets
            {
                get { return this._model.Targets; }
                set { this._model.Targets = value; }
            }

            public Action<ExportsChangeReason> AdaptWrapper
            {
                get
                {
                    // Builds a new abstraction when the callback fires instead of capturing this
                    // instance.
                    return reason => _model.AdaptWrapper(reason, m => new CurrentValueAbstraction(m));
                }
            }

            public bool Ready
            {
                // True for any instance constructed with a model.
                get { return _model != null; }
            }
        }

        /// <summary>
        /// Exposes the default value held by the default value provider, together with the default
        /// dependency list.
        /// </summary>
        private class DefaultValueAbstraction : IValueDependencyAbstraction
        {
            private readonly IONameControlModel _model;
            private readonly IDefaultValueProvider _defaultValueProvider;

            public DefaultValueAbstraction(IONameControlModel model)
            {
                this._model = model;
                // The provider is captured once, at construction, and only in Normal state;
                // otherwise it stays null and Ready is false.
                this._defaultValueProvider = model.State == ElementState.Normal ? model.GetDefaultValueProvider() : null;
            }

            public string SelectedResourceText
            {
                get
                {
                    // Uses the same unwrap rule as the model's SelectedResourceText. It reads
                    // through the captured provider, so it must only be used when Ready.
                    if (_defaultValueProvider.DefaultValue is TagRefnum resourceAsTagRefnum)
                    {
                        return resourceAsTagRefnum.Value;
                    }
                    return _defaultValueProvider.DefaultValue as string;
                }
                set
                {
                    // Writes only on a change, in the form IsTag calls for: a string for a tag
                    // type and a TagRefnum otherwise.
                    if (SelectedResourceText != value)
                    {
                        if (this._model.IsTag)
                        {
                            _defaultValueProvider.DefaultValue = value;
                        }
                        else
                        {
                            _defaultValueProvider.DefaultValue = new TagRefnum(value);
                        }
                    }
                }
            }

            public IEnumerable<INameControlDependency> ResourceDependencies
            {
                get { return this._model.DefaultResourceDependencies; }
                set { this._model.DefaultResourceDependencies = value; }
            }

            public IEnumerable<QualifiedName> Targets
            {
                get { return this._model.DefaultTargets; }
                set { this._model.DefaultTargets = value; }
            }

            public Action<ExportsChangeReason> AdaptWrapper
            {
                get
                {
                    // Builds a fresh abstraction, so the default value provider is looked up again
                    // when the callback fires.
                    return reason => _model.AdaptWrapper(reason, m => new DefaultValueAbstraction(m));
                }
            }

            public bool Ready
            {
                get { return _model != null && _defaultValueProvider != null; }
            }
        }

        /// <summary>
        /// Common view of one value, either current or default, used by the dependency update and
        /// adaptation methods; Ready says whether that value's source is available.
        /// </summary>
        private interface IValueDependencyAbstraction
        {
            string SelectedResourceText { get; set; }
            IEnumerable<INameControlDependency> ResourceDependencies { get; set; }
            IEnumerable<QualifiedName> Targets { get; set; }
            bool Ready { get; }
            Action<ExportsChangeReason> AdaptWrapper { get; }
        }

        /// <summary>
        /// Observes either the default value provider it was created with or, when that is null,
        /// the model itself. _attachedTo records which case applies, and IsAttached compares it
        /// with the model's current provider.
        /// </summary>
        private class DefaultValueObserver : IModelObserver
        {
            private IONameControlModel _model;
            private IDefaultValueProvider _attachedTo;
            /// <summary>
            /// Cleared by PauseUpdates; it gates only the default-value branch of
            /// ModelPropertyChanged.
            /// </summary>
            private bool _shouldUpdate = true;

            public DefaultValueObserver(IONameControlModel model, IDefaultValueProvider attachedTo)
            {
                this._model = model;
                this._attachedTo = attachedTo;
            }

            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                // Unless paused or the model is gone, a default value change runs the
                // default-value dependency update in its own top-level non-user transaction.
                if (this._shouldUpdate && this._model != null && this._model.TransactionManager != null)
                {
                    if (propertyName == "DefaultValue" || propertyName == "DefaultElementValue")
                    {
                        this._model.TransactionManager.TransactTopLevel("Updating the dependencies for the default value",
                                                                        TransactionPurpose.NonUser, UpdateModelDependency);
                        return;
                    }
                }
                // A SelectedResource or Owner change restarts the observer. For a SelectedResource
                // change it first unregisters itself from the model, which it watches when no
                // provider was found.
                if (propertyName == IONameControlModel.SelectedResourceName || propertyName == "Owner")
                {
                    if (this._model != null)
                    {
                        if (propertyName == IONameControlModel.SelectedResourceName)
                        {
                            this._model.RemoveObserver(this);
                        }
                        // Copied to a local because StopDefaultValueObserver may call Detach on
                        // this observer, which clears _model.
                        var model = this._model;
                        model.StopDefaultValueObserver();
                        model.TryToStartDefaultValueObserver();
                    }
                }
            }

            private void UpdateModelDependency()
            {
                if (this._model != null)
                {
                    // Only the default value is updated here; the current value is not touched.
                    this._model.UpdateDependency(new DefaultValueAbstraction(this._model));
                }

            }

            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
            { }

            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
            { }

            public bool ModelDetached(Element modelElement)
            {
                // Forgetting the model makes IsAttached false and stops any further reactions.
                this._model = null;
                return true;
            }

            public void Detach()
            {
                this._model = null;
            }

            public bool IsAttached()
            {
                // Attached means bound to a live model in Normal state and to the provider that
                // model currently returns. An observer created without a provider is therefore
                // never attached.
                return this._model != null && this._model.State == ElementState.Normal && this._attachedTo != null
                    && this._model.GetDefaultValueProvider() == this._attachedTo;
            }

            public void PauseUpdates()
            {
                this._shouldUpdate = false;
            }

            public void UnpauseUpdates()
            {
                this._shouldUpdate = true;
            }
        }

        /// <summary>
        /// The xaml generation helper for IONameControl
        /// </summary>
        protected class IONameControlXamlGenerationHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Singleton for the ControlXamlGenerationHelper.
            /// </summary>
            public static readonly IONameControlXamlGenerationHelper Singleton = new IONameControlXamlGenerationHelper();

            /// <summary>
            /// Attribute that carries the provider binding on the generated control.
            /// </summary>
            private static readonly NameWithNamespace _providerName = new NameWithNamespace("Provider", string.Empty);
            /// <summary>
            /// XML namespace of the runtime helper type, used to look up its prefix when the
            /// binding path is written.
            /// </summary>
            private static readonly string _runtimeNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(NameControlProviderRuntimeHelper));

            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    // Generated XAML instantiates IONameControl.
                    return typeof(IONameControl);
                }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // These properties map straight to attributes of the same name. IsEditable and
                // DataType are not listed, so they go to the base class.
                switch (propertyName.Name)
                {
                    case IONameControlModel.AllowUndefinedValuesName:
                    case IONameControlModel.ShowUserBrowseName:
                    case IONameControlModel.ShowUserCreateResourceName:
                    case IONameControlModel.ShowUserRefreshName:
                    case IONameControlModel.UdrNamespaceName:
                    case IONameControlModel.UdrClassName:
                    case IONameControlModel.IsReadOnlyName:
                    case IONameControlModel.IsCaseSensitiveName:
                    case IONameControlModel.SelectedResourceName:
                    case IONameControlModel.MultipleSelectionModeName:
                    case IONameControlModel.ShowTypeName:
                        {
                            return this.DefaultAttributeName(propertyName);
                        }
                }
                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                //always pull out data given to the ioname control
                var ioNameControlModel = model as IONameControlModel;
                // Whenever IsEditable is false we need to force the AllowUndefinedValues and IsReadOnly to be true
                // for the object to render properly.
                if (!ioNameControlModel.IsEditable)
                {
                    // Fixed values for a non-editable control: undefined values allowed,
                    // read-only, and both SelectedText and SelectedResource set to the UDR class.
                    uiElement.AttributePropertyValues.Add(this.AttributeName(model, IONameControlModel.AllowUndefinedValuesSymbol), true);
                    uiElement.AttributePropertyValues.Add(this.AttributeName(model, IONameControlModel.IsReadOnlySymbol), true);
                    var selectedTextName = new NameWithNamespace("SelectedText", string.Empty);
                    uiElement.AttributePropertyValues.Add(selectedTextName, ((IONameControlModel)model).UdrClass);
                    uiElement.AttributePropertyValues.Add(this.AttributeName(model, IONameControlModel.SelectedResourceSymbol), ((IONameControlModel)model).UdrClass);
                }
                // Builds a one-way Binding to the control's own
                // NameControlProviderRuntimeHelper.NameProvider attached property. The binding is
                // converted by a keyed NameControlProviderSelectionConverter, with the UDR fields
                // as the parameter.
                MarkupExtension providerReference = new MarkupExtension { Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                // The path is built at write time so the runtime namespace's prefix can be added:
                // prefix "r" gives "(r:NameControlProviderRuntimeHelper.NameProvider)", and
                // without a mapped prefix the path is written unqualified.
                providerReference.Properties[(NameWithNamespace)"Path"] = NamespaceQualifiedValue.Create(namespacePrefixes =>
                {
                    var path = new StringBuilder();
                    path.Append("(");
                    string prefix;
                    if (namespacePrefixes != null && namespacePrefixes.TryGetValue(_runtimeNamespace, out prefix))
                    {
                        path.Append(prefix);
                        path.Append(":");
                    }
                    path.Append("NameControlProviderRuntimeHelper.NameProvider)");
                    return path.ToString();
                }, _runtimeNamespace);
                var converter = new MarkupExtension();
                converter.Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                // Registers the converter type as a keyed resource and refers to it by the
                // returned key.
                var converterName = context.ResourceHelper.AddKeyedResource(typeof(NameControlProviderSelectionConverter));
                converter.Properties.Add(new NameWithNamespace(converterName, string.Empty), null);
                providerReference.Properties[(NameWithNamespace)"Converter"] = converter;
                // The parameter is the namespace and class joined by a comma; namespace "N" and
                // class "C" give "N,C".
                providerReference.Properties[(NameWithNamespace)"ConverterParameter"] = ioNameControlModel.UdrNamespace + "," + ioNameControlModel.UdrClass;
                MarkupExtension self = new MarkupExtension();
                self.Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                self.Properties.Add((NameWithNamespace)"Self", null);
                providerReference.Properties[(NameWithNamespace)"RelativeSource"] = self;
                providerReference.Properties[(NameWithNamespace)"Mode"] = "OneWay";
                uiElement.AttributePropertyValues.Add(_providerName, providerReference);

                // generate the instance data
                if (((Element)model).Components.OfType<InstanceDataEntryModel>().Any())
                {
                    object instanceDataTypelessElement;
                    // Reuses the InstanceData element if VisitProperty already created it for the
                    // UDR fields, so all instance data ends up on one element.
                    if (!uiElement.ElementPropertyValues.TryGetValue(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), out instanceDataTypelessElement))
                    {
                        instanceDataTypelessElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(InstanceDataDictionary));
                        uiElement.ElementPropertyValues.Add(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), instanceDataTypelessElement);
                    }

                    var instanceData = (TypelessXamlElement)instanceDataTypelessElement;
                    foreach (var dataPair in ((Element)model).Components.OfType<InstanceDataEntryModel>())
                    {
                        TypelessXamlElement keyValueTypeless;
                        // Each entry becomes an element of its value's type, with the value's
                        // ToString text as content, or a XAML Null element for a null value;
                        // either way it is keyed by the entry's key.
                        if (dataPair.Value != null)
                        {
                            keyValueTypeless = XamlGenerationHelper.CreateTypelessElementForType(dataPair.Value.GetType());
                            keyValueTypeless.ContentObjects.Add(dataPair.Value.ToString());
                        }
                        else
                        {
                            keyValueTypeless = new TypelessXamlElement(new NameWithNamespace("Null", "http://schemas.microsoft.com/winfx/2006/xaml"));
                        }

                        keyValueTypeless.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"), dataPair.Key);
                        instanceData.ContentObjects.Add(keyValueTypeless);
                    }
                }
            }

        /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // For a non-editable control these three properties are skipped here, because
                // GenerateAdditionalData writes fixed values for them.
                if (!((IONameControlModel)model).IsEditable)
                {
                    switch (propertySymbol.Name)
                    { 
                        case IONameControlModel.IsReadOnlyName:
                        case IONameControlModel.SelectedResourceName:
                        case IONameControlModel.AllowUndefinedValuesName:
                            return;
                    }
                }

                // The UDR class is nested inside an InstanceData
                if (propertySymbol.Name == IONameControlModel.UdrClassName)
                {
                    // The UDR class is written as an attribute on the InstanceData element rather
                    // than on the control. That element is created on demand and shared with
                    // GenerateAdditionalData.
                    object instanceDataTypelessElement;
                    if (!uiElement.ElementPropertyValues.TryGetValue(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), out instanceDataTypelessElement))
                    {
                        instanceDataTypelessElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(InstanceDataDictionary));
                        uiElement.ElementPropertyValues.Add(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), instanceDataTypelessElement);
                    }
                    var instanceData = (TypelessXamlElement)instanceDataTypelessElement;
                    instanceData.AttributePropertyValues.Add(new NameWithNamespace(IONameControlModel.UdrClassName, instanceData.ParsedType.Namespace), propertyValue.ImmediateValue);
                    return;
                }

                // The UDR namespace is nested inside an InstanceData
                if (propertySymbol.Name == IONameControlModel.UdrNamespaceName)
                {
                    // Uses the same InstanceData placement as the UDR class.
                    object instanceDataTypelessElement;
                    if (!uiElement.ElementPropertyValues.TryGetValue(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), out instanceDataTypelessElement))
                    {
                        instanceDataTypelessElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(InstanceDataDictionary));
                        uiElement.ElementPropertyValues.Add(new NameWithNamespace("InstanceData", uiElement.ParsedType.Namespace), instanceDataTypelessElement);
                    }
                    var instanceData = (TypelessXamlElement)instanceDataTypelessElement;
                    instanceData.AttributePropertyValues.Add(new NameWithNamespace(IONameControlModel.UdrNamespaceName, instanceData.ParsedType.Namespace), propertyValue.ImmediateValue);
                    return;
                }

                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                // After the base class writes SelectedResource, a refnum-to-string converter may
                // be added to it when the value is a binding.
                if (propertySymbol.Name == IONameControlModel.SelectedResourceName)
                {
                    this.TryAddConverterToBindingExpression(model, uiElement, context);
                }
            }

            /// <inheritdoc />
            public override void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                base.OnAddingToDataTemplate(model, xaml, context);
                IONameControlModel ioNameControlModel = model as IONameControlModel;
                if (!(ioNameControlModel.IsEditable))
                {
                    // ContainsKey uses DefaultAttributeName while Remove and Add use
                    // AttributeName. For SelectedResource, AttributeName returns
                    // DefaultAttributeName, so all three calls name the same attribute. Typeless
                    // mapping keeps the original value.
                    if (xaml.AttributePropertyValues.ContainsKey(DefaultAttributeName(IONameControlModel.SelectedResourceSymbol)) && context.Hints != XamlGeneratingHints.TypelessMapping)
                    {
                        xaml.AttributePropertyValues.Remove(this.AttributeName(model, IONameControlModel.SelectedResourceSymbol));
                        xaml.AttributePropertyValues.Add(this.AttributeName(model, IONameControlModel.SelectedResourceSymbol), ioNameControlModel.UdrClass);
                    }
                }
                else
                {
                    // Editable controls keep their own value and may have the converter added to
                    // it.
                    this.TryAddConverterToBindingExpression(model, xaml, context);
                }
            }

            private void TryAddConverterToBindingExpression(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                // Only a binding or other markup extension gets a converter; a literal value is
                // left alone.
                MarkupExtension selectedResourceValue = xaml.AttributePropertyValues[AttributeName(model, IONameControlModel.SelectedResourceSymbol)] as MarkupExtension;
                if (selectedResourceValue != null)
                {
                    var ioNameControlModel = (IONameControlModel)model;
                    // Tag refnum types get a RefnumToStringConverter, so the bound refnum is shown
                    // as text. It replaces any converter already set on the binding.
                    if (RefnumAttributes.IsTagRefnum(ioNameControlModel.DataType))
                    {
                        string converterName = context.ResourceHelper.AddKeyedResource(typeof(RefnumToStringConverter));
                        MarkupExtension converter = new MarkupExtension { Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                        converter.Properties.Add(new NameWithNamespace(converterName, string.Empty), null);
                        selectedResourceValue.Properties[(NameWithNamespace)"Converter"] = converter;
                    }
                }
            }
        }
    }
}
