using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.CommonModel;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Design;
using NationalInstruments.DataValues;
using NationalInstruments;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A DataItem is used to represent a built-in data variable, such as an input or output of
    /// a Library Node or SubVI.
    /// </summary>
    public partial class DataItem : Content, IDataItem, IDiagramParameter, IDataTypeReferenceOwner, IMergeSource, IQueryValueProperty, IDependencyTargetExportChanged, IQualifiedSource, ISortableDataItem, IFunctionParameter
    {
        #region Fields

        private const string ElementName = "DataItem";
        internal static bool FixOutOfSyncControlDependenciesOnLoad = true;

        private ParameterCallDirection _callDirection;
        private int _callIndex = -1;
        private ParameterCallUsage _callUsage = ParameterCallUsage.FrontPanel;

        private bool _isLatched;
        private int _bufferSize = 1;

        private string _compiledName = string.Empty;

        private ValriTor _dataType;
        private ValriTor _dataTypeFromPreviousUpdate;
        internal static readonly string DoNotCleanupReferences = "DataItemDontCleanupReferences";

        // Intentionally use a long for large arrays (use 100K for cluster of 2 doubles) to take into account the max
        // doc size of 65535 bytes.
        private static readonly long _largeDataThreshold = 100000;

        private object _defaultDefaultValue = DataValueSerializer.UnsetValue;
        private object _defaultValue = DataValueSerializer.UnsetValue;
        private object _currentValue = DataValueSerializer.UnsetValue;
        private string _name = string.Empty;
        private bool _adaptToDiagramType;

        private readonly List<DataAccessor> _dataAccessors = new List<DataAccessor>();
        private IOwnerComponentCollection _components;
        private DependencyCollection _dependencies;
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (s, d) => (s as DataItem)._dependencies = d;
        #endregion

        #region Static Properties
        /// <summary>
        /// The Name device associated with this model.
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<DataItem>("Name",
            obj => obj.Name,
            (obj, value) => obj.Name = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty)
            .AsLocalizable(typeof(DataItem));

        /// <summary>
        /// The Call Usage device associated with this model.
        /// </summary>
        public static readonly PropertySymbol CallUsagePropertySymbol = ExposeStaticProperty<DataItem>("CallUsage",
            obj => obj.CallUsage,
            (obj, value) => obj.CallUsage = (ParameterCallUsage)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallUsage>(),
            ParameterCallUsage.FrontPanel);

        /// <summary>
        /// The CallDirection device associated with this model.
        /// </summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty<DataItem>("CallDirection",
            obj => obj.CallDirection,
            (obj, value) => obj.CallDirection = (ParameterCallDirection)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(),
            ParameterCallDirection.None);

        /// <summary>
        /// The CallIndex device associated with this model.
        /// </summary>
        public static readonly PropertySymbol CallIndexPropertySymbol = ExposeStaticProperty<DataItem>("CallIndex",
            obj => obj.CallIndex,
            (obj, value) => obj.CallIndex = (int)value,
            PropertySerializers.IntegerSerializer,
            -1);

        /// <summary>
        /// The IsLatched device associated with this model.
        /// </summary>
        public static readonly PropertySymbol IsLatchedPropertySymbol = ExposeStaticProperty<DataItem>("IsLatched",
            obj => obj.IsLatched,
            (obj, value) => obj.IsLatched = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// The DataType device associated with this model.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<DataItem>("DataType",
            owner => owner.DataType,
            (owner, value) => owner.DataTypeForLoad = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        /// <summary>
        /// The DefaultValue device associated with this model.
        /// </summary>
        public static readonly PropertySymbol DefaultValuePropertySymbol = ExposeStaticProperty<DataItem>("DefaultValue",
            obj => obj.DefaultValue,
            (obj, value) => obj.DefaultValue = value,
            DataItemDataValueSerializer.Instance,
            DataValueSerializer.UnsetValue,
            PropertySymbolAttributes.BasicElement);
        
        /// <summary>
        /// The CurrentValue device associated with this model.
        /// </summary>
        public static readonly PropertySymbol CurrentValuePropertySymbol = ExposeStaticProperty<DataItem>("CurrentValue",
            obj => obj._currentValue,
            (obj, value) => obj.CurrentValue = value,
            DataItemDataValueSerializer.Instance,
            DataValueSerializer.UnsetValue,
            PropertySymbolAttributes.BasicElement | PropertySymbolAttributes.XmlAttribute);

        /// <summary>
        /// The BufferSize device associated with this model.
        /// </summary>
        public static readonly PropertySymbol BufferSizePropertySymbol = ExposeStaticProperty<DataItem>(
            "BufferSize",
            obj => obj.BufferSize,
            (obj, value) => obj.BufferSize = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// Gets the AdaptToDiagram device associated with this model.
        /// </summary>
        public static readonly PropertySymbol AdaptToDiagramTypePropertySymbol = ExposeStaticProperty<DataItem>(
            "AdaptToDiagramType",
            obj => obj.AdaptToDiagramType,
            (obj, value) => obj.AdaptToDiagramType = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Gets the tag used to track changes of an adapt to diagram property.
        /// </summary>
        public static string AdaptToDiagramChangeTag
        {
            get
            {
                return "adapt to diagram change";
            }
        }

        /// <summary>
        /// Get the tag used to track changes of data type and type-related properties.
        /// </summary>
        public static string DataTypeChangeTag
        {
            get
            {
                return "data item change data type";
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for a data item. A data item has no data type at construction. It
        /// is necessary for the creator to assign this post construction.      
        /// </summary>
        public DataItem()
        {
            SetDataType(SolvaNia.Void);
        }

        /// <summary>
        /// Creates a new DataItem instance. The data type must be supplied to create it.
        /// </summary>
        /// <param name="dataItemOwner">The owner of the DataItem.</param>
        /// <param name="dataType">The data type of the DataItem.</param>
        /// <param name="name">The name of the DataItem.</param>
        /// <param name="defaultValue">The default value for the DataItem.</param>
        /// <param name="currentValue">The current value for the DataItem.</param>
        /// <returns>A new DataItem instance.</returns>
        public static DataItem CreateDataItemForType(
            IDataItemOwner dataItemOwner,
            ValriTor dataType,
            string name,
            object defaultValue,
            object currentValue)
        {
            var newDataItem = new DataItem();
            // The item is added to its owner before the name and type are set. Those setters
            // enlist into the owner's transaction and resolve dependencies through it.
            dataItemOwner.AddDataItem(newDataItem);
            newDataItem.Name = name;
            newDataItem.DataType = dataType;
            // A history buffer value sets the buffer size first. CurrentValue then validates
            // against the buffered binding type rather than the plain type.
            if (currentValue is IHistoryBuffer)
            {
                newDataItem.BufferSize = (currentValue as IHistoryBuffer).Capacity;
            }
            else if (currentValue is I2DHistoryBuffer)
            {
                newDataItem.BufferSize = (currentValue as I2DHistoryBuffer).Capacity;
            }

            // Null is replaced by the type's default only when the type accepts null as a default.
            // Otherwise null is passed to the setter, which validates it.
            if (currentValue == null && dataType.IsNullAcceptableAsDefaultValue())
            {
                newDataItem.CurrentValue = dataType.CreateDefaultValueOrNullIfNone();
            }
            else
            {
                newDataItem.CurrentValue = currentValue;
            }

            if (defaultValue == null && dataType.IsNullAcceptableAsDefaultValue())
            {
                newDataItem.DefaultValue = dataType.CreateDefaultValueOrNullIfNone();
            }
            else
            {
                newDataItem.DefaultValue = defaultValue;
            }

            return newDataItem;
        }
        #endregion

        /// <summary>
        /// Gets the components owned by this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        /// <summary>
        /// Gets the properties to generate. Nothing is generated for typed control definition checksums.
        /// </summary>
        /// <param name="options">The generation options.</param>
        /// <returns>The properties to generate.</returns>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // Typed control definition checksums must not depend on data items, so no properties
            // are generated for them.
            if (options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
            {
                return Enumerable.Empty<KeyValuePair<PropertySymbol, object>>();
            }

            return base.PropertiesForGenerate(options);
        }

        #region Static methods

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/MocCommon");
            }
        }

        /// <summary>
        /// A factory method for creating DataItems. It is called in the Key event based parsing.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The new data item.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static DataItem Create(IElementCreateInfo elementCreateInfo)
        {
            var dataItem = new DataItem();
            dataItem.Initialize(elementCreateInfo);
            return dataItem;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            #region TypeDefinition control support
            // The fixup is registered only for files saved by version 5.2.0f0 or earlier, or with
            // no recorded version. It runs after the array viewer and cluster fixups, so those
            // types are final first.
            if (info.ForParse && FixOutOfSyncControlDependenciesOnLoad)
            {
                var persistedVersion = info.ParsableVersionInformation?.GetPersistedVersion(XName.Get("MocCommon", "http://www.ni.com/MocCommon"));
                // Only known to be an issue before 5.2 because this is only caused by a bug where the dependencies weren't resolved properly during terminal creation.
                if ((persistedVersion == null) || (persistedVersion <= VersionExtensions.Parse("5.2.0f0")))
                {
                    info.FixupRegistrar.RegisterParseCompleteFixup(this, FixupBoundTypeDefinitionControls, "DataItemBoundControlGTypeFixup");
                    // With no diagram serialized dependency, the proper type of the array viewer must be set prior to fixing up the fanel/diagram type 
                    info.FixupRegistrar.AddParseCompleteFixupOrder("ArrayViewerModelArrayTypeFixup", "DataItemBoundControlGTypeFixup");
                    // Same with clusters and their bindings.
                    info.FixupRegistrar.AddParseCompleteFixupOrder("ClusterModelClusterTypeAndBindingsFixup", "DataItemBoundControlGTypeFixup");
                }
            }
            #endregion
            
        }


        /// <summary>
        /// Adds the default TypeDefinition control dependencies for bindings of the data item.
        /// </summary>
        private static void FixupBoundTypeDefinitionControls(Element element, IElementServices services)
        {
            var fixer = new DataItemBoundControlsTypeDefinitionDependencyFixer((DataItem)element, false);
            fixer.ApplyFixIfNecessary();
        }

        #endregion
        #region IDataItem Interface Implementation

        string IDiagramParameter.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        ValriTor IDiagramParameter.DataType
        {
            get
            {
                return DataType;
            }

            set
            {
                DataType = value;
            }
        }

        object IDataItem.DefaultValue
        {
            get
            {
                return DefaultValue;
            }

            set
            {
                DefaultValue = value;
            }
        }

        bool IDataItem.IsLatched
        {
            get
            {
                return IsLatched;
            }

            set
            {
                IsLatched = value;
            }
        }

        ParameterCallUsage IDiagramParameter.CallUsage
        {
            get
            {
                return CallUsage;
            }

            set
            {
                CallUsage = value;
            }
        }

        int IDataItem.CallIndex
        {
            get
            {
                return CallIndex;
            }

            set
            {
                CallIndex = value;
            }
        }

        ParameterCallDirection IDiagramParameter.CallDirection
        {
            get
            {
                return CallDirection;
            }

            set
            {
                CallDirection = value;
            }
        }

        Element IDiagramParameter.Element
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the owner of this DataItem if it has one.
        /// </summary>
        public IDataItemOwner DataItemOwner
        {
            get
            {
                return Owner as IDataItemOwner;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the union of usages for the given DataItem.
        /// </summary>
        public DataItemUsage Usage
        {
            get
            {
                var usage = CheckBindingUsage();

                // If we are an end point for any usage then we are at least called.
                if ((CallDirection & (ParameterCallDirection.Input | ParameterCallDirection.Output)) != 0)
                {
                    usage |= DataItemUsage.Call;
                }

                return usage;
            }
        }

        /// <summary>
        /// Gets or sets the call usage for the data item.
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get
            {
                return _callUsage;
            }

            set
            {
                var oldValue = _callUsage;
                _callUsage = value;
                // CallUsage enlists even when the value does not change. Unlike most setters here,
                // it has no equality guard.
                TransactionRecruiter.EnlistPropertyItem(this, "CallUsage", oldValue, _callUsage, (v, _) => _callUsage = v, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the call direction for the data item.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get
            {
                return _callDirection;
            }

            set
            {
                // Setting CallDirection to None also resets CallUsage to FrontPanel. Both changes
                // go into the same transaction, so one undo restores both.
                if (_callDirection != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "CallDirection", _callDirection, value, (v, _) => _callDirection = v, TransactionHints.Semantic);
                    _callDirection = value;

                    if (_callDirection == ParameterCallDirection.None)
                    {
                        this.CallUsage = ParameterCallUsage.FrontPanel;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the direction in which the dataItem is connected to the diagram, by default.
        /// </summary>
        /// <remarks>
        /// This calculation is also used to determine the initial direction when a dataitem is created from scratch.
        /// </remarks>
        public ParameterCallDirection PreferredDirection
        {
            get
            {
                return GetConnectedDirectionDefault();
            }
        }

        /// <summary>
        /// Gets the ConnectorPane model for this DataItem.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                if (DataItemOwner == null)
                {
                    return null;
                }

                return DataItemOwner.ConnectorPane;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Check for data item bindings.
        /// </summary>
        /// <returns>DataItemUsage.Binding if there is a DataItemBinding.</returns>
        private DataItemUsage CheckBindingUsage()
        {
            if (DataItemHelpers.GetBindings(this).Any())
            {
                return DataItemUsage.Binding;
            }

            return DataItemUsage.None;
        }

        /// <summary>
        /// Gets the direction of a data item bound to a single control by its default property.
        /// </summary>
        /// <returns>The data direction of the data item as called by its binding.</returns>
        public ParameterCallDirection GetControlsParameterDirection()
        {
            var bindings = DataItemHelpers.GetBindings(this);
            // A direction is derived only for exactly one binding, and only when it uses the
            // default property. Multiple bindings, or a non-default property, give None.
            if (bindings.HasExactly(1) && bindings.First().IsDefaultProperty)
            {
                var node = bindings.First().Bindable.Element;
                if (!DataItemOwner.IsUnplaced(node))
                {
                    // The direction is reversed on purpose. A control that reads data from the
                    // diagram, an Input, makes this parameter an Output of the call, and the other
                    // way round.
                    var parameterDirection = (node as UIModel).ToPanelControl().ParameterDirection;
                    if (parameterDirection == Direction.Input)
                    {
                        return ParameterCallDirection.Output;
                    }

                    if (parameterDirection == Direction.Output)
                    {
                        return ParameterCallDirection.Input;
                    }

                    return ParameterCallDirection.None;
                }
            }

            return ParameterCallDirection.None;
        }

        /// <summary>
        /// Returns the direction in which this dataItem is connected to the diagram (by default).
        /// </summary>
        /// <remarks>
        /// This calculation is also used to determine the initial direction when a dataitem is created from scratch.
        /// </remarks>
        public ParameterCallDirection GetConnectedDirectionDefault()
        {
            var controlDirection = GetControlsParameterDirection();
            if (controlDirection != ParameterCallDirection.None)
            {
                return controlDirection;
            }

            // Accessors decide the direction only when all of them agree. A reading (Output)
            // accessor means the data comes in from the caller, so the result is Input. Mixed
            // directions fall through to the stored CallDirection, and then to Input.
            if (DataAccessors.Any())
            {
                Direction accessorDirection = DataAccessors.First().Direction;
                if (DataAccessors.All(d => d.Direction == accessorDirection))
                {
                    return DataAccessors.First().Direction == Direction.Output ?
                        ParameterCallDirection.Input :
                        ParameterCallDirection.Output;
                }
            }

            if (this.CallDirection != ParameterCallDirection.None)
            {
                return this.CallDirection;
            }

            // Input is the final fallback, so this method never returns None.
            return ParameterCallDirection.Input;
        }

        /// <summary>
        /// Adds this data item to the connector pane.
        /// </summary>
        /// <param name="direction">The data item's in, out or in/out direction.</param>
        public void AddToConnectorPane(ParameterCallDirection direction)
        {
            ConnectorPane.AddParameter(this);
            CallDirection = direction;
        }

        /// <summary>
        /// Gets the collection of conflicting data items that have the same call index.
        /// </summary>
        /// <returns>The group of conflicting data items.</returns>
        internal IEnumerable<DataItem> CallIndexConflicts()
        {
            return CallIndexConflicts(DataItemOwner == null ? null : DataItemOwner.DataItems);
        }

        /// <summary>
        /// Gets the group of data items that have the same call index.
        /// </summary>
        /// <param name="context">The set of data items to compare against.</param>
        /// <returns>Collection of conflicting data items.</returns>
        internal IEnumerable<DataItem> CallIndexConflicts(IEnumerable<DataItem> context)
        {
            // A null context, or an item that is not called, never has conflicts. The result is an
            // empty array, never null.
            if (context == null || !ForCall)
            {
                return new DataItem[0];
            }

            return SimilarDataItems(context)
                .Where(d => d.CallIndex == this.CallIndex && d != this)
                .ToArray();
        }

        /// <summary>
        /// Determines whether the specified property has a value that is different from the default value for the property.
        /// </summary>
        /// <param name="symbol">The symbol that represents the property.</param>
        /// <returns>True if the value of the property is set.; False if the value is not set, and the default value should be used.</returns>
        public override bool IsSet(PropertySymbol symbol)
        {
            // Do not persist the default value of a buffered item because in many cases, the default value of the 
            // DataItem does not match the default value for the item in the fp, leading to confusion when the bufferSize
            // is subsequently loaded. and the built-in type of the DefaultValue property does not support arrays, leading 
            // to data loss.
            if (symbol == DataItem.DefaultValuePropertySymbol && this.IsBuffered)
            {
                return false;
            }

            return base.IsSet(symbol);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value is latched or not. 
        /// </summary>
        public bool IsLatched
        {
            get
            {
                return _isLatched;
            }

            set
            {
                if (_isLatched != value)
                {
                    _isLatched = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "IsLatched", !value, value, (b, _) => _isLatched = b, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value is buffered or not. 
        /// </summary>
        public bool IsBuffered
        {
            get
            {
                return _bufferSize > 1;
            }

            set
            {
                // Turning buffering on always picks a capacity of 1024. Turning it off picks 1.
                // Any size above 1 counts as buffered.
                BufferSize = value ? 1024 : 1;
            }
        }

        /// <summary>
        /// Gets or sets the size of the buffer used for the value bound to the DataItem, when applicable.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return _bufferSize;
            }

            set
            {
                if (_bufferSize != value)
                {
                    // IsBuffered and the binding type are read before _bufferSize changes, because
                    // both depend on it. The values are converted from the unbuffered to the
                    // buffered type, or back, only when IsBuffered actually flips. For example, 1
                    // to 1024 flips it, but 1024 to 2048 does not.
                    bool wasBuffered = IsBuffered;
                    int oldBufferSize = _bufferSize;
                    var previousTypeWhenBuffered = this.GetBindingType();
                    _bufferSize = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "BufferSize", oldBufferSize, value, (v, _) => _bufferSize = v, TransactionHints.Semantic);

                    if (wasBuffered != IsBuffered)
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, "IsBuffered");
                        UpdateValuesToType(previousTypeWhenBuffered);
                    }
                    else if (IsBuffered)
                    {
                        // While the item stays buffered, only the capacity changes. The existing
                        // history buffer is cloned at the new size, for example from 1024 to 2048,
                        // so the binding type stays the same. The cast assumes a buffered current
                        // value is an IHistoryBuffer or null.
                        var historyBuffer = (IHistoryBuffer)CurrentValue;
                        if (historyBuffer != null && BufferSize != historyBuffer.Capacity)
                        {
                            this.CurrentValue = historyBuffer.CloneWithNewCapacity(BufferSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the name to use when this DataItem is defined.
        /// </summary>
        public string CompiledName
        {
            get
            {
                return _compiledName;
            }

            set
            {
                if (_compiledName != value)
                {
                    var oldValue = _compiledName;
                    _compiledName = value;
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, "CompiledName", oldValue, _compiledName, (name, _) => _compiledName = name, TransactionHints.None);
                }
            }
        }

        /// <summary>
        /// Sets the DataType for loading. This should only be used for loading of content and should
        /// never be used for transaction related operations.
        /// </summary>
        private ValriTor DataTypeForLoad
        {
            set
            {
                UpdateDataType(false, value, false);
            }
        }

        /// <summary>
        /// Gets or sets the DataType.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }

            set
            {
                UpdateDataType(true, value, true);
            }
        }

        /// <summary>
        /// Gets or sets the previous data type when the user last updated the binding base on a pdatype selection
        /// on the diagram
        /// </summary>
        private ValriTor DataTypeFromPreviousUpdate
        {
            get
            {
                return _dataTypeFromPreviousUpdate;
            }

            set
            {
                if (!_dataTypeFromPreviousUpdate.Equals(value))
                {
                    ValriTor oldValue = _dataTypeFromPreviousUpdate;
                    _dataTypeFromPreviousUpdate = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "DataTypeFromPreviousUpdate",
                        oldValue,
                        _dataTypeFromPreviousUpdate,
                        (ValriTor p, TransactionItemCallbackReason r) => _dataTypeFromPreviousUpdate = p,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Update the value of the data type
        /// </summary>
        /// <param name="updateValues">Flag to update the values or not</param>
        /// <param name="newDataType">The new data type </param>
        /// <param name="updateTypeDefinitionDependencies">flag to decide if type definition control dependencies should be created so that this data item shows in typedef control</param>
        private void UpdateDataType(bool updateValues, ValriTor newDataType, bool updateTypeDefinitionDependencies)
        {
            // Returning early on an equal type keeps DataTypeFromPreviousUpdate and the
            // transaction log unchanged. Setting the same type twice therefore records no undo
            // step.
            if (_dataType.Equals(newDataType))
            {
                return;
            }

            // The first real type assignment comes from Void, set by the constructor, or from
            // Unset. That type has no values worth converting, so the new type is recorded as the
            // previous one and the undo item starts from the new type rather than from Void.
            if (_dataType.IsUnset() || _dataType.IsVoid())
            {
                this.DataTypeFromPreviousUpdate = newDataType;
            }
            else
            {
                this.DataTypeFromPreviousUpdate = _dataType;
            }

            // The binding type is captured before SetDataType runs. Afterwards GetBindingType
            // would already reflect the new type, and the conversion from the old values would
            // have no source type.
            var typeForBuffer = this.GetBindingType();

            var updater = new DataTypeUpdaterForUndoRedo(this);
            // The appearance and type definition dependencies are updated while _dataType still
            // holds the old type. UpdateTypeDefinitionDependencies receives both the old and the
            // new type, so it must run before SetDataType.
            TypeAppearanceDependency.CreateOrUpdateTypeAppearanceDependency(this, newDataType);
            if (updateTypeDefinitionDependencies)
            {
                TypeDefinitionSupport.UpdateTypeDefinitionDependencies(_dataType, newDataType, this);
            }
            SetDataType(newDataType);
            // The undo item's old value is DataTypeFromPreviousUpdate, which was set just above.
            // After a transition from Void or Unset, that is the new type itself.
            TransactionRecruiter.EnlistPropertyItem(
                this,
                "DataType",
                this.DataTypeFromPreviousUpdate,
                _dataType,
                updater.PropertySetter,
                TransactionHints.Semantic);

            if (updateValues)
            {
                // UpdateValuesToType returns false when no current value is stored. The undo
                // updater is then told to convert the current value when it replays the type,
                // because no conversion happened now.
                if (!UpdateValuesToType(typeForBuffer))
                {
                    // Normally, when the data type is changed, we flag CurrentValue for update as well. However, not all data
                    // types allow us to update the CurrentValue in certain situations, for example if the CurrentValue is unset
                    // (classes), or we don't have another way to create the default value (enums). In these cases, we just
                    // enable the update for the CurrentValue type when the DataType is changing in a situation where a set value
                    // is needed, such as as connected to a wire... so it is updated at connection time.
                    updater.EnableCurrentValueUpdate();
                }
            }
        }

        /// <summary>
        /// Update the existing values to the given data type.
        /// </summary>
        /// <param name="previousType">The prior type associated with the dataitem.</param>
        /// <returns>True if the value was updated to a new type, otherwise false.</returns>
        private bool UpdateValuesToType(ValriTor previousType)
        {            
            // The default default value is converted first, then the default value, then the
            // current value. The getters of the later values fall back to the earlier ones, so
            // this order keeps each fallback in the new type when the later value is read.
            UpdateOrResetDefaultDefaultValue(previousType);
            UpdateOrResetDefaultValue(previousType);
            var valueUpdated = UpdateOrResetCurrentValue(previousType);
            // After the values are converted, the previous-update type is advanced to the current
            // type. The next type change then converts from this type and not from an older one.
            this.DataTypeFromPreviousUpdate = _dataType;
            return valueUpdated;
        }

        /// <summary>
        /// Update the default value based on prior type. The conversion, if not possible, uses the default
        /// value to be set.
        /// </summary>
        /// <param name="previousDataType">The prior cached ValriTor.</param>
        private void UpdateOrResetDefaultValue(ValriTor previousDataType)
        {
            if (_defaultValue != DataValueSerializer.UnsetValue)
            {
                object result;
                if (DataServices.TryConvertData(
                    previousDataType,
                    this.DefaultValue,
                    GetBindingType(),
                    out result))
                {
                    DefaultValue = result;
                }
                else
                {
                    ResetDefaultValue();
                }
            }
        }

        /// <summary>
        /// Update the default value based on prior type. When the conversion is not possible, this method 
        /// will reset the default default value to unset.
        /// </summary>
        /// <param name="previousDataType">The prior cached ValriTor.</param>
        private void UpdateOrResetDefaultDefaultValue(ValriTor previousDataType)
        {
            if (this._defaultDefaultValue != DataValueSerializer.UnsetValue)
            {
                object result;
                if (DataServices.TryConvertData(
                    previousDataType,
                    this._defaultDefaultValue,
                    GetBindingType(),
                    out result))
                {
                    this._defaultDefaultValue = result;
                }
                else
                {
                    this._defaultDefaultValue = DataValueSerializer.UnsetValue;
                }
            }
        }

        /// <summary>
        /// Update the current value base on the prior type.
        /// </summary>
        /// <param name="previousDataType">The cached ValriTor from prior.</param>        
        /// <returns>True if update actually occurs based on the type.</returns>
        private bool UpdateOrResetCurrentValue(ValriTor previousDataType)
        {
            var valueUpdate = _currentValue != DataValueSerializer.UnsetValue;
            if (valueUpdate)
            {
                this.CurrentValue = ConvertCurrentValue(previousDataType);
            }

            return valueUpdate;
        }

        private object ConvertCurrentValue(ValriTor previousType)
        {
            // A buffered cluster's previous binding type does not describe the history buffer
            // layout. A fresh default of the new binding type is used instead of a conversion, and
            // any stored data is dropped.
            if (IsBuffered && this.DataType.IsOrContainsCluster())
            {
                // The previous type does not account for buffered clusters, so we don't attempt to
                // convert the data, and instead insert the default value for the new type.
                return this.GetBindingType().CreateDefaultValue();
            }

            return DataServices.TryConvertDataOrDefaultValue(previousType, _currentValue, GetBindingType());
        }

        /// <summary>
        /// Sets the DataType.
        /// NOTE: This does not broadcast properties changed events. It is only intended to be an initializer property
        /// setter.
        /// </summary>
        /// <param name="value">The DataType value to set.</param>
        private void SetDataType(ValriTor value)
        {
            // Clearing the cached default default value makes the DefaultDefaultValue getter
            // rebuild it for the new type on the next read. This method enlists no transaction and
            // raises no change events.
            this._dataType = value;
            this._defaultDefaultValue = DataValueSerializer.UnsetValue;
        }

        /// <summary>
        /// This holds the actual index of this DataItem within the list of DataItems found in its DataItemOwner.
        /// </summary>
        public int CallIndex
        {
            get
            {
                return _callIndex;
            }

            set
            {
                var oldValue = _callIndex;
                _callIndex = value;
                if (oldValue != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "CallIndex", oldValue, _callIndex, (index, _) => _callIndex = index, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the other data items that are like this one.
        /// This means is Connector Pane call properties are needed.
        /// </summary>
        /// <param name="items">The full set of items.</param>
        /// <returns>The like group.</returns>
        private IEnumerable<DataItem> SimilarDataItems(IEnumerable<DataItem> items)
        {
            // Inputs and outputs are numbered separately. An InOut item compares against the whole
            // given context. An item with no direction falls back to the input group.
            switch (CallDirection)
            {
                case ParameterCallDirection.Input:
                    // These branches read DataItemOwner directly, not the context passed in. A
                    // caller that passes its own context gets owner-based results except for
                    // InOut.
                    return DataItemOwner.SelectInputs();
                case ParameterCallDirection.Output:
                    return DataItemOwner.SelectOutputs();
                case ParameterCallDirection.InOut:
                    return items;
                default:
                    return DataItemOwner.SelectInputs();
            }
        }

        /// <summary>
        /// Ensures that this dataItem is properly registered in the connectorPane dispaly and index sequence.
        /// </summary>
        internal void EnsureCallState()
        {
            EnsureCallState(DataItemOwner == null ? null : DataItemOwner.DataItems);
        }

        /// <summary>
        /// Ensures that this dataItem is properly registered in the connectorPane dispaly and index sequence
        /// using the given collection of data items.
        /// </summary>
        /// <param name="context">The set of data items to compare against.</param>
        internal void EnsureCallState(IEnumerable<DataItem> context)
        {
            if (CallDirection == ParameterCallDirection.None)
            {
                // An item off the connector pane always has index -1. CallIndexConflicts and
                // SimilarDataItems rely on a direction being set before they are used.
                CallIndex = -1;
                return;
            }

            if (context != null)
            {
                // A new index is chosen only when the current one is negative or clashes with a
                // similar item. The lowest free index is taken. For example, if similar items use
                // 0, 1 and 3, this item gets 2.
                if (CallIndex < 0 || CallIndexConflicts(context).Any())
                {
                    var dataItemList = SimilarDataItems(context).ToList();

                    int index = 0;
                    // The scan includes this item itself. Its own clashing index is therefore
                    // treated as taken, and a different free slot is found.
                    while (dataItemList.FirstOrDefault(d => d.CallIndex == index) != null)
                    {
                        index++;
                    }

                    CallIndex = index;
                }
            }
        }

        // The cached default default value, lazily evaluated on the next request when it is unset.
        private Object DefaultDefaultValue
        {
            get
            {
                // The cache is rebuilt from the binding type, not from DataType. A buffered item
                // therefore gets the default of the buffered type.
                if (_defaultDefaultValue == DataValueSerializer.UnsetValue)
                {
                    _defaultDefaultValue = CreateDefaultValueOrNullIfNone(GetBindingType(), this);
                }

                return _defaultDefaultValue;
            }
        }

        private static object CreateDefaultValueOrNullIfNone(ValriTor type, IQualifiedSource qualifiedSource)
        {
            // Unknown types, and types containing Void anywhere, produce null rather than a walked
            // default. A freshly constructed item, typed Void, therefore has a null default
            // default value.
            if (type.IsUnknown() || type.IsOrContainsVoid())
            {
                return null;
            }

            return DataItemDefaultValueValriTorWalker.GetDefaultDataValue(type, qualifiedSource);
        }
        
        /// <summary>
        /// Gets or sets the DefaultValue.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue
        {
            get
            {
                // An unset stored default value falls back to the lazily built default default
                // value, so reading DefaultValue never returns UnsetValue. This chain only holds
                // while _defaultDefaultValue is reset to UnsetValue whenever the type changes.
                return _defaultValue == DataValueSerializer.UnsetValue ? DefaultDefaultValue : _defaultValue;
            }

            set
            {
                // A buffered item never keeps its own default value. Any value, including
                // UnsetValue, is replaced by null here, to match IsSet refusing to persist it.
                if (IsBuffered)
                {
                    value = null;
                }

                if (!object.Equals(_defaultValue, value))
                {
                    var oldValue = _defaultValue;

                    // Validate the data value.
                    var type = GetBindingType();
                    if (value != DataValueSerializer.UnsetValue)
                    {
                        // Null skips validation only when the binding type accepts null as a
                        // default. Every other non-unset value, null included, must pass
                        // verification for the binding type, or the verifier decides what happens.
                        if ((value != null) || (!type.IsNullAcceptableAsDefaultValue()))
                        {
                            SemanticAnalysisTools.VerifyValueForValriTorForDfirGraph(GetBindingType(), value);
                        }
                    }

                    // The field is written before the undo item is enlisted. The enlistment then
                    // records the value that was actually stored, which is null when buffered
                    // rather than the caller's value.
                    SetDefaultValue(value);
                    EnlistDataValueChange("DefaultValue", oldValue, _defaultValue, SetDefaultValue, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Set the default value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="ignored">Indicator of undo.</param>
        private void SetDefaultValue(object value, TransactionItemCallbackReason ignored = TransactionItemCallbackReason.None)
        {
            _defaultValue = value;
        }

        /// <summary>
        /// Resets the default value.
        /// </summary>
        public void ResetDefaultValue()
        {
            DefaultValue = DataValueSerializer.UnsetValue;
        }

        /// <summary>
        /// Gets or sets CurrentValue.
        /// </summary>
        /// <value>The current value.</value>
        public object CurrentValue
        {
            get
            {
                // Reads fall through two levels: an unset current value returns DefaultValue,
                // which may return the default default value. Use CurrentValueSet, not this
                // getter, to tell whether a value was ever stored.
                return _currentValue == DataValueSerializer.UnsetValue ? DefaultValue : _currentValue;
            }

            set
            {
                if (!object.Equals(_currentValue, value))
                {
                    var oldValue = _currentValue;

                    // Validate the data value.
                    var type = GetBindingType();
                    if (value != DataValueSerializer.UnsetValue)
                    {
                        if ((value != null) || (!type.IsNullAcceptableAsDefaultValue()))
                        {
                            SemanticAnalysisTools.VerifyValueForValriTorForDfirGraph(type, value);
                        }
                    }

                    SetCurrentValue(value);

                    EnlistDataValueChange(
                        "CurrentValue",
                        oldValue,
                        _currentValue,
                        SetCurrentValue,
                        TransactionHints.None);
                }
            }
        }

        /// <summary>
        /// Set the current value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="ignored">Indicator of undo.</param>
        private void SetCurrentValue(object value, TransactionItemCallbackReason ignored = TransactionItemCallbackReason.None)
        {
            _currentValue = value;
        }

        private void EnlistDataValueChange(string propertyName, object oldValue, object newValue, PropertySetter<object> setter, TransactionHints hints)
        {
            TransactionRecruiter.EnlistPropertyItem(
                this,
                propertyName,
                oldValue,
                newValue,
                setter,
                hints);
        }

        private bool ShouldPersistDataValueEnlistment(ValriTor dataType, object dataValue)
        {
            // Buffered items, items with no Host, and unset values are never counted as large.
            if (IsBuffered || Host == null)
            {
                return false;
            }

            if (dataValue == DataValueSerializer.UnsetValue)
            {
                return false;
            }

            long dataSize = 0;
            ScoreDataValueSize(dataType, dataValue, ref dataSize);

            // The size score is compared against 100000. The field comment's own example is a
            // large array of a two-double cluster at that score. Values at or above the threshold
            // are reported as large.
            return dataSize >= _largeDataThreshold;
        }

        /// <summary>
        /// Adds the size score of a data value to <paramref name="dataSize"/>: one for each scalar value it holds (the
        /// elements of arrays and the fields of clusters counted one by one), the length of each string.
        /// </summary>
        /// <param name="dataType">The type of the value.</param>
        /// <param name="dataValue">The value.</param>
        /// <param name="dataSize">The score so far.</param>
        private static void ScoreDataValueSize(ValriTor dataType, object dataValue, ref long dataSize)
        {
            switch (dataValue)
            {
                case null:
                    return;
                case string text:
                    dataSize += text.Length;
                    return;
                case System.Collections.IEnumerable values:
                    foreach (var value in values)
                    {
                        ScoreDataValueSize(dataType, value, ref dataSize);
                        if (dataSize >= _largeDataThreshold)
                        {
                            return;
                        }
                    }
                    return;
                default:
                    dataSize += 1;
                    return;
            }
        }

        /// <summary>
        /// Indicates whether any of the values are large enough to store in a separate Vi Stream. This method is
        /// used by the Host Controller to determine whether the model needs to be saved to a separate file in
        /// order to calculate checksums.
        /// </summary>
        /// <returns>True if any of the default values are large.</returns>
        public bool ContainsLargeDataValues()
        {
            return ShouldPersistDataValueEnlistment(DataType, CurrentValue) ||
                   ShouldPersistDataValueEnlistment(DataType, DefaultValue);
        }

        /// <summary>
        /// Resets the current value to that of the default value.
        /// </summary>
        public void ResetToDefault()
        {
            var oldValue = _currentValue;

            SetCurrentValue(DataValueSerializer.UnsetValue);

            TransactionRecruiter.EnlistPropertyItem(
                this,
                "CurrentValue",
                oldValue,
                _currentValue,
                SetCurrentValue,
                TransactionHints.None);
        }

        /// <summary>
        /// Gets a value indicating whether the value is set.
        /// </summary>
        public bool CurrentValueSet
        {
            get
            {
                return _currentValue != DataValueSerializer.UnsetValue;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if this data item requires a call.
        /// </summary>
        public bool ForCall
        {
            get
            {
                return (Usage & DataItemUsage.Call) == DataItemUsage.Call;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the datatype adapts to connected control.
        /// </summary>
        public bool AdaptToDiagramType
        {
            get
            {
                return _adaptToDiagramType;
            }

            set
            {
                if (_adaptToDiagramType != value)
                {
                    _adaptToDiagramType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "AdaptToDiagramType", !value, value, (b, _) => _adaptToDiagramType = b, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the list of Data Accessors linked to a DataItem.
        /// </summary>
        public IEnumerable<DataAccessor> DataAccessors
        {
            get
            {
                return _dataAccessors;
            }
        }

        /// <summary>
        /// Accepts a visitor for this element and invokes the appropriate method on the visitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var mocVisitor = visitor as IMocVisitor;

            if (mocVisitor != null)
            {
                mocVisitor.VisitDataItem(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Merge with another DataItem. This will merge bindings, data accessors, and call properties.
        /// </summary>
        /// <param name="other">The other DataItem.</param>
        public void MergeWithDataItem(DataItem other)
        {
            // Call directions are OR-ed into the target, so merging an Input into an Output gives
            // InOut. Bindings and accessors are moved before this item is deleted, so the deletion
            // does not remove them.
            other.CallDirection |= this.CallDirection;
            if (this.DataItemOwner.BindingManager != null)
            {
                // ToArray snapshots the bindings because SetBinding changes the set that
                // GetBindings enumerates.
                foreach (var binding in DataItemHelpers.GetBindings(this).ToArray())
                {
                    this.DataItemOwner.BindingManager.SetBinding(binding.Bindable, binding.PropertySymbol, other);
                }
            }

            foreach (var accessor in this.DataAccessors.ToArray())
            {
                accessor.DataItem = other;
            }

            this.Delete();
        }

        /// <summary>
        /// Gets a default DataAccessor properly configured, but not added to the diagram or connected in any way.
        /// </summary>
        public DataAccessor DefaultDataAccessorForRules
        {
            get
            {
                var result = DataAccessor.Create(ElementCreateInfo.ForNew);
                result.DataItem = this;
                result.Direction = IsOut ? Direction.Input : Direction.Output;

                return result;
            }
        }

        /// <summary>
        /// Deletes the Bindings and DataAccessors.
        /// </summary>
        public void DeleteTerminalsOnly()
        {
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction(string.Empty))
            {
                foreach (var accessor in this.DataAccessors.ToArray())
                {
                    // Each accessor is unlinked and its DataItem cleared before Delete. Deletion
                    // then cannot reach back into this item's collection while it is being
                    // enumerated.
                    RemoveLinkedDataAccessor(accessor);
                    accessor.DataItem = null;
                    accessor.Delete();
                }

                if (this.DataItemOwner.BindingManager != null)
                {
                    // This is a limited-use method. It is only meant to be used internally by
                    // Terminal Conversion when the original terminal model was a or a DataItem
                    // attached to a MaskedInput. In this context, there should never only be
                    // one bindable and the bindable should never be the default property.
                    if ((SingleBinding == null) || !SingleBinding.IsDefaultProperty)
                    {
                        foreach (var binding in DataItemHelpers.GetBindings(this).ToArray())
                        {
                            this.DataItemOwner.BindingManager.RemoveBinding(binding.Bindable, binding.PropertySymbol);
                        }

                        // Just setting the binding to null isn't quite enough, since resource changes are only processed
                        // when the transaction that makes the change is committed, and our terminal conversion happens 
                        // within that same transaction.  That leaves a temporary MapSet item that is removed only when
                        // the transaction completes, giving an error.  Deleting the DataItem here appears to do the trick.
                        this.Delete();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Overrides message reporting to re-direct transactions to the proper reference.
        /// </summary>
        /// <param name="message">Contains Message data to report.</param>
        /// <param name="subpartId">Value that will identify the subpart associated with this message (optional, may be null).</param>
        public override void ReportMessage(MessageCreator message, string subpartId)
        {
            IRedirectMessages redirect;

            if ((redirect = message as IRedirectMessages) != null)
            {
                CompilerMessageCreator cmc = message as CompilerMessageCreator;
                if (cmc != null)
                {
                    IMessageAttribute attribute = cmc.Attributes.FirstOrDefault(attr => attr.Name == "ControlIdentifier");
                    // Messages that carry a control identifier are sent to that control when the
                    // transaction knows its id. Otherwise they go to the first binding's element,
                    // then to the first accessor. Only when none of these exists does this item
                    // report the message itself.
                    if (attribute != null)
                    {
                        ContentId cId = (ContentId)attribute.Value;
                        Content c;
                        if (this.TransactionRecruiter.IdentifierDictionary.TryGetValue(cId, out c))
                        {
                            redirect.RedirectMessage(message, c, string.Empty);
                            return;
                        }
                    }
                }

                var binding = DataItemHelpers.GetBindings(this).FirstOrDefault();

                if (binding != null && binding.Bindable != null && binding.Bindable.Element != null)
                {
                    var bindableElement = binding.Bindable.Element;
                    redirect.RedirectMessage(message, bindableElement, string.Empty);
                    return;
                }

                var accessor = DataAccessors.FirstOrDefault();

                if (accessor != null)
                {
                    redirect.RedirectMessage(message, accessor, string.Empty);
                    return;
                }
            }

            base.ReportMessage(message, subpartId);
        }

        /// <summary>
        /// Deletes the Bindings and Controls. This DataItem and DataAccessors will not be deleted. The DataItem will need to have its Bindable
        /// and Controls set before the model becomes valid. This ensures that the Controls of the Bindable are deleted and that the DataItem does
        /// not control them or reference them.
        /// </summary>
        public void DeleteControlsOnly()
        {
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction(string.Empty))
            {
                // The tag is added once per transaction. It is checked by name, and it tells other
                // handlers in this transaction not to clean up the references that are removed
                // here.
                if (!transaction.HasTag(DoNotCleanupReferences))
                {
                    transaction.AddTag(new BasicTag(DoNotCleanupReferences));
                }

                foreach (var binding in DataItemHelpers.GetBindings(this).ToArray())
                {
                    // don't recursively call delete on the control if "I" am the one making 
                    // it get deleted, this may have shown up in a fix Bug 329398
                    if (binding.Bindable.Element.State == ElementState.Attached)
                    {
                        if (this.DataItemOwner.BindingManager != null)
                        {
                            this.DataItemOwner.BindingManager.ClearBindings(binding.Bindable);
                        }

                        binding.Bindable.RemoveElement();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Converts a Direction into a ParameterCallDirection.
        /// </summary>
        /// <param name="direction">The Direction.</param>
        /// <returns>The ParameterCallDirection.</returns>
        public static ParameterCallDirection ParameterCallDirectionFromDirection(Direction direction)
        {
            ParameterCallDirection index = ParameterCallDirection.None;
            switch (direction)
            {
                case Direction.Input:
                    index |= ParameterCallDirection.Input;
                    break;

                case Direction.Output:
                    index |= ParameterCallDirection.Output;
                    break;
            }

            return index;
        }

        /// <summary>
        /// Called when this element is about to be deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            // Bindings are removed only when there is an owner. BindingManager is dereferenced
            // here without the null check used elsewhere.
            if (this.DataItemOwner != null)
            {
                foreach (var binding in DataItemHelpers.GetBindings(this).ToArray())
                {
                    this.DataItemOwner.BindingManager.RemoveBinding(binding.Bindable, binding.PropertySymbol);
                }
            }
        }

        /// <summary>
        /// Overridden to get notifications when the element is associated with a new owner.
        /// </summary>
        /// <param name="oldOwner">Old owner OwnedElement.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // Note, that we should also cleanup if load fails. This can actually occur when the context
            // connector pane is loaded, item not owned, and hence the data item will fail to load. We need to get back to a valid
            // state!
            if (this.Owner == null)
            {
                OnDeleted();
            }
        }

        /// <summary>
        /// Gets called when the data item was deleted.
        /// </summary>
        private void OnDeleted()
        {
            foreach (var accessor in this.DataAccessors.ToArray())
            {
                RemoveLinkedDataAccessor(accessor);
                accessor.Disconnect();
                accessor.Delete();
            }
        }

        /// <summary>
        /// Adds the DataAccessor to the group of linked DataAccessors.
        /// </summary>
        /// <param name="dataAccessor">The DataAccessor to link.</param>
        internal void AddLinkedDataAccessor(DataAccessor dataAccessor)
        {
            // An accessor must point to this item before it is linked. Adding it twice is ignored
            // and enlists nothing.
            if (dataAccessor.DataItem != this)
            {
                throw new InvalidOperationException("AddLinkedDataAccessor must be passed dataAccessor whose DataItem is this");
            }

            if (!_dataAccessors.Contains(dataAccessor))
            {
                _dataAccessors.Add(dataAccessor);
                TransactionRecruiter.EnlistCollectionItem(
                    this,
                    "DataAccessors",
                    o => ((DataItem)o)._dataAccessors,
                    CollectionChangeTypes.Add,
                    dataAccessor,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Removes a DataAccessor from the group of linked DataAccessors.
        /// </summary>
        /// <param name="dataAccessor">The DataAccessor to remove.</param>
        /// <returns>True if the accessor was found.</returns>
        internal bool RemoveLinkedDataAccessor(DataAccessor dataAccessor)
        {
            bool found = _dataAccessors.Remove(dataAccessor);
            if (found)
            {
                TransactionRecruiter.EnlistCollectionItem(
                    this,
                    "DataAccessors",
                    o => ((DataItem)o)._dataAccessors,
                    CollectionChangeTypes.Remove,
                    dataAccessor,
                    TransactionHints.Semantic);

                // Only removal raises an extra DataAccessors change notification. Addition relies
                // on the collection enlistment alone.
                TransactionRecruiter.EnlistPropertyChanged(this, "DataAccessors");
            }

            return found;
        }
        #endregion

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                // Null, empty and whitespace-only names are ignored without an error. The previous
                // name is kept.
                if (Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    string oldValue = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "Name", oldValue, _name, (n, _) => _name = n, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is in value.
        /// </summary>
        public bool IsIn
        {
            get
            {
                // Masking with InOut and comparing to Input means an InOut item is not IsIn. Only
                // a pure input matches, while IsInOrInOut matches both.
                return (CallDirection & ParameterCallDirection.InOut) == ParameterCallDirection.Input;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is in or inout value.
        /// </summary>
        public bool IsInOrInOut
        {
            get
            {
                return (CallDirection & ParameterCallDirection.Input) == ParameterCallDirection.Input;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is out value.
        /// </summary>
        public bool IsOut
        {
            get
            {
                return (CallDirection & ParameterCallDirection.InOut) == ParameterCallDirection.Output;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is out or inout variable.
        /// </summary>
        public bool IsOutOrInOut
        {
            get
            {
                return (CallDirection & ParameterCallDirection.Output) == ParameterCallDirection.Output;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Causes the model to recalculate dependencies and validate its content.
        /// </summary>
        /// <param name="envoy">Envoy associated with the export changes.</param>
        /// <param name="data">Data associated with the export changes.</param>
        /// <returns>An awaitable Task.</returns>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // If the effective dependency belongs to this element we can safely ignore this change
            if (!this.ShouldProcessExportChange(envoy, data) || data.IsForUnresolve)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Update the appearance properties on the type appearance dependency as this data item
            // will get them from the envoy property.
            if (data.IsForResolve || data.HasChangedProperty("TypeAppearanceProperty"))
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "TypeAppearanceProperty");
            }

            if (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
            {
                return AsyncHelpers.CompletedTask;
            }
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }
            
            // The handler does the work inline and also attaches it as a named post-transaction
            // side effect. This catches type changes that bindings cause later in the same
            // transaction, for example through adapt-to-diagram. The Rooted checks are repeated
            // inside because the side effect may run after either side has left the tree.
            this.TransactUpdateFromDependency(envoy, data, "Updating DataItem from TypeDefinition", 
                () =>
                {
                    if (!Rooted || !envoy.Rooted)
                    {
                        return;
                    }

                    Action updateFromTypeDefinitionTypeChange = () =>
                    {
                        if (!Rooted || !envoy.Rooted)
                        {
                            return;
                        }
                        var shouldRejectTypeDefinitionUpdate = ShouldRejectTypeDefinitionUpdate(envoy);

                        // A rename is always passed on, even when updates are rejected. Type
                        // changes are passed on only when no bound control rejects them.
                        if (data.IsForRename || (!shouldRejectTypeDefinitionUpdate && (data.IsForResolve || data.HasChangedProperty("TypeDefinitionDataType"))))
                        {
                            // Passing false for the last argument stops the update from creating
                            // type definition dependencies again while it is reacting to one.
                            TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this, this.DataType, data, t => this.UpdateDataType(true, t, false));
                        }

                        if (!shouldRejectTypeDefinitionUpdate)
                        {
                            if (data.IsForPropertyChange is false || data.HasChangedProperty("TypeDefinitionDefaultDefaultValue"))
                            {
                                TypeDefinitionDependencies.OnTypeDefinitionDefaultValueExportChanged(envoy, this, this.DefaultDefaultValue, data.Reason, defaultValue =>
                                {
                                    // The callback only clears the cached default default value.
                                    // The next read rebuilds it from the type definition through
                                    // the walker.
                                    this._defaultDefaultValue = DataValueSerializer.UnsetValue;
                                });
                            }
                        }
                    };

                    updateFromTypeDefinitionTypeChange();
                    // Add a side effect to catch the cases where the data type influences the bindings. That might
                    // happen as a result of adapt to diagram being used.
                    this.TransactionManager.AttachNamedPostTransactionSideEffect(this, "UpdateFromTypeDefinitionTypeChange", updateFromTypeDefinitionTypeChange);
                });
            return AsyncHelpers.CompletedTask;
        }
        
        internal bool ShouldRejectTypeDefinitionUpdate(Envoy envoy)
        {
            foreach (var binding in DataItemHelpers.GetBindings(this))
            {
                // Every bound control and all its descendants are checked breadth first. One
                // rejecting control rejects the whole update for this item.
                foreach (var controlOrControlDescendant in binding.Bindable.Control.GetSelfAndDescendantsBreadthFirst(element => true))
                {
                    if (ControlHasDependencyCorrespondingToEnvoy(controlOrControlDescendant, envoy))
                    {
                        if (controlOrControlDescendant.GetIsRejectingTypeDefinitionUpdates())
                        {
                            return true;
                        }

                        // if normally updating would cause data loss
                        if (ShouldRejectChangeToPreserveClusterData(controlOrControlDescendant as NationalInstruments.PanelCommon.SourceModel.ClusterModel))
                        {
                            return true;
                        }
                    }
                    else if (envoy.ReferenceDefinition == null) // if the typedef was deleted normally updates will cause data loss
                    {
                        if (ShouldRejectChangeToPreserveClusterData(controlOrControlDescendant as NationalInstruments.PanelCommon.SourceModel.ClusterModel))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static bool ControlHasDependencyCorrespondingToEnvoy(Element control, Envoy envoy)
        {
            var qs = control as IQualifiedSource;
            if (qs != null)
            {
                foreach (var dependency in qs.Dependencies.OfType<TypeDefinitionDependency>(qs))
                {
                    if (dependency.SelectedTargetEnvoy?.EnvoyManager.ReferencingEnvoy == envoy)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool ShouldRejectChangeToPreserveClusterData(NationalInstruments.PanelCommon.SourceModel.ClusterModel cluster)
        {
            if (cluster == null)
            {
                return false;
            }

            var dataType = cluster.GetControlType();

            // If there is no type definition dependency or a dependency to a broken type definition
            // we reject the change if the cluster has custom default value.
            var dependency = cluster.Dependencies.OfType<TypeDefinitionDependency>(cluster).FirstOrDefault();
            if (dependency != null && dependency.IsControlDefinitionDependency)
            {
                var newType = (dependency.SelectedTargetEnvoy?.ReferenceDefinition as TypedControlDefinition)?.TypeDefinition?.DataType ?? ValriTor.Unset;

                // A missing target envoy, or a new type that would lose custom data, rejects the
                // change only when the cluster holds a non-default default value. An unset new
                // type is never rejected here.
                if ((dependency.SelectedTargetEnvoy == null) || (!newType.IsUnset() && dataType.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(newType)))
                {
                    return HasCustomDefaultValue(cluster);
                }
            }

            return false;
        }

        private static bool HasCustomDefaultValue(UIModel instance)
        {
            // A cluster inside an array viewer is judged by the viewer's default value, because
            // the element cluster does not hold it.
            var clusterArrayViewer = instance.GetFirstAncestorOfType<ArrayViewerModel>(StopAtAncestor.Self);
            UIModel instanceOrArrayViewer = clusterArrayViewer ?? instance;
            var defaultValueProvider = instanceOrArrayViewer.GetDefaultValueProvider();
            if (defaultValueProvider != null && defaultValueProvider.DefaultValue != null)
            {
                var tmpType = instanceOrArrayViewer.GetControlType();
                bool areValuesEqual;
                // Values that are not comparable leave areValuesEqual false, so they count as
                // custom data.
                DataServices.AreDataValuesComparableAndEquivalent(tmpType, tmpType.CreateDefaultValue(),
                                                                  defaultValueProvider.DefaultValue, out areValuesEqual);
                if (!areValuesEqual)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the collection of <see cref="Dependency"/>s defined for this <see cref="IQualifiedSource"/>. The 
        /// content of the Dependencies may change shortly after the Dependencies property is first accessed as the
        /// Linking system builds and refreshes the dependency properties for this Target.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection, this.GetTypeDefinitionTargets());
                }

                return _dependencies;
            }
        }

        /// <summary>
        /// Sets the data type for a property symbol owned by this object.
        /// </summary>
        /// <param name="dataType">The new data type.</param>
        /// <param name="symbol">The property symbol that should receive the data type value.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Owned types load through the no-undo path. Values and type definition dependencies
            // are not touched, and the symbol is ignored because this item has one type.
            this.DataTypeForLoad = dataType;
        }

        /// <summary>
        /// Gets the data type for a property symbol owned by this object.
        /// </summary>
        /// <param name="symbol">The property symbol that should receive the data type value.</param>
        /// <returns>The data type for the given property symbol.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <summary>
        /// Sets the default value from a property defined by the linked proxy.
        /// </summary>
        /// <param name="proxy">The linked proxy.</param>
        /// <param name="propertyName">The property symbol.</param>
        /// <returns>True if the value of the proxy or of the data item output could be set, otherwise false.</returns>
        public bool SetDefaultValueFromProperty(IPanelBindable proxy, PropertySymbol propertyName)
        {
            object defaultValue;
            // A successful conversion sets the default value and clears the current value. The
            // item then reads back the converted default. A failed conversion changes nothing.
            if (DataServices.TryConvertData(proxy.GetPropertyValue(propertyName), DataType, out defaultValue))
            {
                DefaultValue = defaultValue;
                ResetToDefault();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates a data item value to the connected control's value.
        /// </summary>
        /// <param name="proxy">The bound model.</param>
        /// <param name="property">The bound property.</param>
        /// <returns>The name of the bound property, or null if there is none.</returns>
        public string UpdateDataItemProperties(IPanelBindable proxy, PropertySymbol property)
        {
            // Get the default Bindable Property if property passed in is null
            property = property ?? proxy.DefaultBindableProperty;
            if (property == null)
            {
                return null;
            }

            var bindingBehavior = ValriTor.Unset;
            bool latched = false;
            int bufferSize = 1;
            bool adaptToDiagram = false;
            var proxyElement = proxy.Element as IProvidePropertyBindingBehavior;
            if (proxyElement != null)
            {
                var moderator = proxyElement.CreateModerator();
                if (moderator != null)
                {
                    var name = property.Name;
                    var behavior = moderator.GetPreferredBehavior(name);
                    if (behavior != null)
                    {
                        bindingBehavior = behavior.DataType;
                        latched = behavior.IsLatched;
                        bufferSize = behavior.BufferSize;
                        adaptToDiagram = behavior.AdaptOnDiagram;
                    }
                }
            }

            // The moderator's preferred type wins. Without one, the property's own type is used,
            // and Void is the last fallback so DataType is never Unset.
            if (bindingBehavior.IsUnset())
            {
                bindingBehavior = proxy.GetPropertyDataType(property);
                if (bindingBehavior.IsUnset())
                {
                    bindingBehavior = SolvaNia.Void;
                }
            }

            DataType = bindingBehavior;
            IsLatched = latched;
            BufferSize = bufferSize;
            AdaptToDiagramType = adaptToDiagram;
            SetDefaultValueFromProperty(proxy, property);

            var typeDefinitionTarget = proxy.Element.GetTopLevelTypeDefinitionTarget();

            if (typeDefinitionTarget != null)
            {
                // A control tied to a type definition never adapts to the diagram type, whatever
                // the moderator preferred.
                AdaptToDiagramType = false;
                // Controls that adapt to a type get their dependency added later, so none is added
                // here.
                if (proxy.Element != null &&
                    !(proxy.Element is IAdaptToType) && // if this is going to adapt to type, let that dependency be added later
                    proxy.Element.ParentScope != null)
                {
                    var target = typeDefinitionTarget.Target;
                    
                    if (target.Last == "ControlDefinition")
                    {
                        // Drop the reference to the ControlDefinition if one is there. We are just handling the case
                        // where the user sets a ControlDefinition dependency on the panel, which means we want the type
                        // definition dependency to refer to the underlying TypeDefinition.
                        target = target.BeginningSegment;
                    }

                    var definitions = proxy.Element.GetDependencyResolutionScope().Resolve(target);
                    var content = definitions.FirstOrDefault();
                    if (content != null)
                    {
                        var service = TypeDefinitionCacheService.GetCacheService(content);
                        if (service != null)
                        {
                            // The dependency needs to be added first to make the dataType be initialized.
                            TypeDefinitionSupport.SetTypeDefinitionDependencies(service.DataType, this);

                            // Now it is safe to call get DataType
                            DataType = service.DataType;
                        }
                    }

                }
            }

            return property.Name;
        }

        /// <summary>
        /// Gets the SingleBinding. Only returns a non-null value if there is one Bindable and DataItemBinding.
        /// </summary>
        public DataItemBinding SingleBinding
        {
            get
            {
                var bindings = DataItemHelpers.GetBindings(this);
                if (bindings.HasExactly(1))
                {
                    return bindings.First();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Query for services.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The query result.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(new ElementLocalizableContentService(item => Name) as T);
            }
            else if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // Data items are excluded from search, even when a base searchable service exists.
                searchableService.Searchable = false;
                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// This will contain the items to add to the user selection if they resize the box containing this thing.
        /// </summary>
        public IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                return Enumerable.Empty<Element>();
            }
        }

        /// <summary>
        /// Get the items to add to the merge script when this DataItem is merged.
        /// </summary>
        /// <param name="isPrimary">Whether this content is the primary content being merged</param>
        /// <returns>An empty collection.</returns>
        public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            return Enumerable.Empty<MergeElement>();
        }

        /// <summary>
        /// Ability to add any additional objects associated with this model.
        /// </summary>
        /// <param name="builder">the merge script to add additional parameters to.</param>
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
        }

        /// <summary>
        /// Process the resources for this item.
        /// </summary>
        /// <param name="resolver">the object used to resolve merged element info.</param>
        /// <param name="target">the target to merge this data item into.</param>
        /// <param name="startingMergeLocation">The element where the merge command is being invoked</param>
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            // We don't want to respect call indexes in resource contents since they will be recalculated by the
            // BlockDiagram when the dataitem is added.
            SerializationReason serializationReason = default;
            if (!SelectionToolViewModel.TryGetSerializationReason(resolver.Script.MergeData, ref serializationReason)
                || (serializationReason != SerializationReason.TransactionItemCopiedToPartialTransaction
                && serializationReason != SerializationReason.Undo
                && serializationReason != SerializationReason.MergeFailed))
            {
                CallDirection = ParameterCallDirection.None;
                CallIndex = -1;
            }

            var dataItemOwner = (target as Element).GetDataItemOwner();
            if (dataItemOwner != null)
            {
                Name = resolver.GetUniqueName(this.Name,
                    (Element)dataItemOwner,
                    dataItemOwner.DataItems.Select(item => item.Name));
            }
        }

        /// <summary>
        /// Gets the Value Property with a ValueType list or just the ValueType property.
        /// </summary>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                return new Collection<ValueTypePropertyInformation>()
                    {
                        new ValueTypePropertyInformation(DataTypePropertySymbol, DataType, 
                            new Collection<PropertySymbol>(){DefaultValuePropertySymbol, CurrentValuePropertySymbol}) 
                    };
            }
        }

        /// <summary>
        /// Generates a unique name for the specified DataItem within the specified collection, using the requested desired
        /// name as a base.
        /// </summary>
        /// <param name="dataItemOwner">The owner that will hold the variable name.</param>
        /// <param name="forItem">The data item that is to be renamed</param>
        /// <param name="desiredName">The desired name for this DataItem</param>
        /// <returns>A string that represents a unique name for a data item.</returns>
        public static string GetUniqueName(IDataItemOwner dataItemOwner, DataItem forItem, string desiredName)
        {
            var usedNames = dataItemOwner.DataItems.Where(item => item != forItem).Select(item => item.Name);

            return UniqueNameHelpers.CreateUniqueName(usedNames, desiredName);
        }

        /// <inheritdoc/>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            var dest = destination as DataItem;
            if (dest == null)
            {
                return;
            }

            dest.Name = this.Name;
            dest.CallDirection = this.CallDirection;
            dest.CallIndex = this.CallIndex;
            dest.CallUsage = this.CallUsage;
            dest.AdaptToDiagramType = this.AdaptToDiagramType;

            // Things that match or convert properly
            if (this.GetBindingType() == dest.GetBindingType())
            {
                dest.IsLatched = this.IsLatched;
                dest.CurrentValue = this.CurrentValue;
                dest.DefaultValue = this.DefaultValue;
                dest.BufferSize = this.BufferSize;
            }
            else
            {
                object converted;
                if (DataServices.TryConvertData(this.GetBindingType(), this.CurrentValue, dest.GetBindingType(), out converted))
                {
                    dest.CurrentValue = converted;
                }

                if (DataServices.TryConvertData(this.GetBindingType(), this.DefaultValue, dest.GetBindingType(), out converted))
                {
                    dest.DefaultValue = converted;
                }
            }

            if (this.DataItemOwner != null)
            {

                // Fix the associated terminal
                var terminal = this.DataItemOwner.ConnectorPane.FindTerminalForParameter(this);
                if (terminal != null)
                {
                    terminal.Parameter = dest;
                }
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = new Documentation(base.CreateDocumentation());

            // get the dynamic documentation
            string dynamicDocumentation = ElementLocalizationHelpers.GetLocalizedValue(this, NamePropertySymbol, Name) as string;
            if (!string.IsNullOrEmpty(dynamicDocumentation))
            {
                documentation.InstanceName = dynamicDocumentation;
            }

            return documentation;
        }

        #region IFunctionParameter
        /// <inheritdoc />
        public bool IsInput
        {
            get
            {
                return CallDirection == ParameterCallDirection.Input;
            }
        }
        /// <inheritdoc />
        public bool IsOutput
        {
            get
            {
                return CallDirection == ParameterCallDirection.Output;
            }
        }
        /// <inheritdoc />
        public bool IsOnConnectorPane
        {
            get
            {
                return CallDirection != ParameterCallDirection.None;
            }
        }
        /// <inheritdoc />
        public int ConnectorPaneIndex
        {
            get
            {
                return CallIndex;
            }
        }
        ParameterCallDirection IFunctionParameter.CallDirection
        {
            get
            {
                return CallDirection;
            }
        }
        /// <inheritdoc />
        SideIndex IFunctionParameter.SideIndex
        {
            get
            {
                if (ConnectorPane == null)
                {
                    throw new InvalidOperationException("Cannot get the SideIndex of a DataItem not on the ConnectorPane.");
                }

                // This assumes the connector pane has a terminal for the item. An item that is not
                // on the pane gets null from the lookup.
                return ConnectorPane.FindTerminalForParameter(this).GetSideIndex();
            }
        }
        #endregion

        #region Methods to update data item based on bindings and panel moderator

        /// <summary>
        /// Gets the type for this DataItem to bind to its control.
        /// </summary>
        /// <returns>The correct type for this DataItem.</returns>
        internal ValriTor GetBindingType()
        {
            if (this.IsBuffered)
            {
                return this.DataType.GetBufferedTypeForType();
            }

            return this.DataType;
        }

        /// <summary>
        /// Sets properties of this data item based on its control.
        /// </summary>
        /// <param name="model">A UIModel from which get added.</param>
        /// <param name="propertyName">The property to set value from.</param>
        public void SetBufferedLatchedAdaptableFromProperty(Element model, PropertySymbol propertyName)
        {
            bool latched = false;
            int bufferSize = 1;
            bool adaptToDiagram = false;
            // Find the property, defer to the model for latched and bufferSize
            var moderatedControl = model as IProvidePropertyBindingBehavior;
            if (moderatedControl != null)
            {
                var moderator = moderatedControl.CreateModerator();
                if (moderator != null)
                {
                    var behavior = moderator.GetPreferredBehavior(propertyName.Name);
                    if (behavior != null)
                    {
                        latched = behavior.IsLatched;
                        bufferSize = behavior.BufferSize;
                        adaptToDiagram = behavior.AdaptOnDiagram;
                    }
                }
            }

            this.IsLatched = latched;
            this.BufferSize = bufferSize;
            this.AdaptToDiagramType = adaptToDiagram;
        }
        #endregion

        /// <summary>
        /// Creates a default name based on this Node and the Bindable it is bound to.
        /// It is used for auto naming data items during undo/redo operations.
        /// </summary>
        /// <returns>The name.</returns>
        public string MakeDefaultName()
        {
            string name = this.Name;
            string defaultName = name;
            var bindings = DataItemHelpers.GetBindings(this);
            if (!bindings.Any())
            {
                // The name will be based on the direction.
                if (this.IsIn)
                {
                    defaultName = LocalizedStrings.DataItem_Input;
                }
                else if (this.IsOut)
                {
                    defaultName = LocalizedStrings.DataItem_Output;
                }
                else if (this.IsInOrInOut)
                {
                    defaultName = LocalizedStrings.DataItem_Reference;
                }
                else
                {
                    defaultName = LocalizedStrings.DataItem_Local;
                }
            }
            else if (bindings.Count() > 1)
            {
                defaultName = "Multibinding";
            }
            else
            {
                var binding = bindings.First();
                defaultName = binding.Bindable.Control.ToPanelControl().Name;

                if (!binding.IsDefaultProperty)
                {
                    var propertyName = binding.PropertySymbol.Name;
                    defaultName = defaultName + "_" + propertyName;
                }
            }

            // A uniqueness suffix is added only when the name changes, so an item that keeps its
            // own name is never renamed.
            if (defaultName != name && this.DataItemOwner != null)
            {
                defaultName = DataItem.GetUniqueName(this.DataItemOwner, this, defaultName);
            }

            return defaultName;
        }

        /// <summary>
        /// Creates the default UI model for this data item.
        /// </summary>
        /// <param name="controlCreator">The control creator.</param>
        /// <param name="createIndicator">Should the indicator be created.</param>
        /// <param name="terminal">Build a control related to this terminal</param>
        /// <returns>
        ///     The created UIModel.
        /// </returns>
        [Obsolete("Call CreateControlMergeScriptAsync followed by CreateUIModel instead.")]
        public async Task<IEnumerable<Element>> CreateDefaultUIModelAsync(ICreateControls controlCreator, bool createIndicator, Terminal terminal)
        {
            // Abort if this DataItem is unrooted.
            if (this.File == null)
            {
                return Enumerable.Empty<Element>();
            }

            ICreateControls creator = controlCreator ?? GetControlCreator();
            Directionality directionality = createIndicator ? Directionality.Output : Directionality.Input;
            CreateControlContext context = new CreateControlContext(
                Host, this.GetPanelPaletteIdentifier(), terminal?.ParentScope, DataType, directionality, IsBuffered);
            IEnumerable<MergeScriptBuildResult> newModels = Enumerable.Empty<MergeScriptBuildResult>();
            if (creator != null)
            {
                context.SetService(terminal);
                newModels = await creator.CreateControlAsync(context);
            }

            // An empty result from the given creator falls back to the host's control builder, so
            // a missing creator still yields a control.
            if (!newModels.Any())
            {
                newModels = await ControlBuilder.GetControlBuilder(Host).CreateControlAsync(context);
            }
            
            var result = newModels.FirstOrDefault();

            return CreateUIModel(result, controlCreator, createIndicator);
        }

        /// <summary>
        /// Create a UIModel for this data item from the result of CreateControlAsync
        /// </summary>
        /// <param name="mergeScript">The merge script build result</param>
        /// <param name="controlCreator">The control creator for initializing the ui model</param>
        /// <param name="createIndicator">Should the indicator be created.</param>
        /// <returns>The UImodel element</returns>
        public IEnumerable<Element> CreateUIModel(
            MergeScriptBuildResult mergeScript,
            ICreateControls controlCreator,
            bool createIndicator)
        {
            if (Host != null && mergeScript != null)
            {
                var elementsAdded = new MergeScriptResolver(
                    MergeScript.FromResult(mergeScript, Host),
                    Host).Merge(DataItemOwner.PanelUnplacedItems).ElementsAdded;
                if (elementsAdded.Any())
                {
                    ICreateControls creator = controlCreator ?? GetControlCreator();
                    var uiModels = elementsAdded.OfType<UIModel>().Where(uiModel => uiModel.ShouldGetDataItem());
                    if (uiModels.HasExactly(1))
                    {
                        InitializeDefaultControlModel(uiModels.First().ToBindable(), creator);
                    }

                    foreach (var directionalControl in elementsAdded.OfType<IDirectionalControl>())
                    {
                        directionalControl.Directionality = createIndicator ? Directionality.Output : Directionality.Input;
                    }
                }

                return elementsAdded;
            }

            return Enumerable.Empty<Element>();
        }

        /// <summary>
        /// Queries this for an ICreateControls Service. This will first attempt to find one from the graph node rooted at
        /// its DataAccessor if possible.
        /// </summary>
        /// <returns>The ICreateControls service.</returns>
        internal ICreateControls GetControlCreator()
        {
            var accessor = DataAccessors.FirstOrDefault();
            if (accessor != null)
            {
                // The first Node reached from the first accessor, other than the accessor itself,
                // supplies the control creator. Null means the caller's creator or the default
                // builder is used.
                var bestCreator = accessor
                    .EnumerateBreadthFirstGraph()
                    .FirstOrDefault(
                        connectable => connectable != accessor && connectable is Node) as
                                      ICreateControls;
                if (bestCreator != null)
                {
                    return bestCreator;
                }
            }

            return null;
        }

        /// <summary>
        /// Create the default elements for the diagram: a DataAccessor
        /// and a bindable control and hook them up correctly.
        /// </summary>
        /// <param name="targetDiagram">The diagram to put the default elements onto</param>
        /// <param name="createReadDataAccessor">Whether to create a read data accessor.</param>
        /// <param name="terminal">Build the control using the given terminal.</param>
        /// <param name="controlCreator">Object to use to create UI models</param>
        /// <returns>The added elements.</returns>
        [Obsolete("Call CreateControlMergeScriptAsync followed by CreateDefaultElements instead.")]
        internal async Task<IEnumerable<Element>> CreateDefaultElementsAsync(
            Diagram targetDiagram,
            bool createReadDataAccessor,
            Terminal terminal,
            ICreateControls controlCreator)
        {
            var mergeScript = await GetControlMergeScriptAsync(createReadDataAccessor, terminal, controlCreator);
            return CreateDefaultElements(targetDiagram, mergeScript, createReadDataAccessor, controlCreator);
        }

        /// <summary>
        /// Creates the merge script for the control of this data item.
        /// </summary>
        /// <param name="createReadDataAccessor">Whether to create a read data accessor.</param>
        /// <param name="terminal">Build the control for the given terminal.</param>
        /// <param name="controlCreator">Object to use to create UI models</param>
        /// <returns>The merge script build result.</returns>
        private Task<MergeScriptBuildResult> GetControlMergeScriptAsync(bool createReadDataAccessor, Terminal terminal,
            ICreateControls controlCreator)
        {
            var directionality = createReadDataAccessor ? Directionality.Input : Directionality.Output;
            if (terminal != null)
            {
                return terminal.CreateControlMergeScriptAsync(controlCreator, directionality);
            }
            else
            {
                return this.CreateControlMergeScriptAsync(controlCreator, directionality);
            }
        }

        /// <summary>
        /// Create the default elements for the diagram: a DataAccessor
        /// and a bindable control and hook them up correctly.
        /// </summary>
        /// <param name="targetDiagram">The diagram to put the default elements onto.</param>
        /// <param name="createReadDataAccessor">Whether to create a read data accessor.</param>
        /// <param name="controlCreator">Object to use to create UI models</param>
        /// <returns>The added model.</returns>
        [Obsolete("Call CreateControlMergeScriptAsync followed by CreateDefaultElements instead.")]
        internal async Task<IEnumerable<Element>> CreateDefaultElementsAsync(Diagram targetDiagram,
            bool createReadDataAccessor, ICreateControls controlCreator)
        {
            return await CreateDefaultElementsAsync(targetDiagram, createReadDataAccessor, null, controlCreator);
        }

        /// <summary>
        /// Create the default elements for this DataItem. This creates the control and data accessors. This method is not public,
        /// as it is the responsibility of the DataItemOwner to decide how it is created and placed. 
        /// </summary>
        /// <param name="targetDiagram">The diagram to put the default elements onto.</param>
        /// <param name="mergeScript">The result of CreateControlMergeScriptAsync on the bindable to create.</param>
        /// <param name="createReadDataAccessor">Whether to create a read data accessor.</param>
        /// <param name="controlCreator">Object to use to create UI models.</param>
        /// <returns>The added UI models and accessors.</returns>
        internal IEnumerable<Element> CreateDefaultElements(Diagram targetDiagram,
            MergeScriptBuildResult mergeScript, bool createReadDataAccessor, ICreateControls controlCreator)
        {
            var returnValue = Enumerable.Empty<Element>();

            if (mergeScript != null)
            {

                returnValue = CreateUIModel(mergeScript, controlCreator, !createReadDataAccessor);
            }

            // If exactly one control needs a data item, its default data item's first accessor is
            // turned to the requested direction and placed on the diagram.
            if (returnValue.OfType<UIModel>().FirstOrDefault() != null)
            {
                var uiModels = returnValue.OfType<UIModel>().Where(uiModel => uiModel.ShouldGetDataItem());
                if (uiModels.HasExactly(1))
                {
                    // Fix the item and any related items like the diagram accessor
                    // We need to fix up the diagram accessor because the direction was changed after creation.
                    var placedControl = uiModels.First();
                    var defaultItem = placedControl.ToBindable().GetDefaultPropertyDataItem();
                    if (defaultItem != null)
                    {
                        var accessor = defaultItem.DataAccessors.FirstOrDefault();
                        if (accessor != null)
                        {
                            // This is ok to do as this maintains any linkage to this accessor.
                            accessor.Direction = createReadDataAccessor ? Direction.Output : Direction.Input;
                            targetDiagram.AddChild(accessor);
                        }
                    }
                }
            }

            // Create and set up the data accessor.
            var newAccessor = returnValue.OfType<DataAccessor>().FirstOrDefault();
            // An accessor is always returned. If the merge produced none, a new one is created,
            // linked to this item and added to the diagram.
            if (newAccessor == null)
            {
                newAccessor = DataAccessor.Create(ElementCreateInfo.ForNew);
                newAccessor.Direction = createReadDataAccessor ? Direction.Output : Direction.Input;
                newAccessor.DataItem = this;
                targetDiagram.AddContent(newAccessor);
                returnValue = returnValue.Concat(new Element[]{newAccessor});
            }

            return returnValue;
        }

        /// <summary>
        /// Default values for a specified control model.
        /// </summary>
        private void InitializeDefaultControlModel(IPanelBindable bindableModel, ICreateControls controlCreator)
        {
            DataItem dataItem = bindableModel.GetDefaultPropertyDataItem();

            // Find the DataItem for bindableModel:
            if (dataItem == null)
            {
                bindableModel.TryMakeDefaultDataItem();
                dataItem = bindableModel.GetDefaultPropertyDataItem();
            }

            if (dataItem != null)
            {
                dataItem.MergeWithDataItem(this);
                // The placeholder item created for the control is merged into this item and
                // deleted. This item then takes over its latching, buffer size and, if requested,
                // its values. A latched control takes the item off the connector pane.
                if (dataItem.IsLatched)
                {
                    CallDirection = ParameterCallDirection.None;
                    IsLatched = true;
                }

                if (dataItem.IsBuffered)
                {
                    BufferSize = dataItem.BufferSize;
                }

                if (controlCreator != null && controlCreator.UseValuesFromUIModel)
                {
                    DefaultValue = dataItem.DefaultValue;
                    CurrentValue = dataItem.CurrentValue;
                }
            }
            else
            {
                // No data item could be made for the control, so this item is bound directly to
                // its default property.
                bindableModel.SetBinding(bindableModel.DefaultBindableProperty, this);
            }

            bindableModel.Name = Name;
        }

        /// <summary>
        /// Serializes the data values of a data item, writing buffered values as data value cookies.
        /// </summary>
        private sealed class DataItemDataValueSerializer : DataValueSerializer
        {
            public static DataItemDataValueSerializer Instance = new DataItemDataValueSerializer();

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // Buffered values are written as a nested element holding a data value cookie.
                // Clipboard and checksum generation cannot use cookies, so a buffered item throws
                // there rather than writing inline data.
                if ((generator.Owner as DataItem).IsBuffered)
                {
                    if (generator.Generator.GenerationReason == GenerationReason.Clipboard
                        || generator.Generator.GenerationReason == GenerationReason.Checksum)
                    {
                        throw new InvalidOperationException("Persisting data values of buffered data items isn't supported for cookieless operations.");
                    }

                    XmlWriter writer = generator.Generator.XmlWriter;
                    writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
                    GenerateDataValueCookie(generator, writer, value);
                    writer.WriteEndElement();
                    return;
                }

                base.Generate(symbol, generator, value);
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                // This fixup is ordered after the data value fixup, so the previous-update type is
                // set from the loaded DataType only once parsed values are in place.
                parser.Parser.AddPostParseFixupOrder("FixupDataValue", "DataItemDataValueSerializerPostParseFixup");
                parser.RegisterPostParseFixup(FixupPreviousDataType, "DataItemDataValueSerializerPostParseFixup");
                return base.TryParse(symbol, parser, out value);
            }

            private static void FixupPreviousDataType(Element element, IElementServices services)
            {
                var dataItem = (DataItem)element;
                dataItem.DataTypeFromPreviousUpdate = dataItem.DataType;
            }

            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                copiedValue = null;
                var dataItem = owner as DataItem;
                // A buffered value is deep-copied by cloning the history buffer at its own
                // capacity. A missing or non-buffer value fails the copy rather than sharing the
                // instance.
                if (dataItem != null && dataItem.IsBuffered)
                {
                    var historyBuffer = owner.GetPropertyValue(symbol) as IHistoryBuffer;
                    if (historyBuffer == null)
                    {
                        return false;
                    }

                    copiedValue = historyBuffer.CloneWithNewCapacity(historyBuffer.Capacity);
                    return true;
                }

                return base.TryDeepCopy(symbol, owner, out copiedValue);
            }
        }

        /// <summary>
        /// Restores the data type on undo/redo, optionally converting the current value to the restored type.
        /// </summary>
        private sealed class DataTypeUpdaterForUndoRedo
        {
            private readonly DataItem _dataItem;
            private bool _updateCurrentValue;

            public DataTypeUpdaterForUndoRedo(DataItem dataItem)
            {
                _dataItem = dataItem;
            }

            public PropertySetter<ValriTor> PropertySetter
            {
                get
                {
                    return Invoke;
                }
            }

            public void EnableCurrentValueUpdate()
            {
                // Enlisting a CurrentValue change makes listeners refresh now, even though the
                // stored value only changes when the type is later replayed.
                _updateCurrentValue = true;
                _dataItem.TransactionRecruiter.EnlistPropertyChanged(_dataItem, "CurrentValue");
            }

            private void Invoke(ValriTor value, TransactionItemCallbackReason ignored)
            {
                ValriTor previousType = ValriTor.Unset;
                // The previous binding type is captured before SetDataType, as in UpdateDataType.
                // Conversion happens only if EnableCurrentValueUpdate was called and a current
                // value is stored.
                if (_updateCurrentValue)
                {
                    previousType = _dataItem.GetBindingType();
                }

                // On undo or redo, the type is restored through SetDataType, which fires no change
                // events and clears the cached default default value. Default values are not
                // converted here; only the current value is, when enabled.
                _dataItem.SetDataType(value);
                if (_updateCurrentValue && _dataItem._currentValue != DataValueSerializer.UnsetValue)
                {
                    object convertedValue = _dataItem.ConvertCurrentValue(previousType);
                    _dataItem.SetCurrentValue(convertedValue);
                }
            }
        }

        /// <summary>
        /// Creates default values, taking the default values of linked type definitions into account.
        /// </summary>
        private sealed class DataItemDefaultValueValriTorWalker : DefaultValueValriTorWalker
        {
            private readonly IQualifiedSource _qualifiedSource;

            private DataItemDefaultValueValriTorWalker(AllocateOption allocateArrays, IQualifiedSource qualifiedSource)
                : base(allocateArrays, true)
            {
                _qualifiedSource = qualifiedSource;
            }

            public static object GetDefaultDataValue(ValriTor type, IQualifiedSource qualifiedSource)
            {
                var walker = new DataItemDefaultValueValriTorWalker(AllocateOption.None, qualifiedSource);
                walker.DefaultValueCore(type);
                return walker.Result;
            }

            public override void VisitTypedef(VisitedValriTor type)
            {
                if (_qualifiedSource != null)
                {
                    // Only a dependency whose target name equals the typedef's qualified name
                    // supplies the default. If there is no such dependency or no selected envoy,
                    // the structural default is used.
                    var typeDefinitionQualifiedName = type.VisitedType.GetTypeDefinitionQualifiedName();
                    var dependency = _qualifiedSource.Dependencies.OfType<TypeDefinitionDependency>(_qualifiedSource)
                        .FirstOrDefault(d => d.TargetName == typeDefinitionQualifiedName);
                    if (dependency != null && dependency.SelectedTargetEnvoy != null)
                    {
                        Result = TypeDefinitionDependencies.GetTypeDefinitionDefaultValue(dependency.SelectedTargetEnvoy);
                        // A type definition that yields UnsetValue is treated as having no
                        // default, and the base walker builds one from the type instead.
                        if (Result != DataValueSerializer.UnsetValue)
                        {
                            return;
                        }
                    }
                }

                base.VisitTypedef(type);
            }
        }
    }
}
