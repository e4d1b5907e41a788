using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Data item model element.
    /// </summary>
    public class DataItem : Content, IQualifiedObject, IParameterInfo, IPropertyResolver
    {
        /// <summary>
        /// Property name for the IsSelfSustaining property
        /// </summary>
        public const string IsSelfSustainingPropertyName = nameof(IsSelfSustaining);

        /// <summary>
        /// <see cref="DontCleanupReferences"/>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Dont", Justification="TODO")]
        public static readonly string DontCleanupReferences = "DataItemDontCleanupReferences";

        private ParameterCallUsage _callUsage;
        private int _callIndex = -1;
        private ParameterCallDirection _callDirection;
        private bool _isLatched;
        private int _bufferSize = 1;
        private string _compiledName = string.Empty;
        private IDataType _dataType;
        private object _defaultValue;
        private object _currentValue;
        private EmbeddedQualifiedObject _nameHelper;
        private ObservableCollection<DataAccessor> _dataAccessors = new ObservableCollection<DataAccessor>();
        private Direction _defaultTerminalDirection = Direction.BiDirectional;
        private bool _adaptToDiagramType;
        private bool _isSelfSustaining;

        /// <summary>
        /// Constructor
        /// </summary>
        public DataItem()
        {
            _nameHelper = new EmbeddedQualifiedObject(this);
            DefaultValueForDeferredLoad = null;
            DPBindingsView = new DataItemBindingObservableView(this);
        }

        /// <summary>
        /// The creator of a data item. Creates a default-named data item.
        /// </summary>
        /// <param name="vi">the containing vi</param>
        /// <param name="name">data item name</param>
        /// <param name="dataType">The data type of the data item</param>
        /// <param name="isInput">false if output</param>
        /// <param name="defaultValue">The default value, or null to use the default of the data type.</param>
        /// <param name="currentValue">The current value, or null to use the default of the data type.</param>
        /// <returns>data item which is created</returns>
        public static T Create<T>(VirtualInstrument vi, string name, IDataType dataType, bool isInput, object defaultValue, object currentValue) where T : DataItem, new()
        {
            if (String.IsNullOrEmpty(name))
            {
                name = isInput ? "Input" : "Output";
            }

            var di = new T();
            // The name is made unique within the VI before the item is added, so adding it cannot
            // cause a name clash.
            di.Name = new QualifiedName(vi.GetUniqueName(name));
            di.DataType = dataType;
            // Null default or current values are replaced with the data type's default. This means
            // dataType must not be null.
            var dv = defaultValue;

            if (defaultValue == null)
            {
                dv = dataType.CreateDefaultValue();
            }
            di.DefaultValue = dv;

            if (currentValue == null)
            {
                currentValue = dataType.CreateDefaultValue();
            }
            di.CurrentValue = currentValue;
            // The item joins the VI last, after its type and values are set.
            vi.DataItems.Add(di);
            return di;
        }

        /// <summary>
        /// The creator of a data item. Creates a default-named data item.
        /// </summary>
        /// <param name="vi">the containing vi</param>
        /// <param name="name">data item name</param>
        /// <param name="dataType">The data type of the data item</param>
        /// <param name="isInput">false if output</param>
        /// <param name="defaultValue">The default value, or null to use the default of the data type.</param>
        /// <param name="currentValue">The current value, or null to use the default of the data type.</param>
        /// <returns>data item which is created</returns>
        public static DataItem Create(VirtualInstrument vi, string name, IDataType dataType, bool isInput, object defaultValue, object currentValue)
        {
            return Create<DataItem>(vi, name, dataType, isInput, defaultValue, currentValue);
        }

        /// <summary>
        /// Dynamic projection of this element's DPBindings.
        /// </summary>
        public DataItemBindingObservableView DPBindingsView { get; private set; }

        /// <summary>
        /// Gets the VirtualInstrument associated with this data item.
        /// </summary>
        public VirtualInstrument VirtualInstrument
        {
            get { return Parent as VirtualInstrument; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the data item is a self-sustaining
        /// </summary>
        public bool IsSelfSustaining
        {
            get { return _isSelfSustaining; }
            set
            {
                if (value != _isSelfSustaining)
                {
                    _isSelfSustaining = value;

                    // The undo entry records the old value as the negation of the new one. This is
                    // valid only because the guard above ensures the value actually flipped. The
                    // same pattern is used in IsLatched and AdaptToDiagramType.
                    TransactionRecruiter.EnlistPropertyItem(this, IsSelfSustainingPropertyName, !_isSelfSustaining, _isSelfSustaining, (b, _) => _isSelfSustaining = b, TransactionHints.Ungroupable);
                }
            }
        }

        /// <summary>
        /// How the data item/control is being used
        /// </summary>
        public DataItemUsage Usage
        {
            get
            {
                var u = DataItemUsage.None;

                // Only worry about bindings if the data item belongs to a VI.
                if (VirtualInstrument != null && FrontPanelBindingExtensions.DPBindings(this).Any())
                {
                    u |= DataItemUsage.Binding;
                }

                // For the call getter.
                if ((CallDirection & ParameterCallDirection.Passthrough) != 0)
                {
                    // Passthrough covers both the Input and Output bits, so either bit marks the
                    // item as a call parameter.
                    u |= DataItemUsage.Call;
                }

                return u;
            }
        }

        /// <summary>
        /// Tag describing the data item changed event associated with the controls
        /// </summary>
        public static string DataTypeChangeTag
        {
            get { return "data item change data type"; }
        }

        /// <summary>
        /// Tag describing the data item changed event associated with the controls
        /// </summary>
        public static string AdaptToDiagramChangeTag
        {
            get { return "adapt to diagram change"; }
        }

        /// <summary>
        /// How an object will be used for the call, ignored if Parameter On Call Diagram is None
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get { return _callUsage; }
            set
            {
                var oldValue = _callUsage;
                _callUsage = value;
                // No equality guard here. Every assignment enlists an undo entry, even when the
                // value is the same.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(CallUsage), oldValue, _callUsage, (c, _) => _callUsage = c, TransactionHints.Unremarkable);
            }
        }

        /// <summary>
        /// Gets or sets the direction that the property is used for the call.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get { return _callDirection; }

            set
            {
                if (_callDirection != value)
                {
                    // Enlist the transactionable change. This needs to happen before we mess with the state of the call index or direction.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(CallDirection),
                        _callDirection,
                        value,
                        (v, _) => UpdateCallDirection(v));

                    // The undo entry is enlisted first and still holds the old direction, because
                    // UpdateCallDirection overwrites the field.
                    UpdateCallDirection(value);
                }
            }
        }


        /// <summary>
        /// Returns the connected data item's default direction.
        /// </summary>
        /// <returns>The default call direction.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public ParameterCallDirection GetConnectedDirectionDefault()
        {
            ParameterCallDirection dir = ParameterCallDirection.Input;

            // A single binding to the default property decides the direction: a control feeds the
            // call as input, and anything else (an indicator) as output.
            if (this.DPBindings().Count() == 1 && this.DPBindings().First().IsDefaultProperty)
            {
                FrontPanelModelElement control = (FrontPanelModelElement)this.DPBindings().First().Control;
                if (control.IsControl() != true)
                {
                    dir = ParameterCallDirection.Output;
                }
                else
                {
                    dir = ParameterCallDirection.Input;
                }
            }
            else if (DataAccessors.Count() == 1)
            {
                var accessor = DataAccessors.First();
                // The mapping is reversed on purpose. An accessor that outputs to the diagram
                // reads the item, so the item is a call input. An accessor that takes input from
                // the diagram writes the item, so the item is a call output.
                dir = accessor.Direction == Direction.OutputToDiagram ? ParameterCallDirection.Input : ParameterCallDirection.Output;
            }
            else
            {
                dir = ParameterCallDirection.Input;
            }

            return dir;
        }

        private bool CallIndexHasConflicts()
        {
            return this.CallIndexConflicts().Any();
        }

        internal IEnumerable<DataItem> CallIndexConflicts()
        {
            // Detached items and items that are not call parameters never conflict. The empty
            // array lets callers use Any() without a null check.
            if (VirtualInstrument == null || !ForCall)
            {
                return new DataItem[0];
            }

            IEnumerable<DataItem> returnValue = VirtualInstrument.Inputs;

            if (CallDirection == ParameterCallDirection.Output)
            {
                returnValue = VirtualInstrument.Outputs;
            }
            else if (CallDirection == ParameterCallDirection.Passthrough)
            {
                returnValue = VirtualInstrument.DataItems;
            }

            // Matches the range that EnsureCallState searches, so a conflict found here is always
            // settled there. The result is materialized into an array, so later index changes do
            // not alter it.
            return returnValue.Where(d => d.CallIndex == CallIndex && d != this).ToArray();
        }

        /// <summary>
        /// Whether or not a data item is latched.
        /// </summary>
        public bool IsLatched
        {
            get { return _isLatched; }
            set
            {
                if (_isLatched != value)
                {
                    _isLatched = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsLatched), !value, value, (b, _) => _isLatched = b);
                }
            }
        }

        /// <summary>
        /// Whether or not buffering is enabled on the data item.
        /// </summary>
        public bool IsBuffered
        {
            // Buffering is derived only from the size. A size of 1 or less means unbuffered, which
            // is why the field starts at 1.
            get { return BufferSize > 1; }

            set
            {
                if (IsBuffered != value)
                {
                    if (value)
                    {
                        // Start new buffers at size 1024
                        BufferSize = 1024;
                    }
                    else
                    {
                        // Setting the size back to 1 is the only way to turn buffering off, since
                        // IsBuffered is computed from BufferSize.
                        BufferSize = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Buffer size associated with the data item.
        /// </summary>
        public int BufferSize
        {
            get { return _bufferSize; }
            set
            {
                if (_bufferSize != value)
                {
                    // IsBuffered is read before the field changes, so a crossing of the size-1
                    // boundary can be detected. For example, 1 to 1024 changes the binding type,
                    // while 1024 to 2048 does not.
                    bool isBuffered = IsBuffered;
                    int oldSize = _bufferSize;
                    _bufferSize = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(BufferSize),
                        oldSize,
                        value,
                        (v, _) => _bufferSize = v);

                    if (isBuffered != IsBuffered)
                    {
                        // Existing values are converted again to the new binding type (element
                        // type or history buffer) only when the buffered state actually flips.
                        UpdateValuesToType();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the compiled name of this item
        /// </summary>
        public string CompiledName
        {
            get { return _compiledName; }
            set
            {
                if (_compiledName != value)
                {
                    _compiledName = value;
                    OnPropertyChanged(nameof(CompiledName));
                }
            }
        }

        /// <summary>
        /// The data type of the DataItem
        /// </summary>
        public IDataType DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType != value)
                {
                    IDataType oldType = _dataType;
                    _dataType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataType), oldType, _dataType, (d, _) => _dataType = d);
                    UpdateValuesToType();
                }
            }
        }

        /// <summary>
        /// This must run after DataType or BufferSize has changed, because GetBindingType depends
        /// on both. A value that cannot be converted falls back to the type's default and is not
        /// dropped. A null value stays null.
        /// </summary>
        private void UpdateValuesToType()
        {
            if (DefaultValue != null)
            {
                try
                {
                    DefaultValue = DataServices.ConvertData(DefaultValue, GetBindingType());
                }
                catch (ArgumentException)
                {
                    DefaultValue = GetBindingType().CreateDefaultValue();
                }
            }

            if (CurrentValue != null)
            {
                try
                {
                    CurrentValue = DataServices.ConvertData(CurrentValue, GetBindingType());
                }
                catch (ArgumentException)
                {
                    CurrentValue = GetBindingType().CreateDefaultValue();
                }
            }
        }

        /// <summary>
        /// Buffered items bind as a history buffer of elements. A 2D array becomes
        /// I2DHistoryBuffer&lt;element&gt; and a 1D array becomes IHistoryBuffer&lt;element&gt;. A
        /// scalar becomes IHistoryBuffer&lt;type&gt;. Arrays of rank 3 or more fall to the scalar
        /// branch and get a buffer of the whole array type.
        /// </summary>
        internal IDataType GetBindingType()
        {
            if (IsBuffered)
            {
                // DataType must not be null here. A buffered item with no type fails at this line.
                int rank = DataType.IsArray ? DataType.GetArrayRank() : 0;
                if (rank == 2)
                {
                    return BuiltinDataType.FromType(typeof(I2DHistoryBuffer<>).MakeGenericType(DataType.GetElementType().CompiledType));
                }
                else if (rank == 1)
                {
                    return BuiltinDataType.FromType(typeof(IHistoryBuffer<>).MakeGenericType(DataType.GetElementType().CompiledType));
                }
                else
                {
                    return BuiltinDataType.FromType(typeof(IHistoryBuffer<>).MakeGenericType(DataType.CompiledType));
                }
            }

            return DataType;
        }

        /// <summary>
        /// Gets or sets the 0-based index of the data item in the call's terminal list.
        /// </summary>
        public int CallIndex
        {
            get { return _callIndex; }
            set
            {
                // The field is assigned even when the value is unchanged, but an undo entry is
                // enlisted only on a real change.
                int oldIndex = _callIndex;
                _callIndex = value;

                if (oldIndex != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(CallIndex),
                        oldIndex,
                        _callIndex,
                        (index, _) => _callIndex = index);
                }
            }
        }

        internal void EnsureCallState()
        {
            // An item that is not a call parameter must have no position. -1 is the "unassigned"
            // value that the field starts with.
            if (CallDirection == ParameterCallDirection.None)
            {
                CallIndex = -1;
                return;
            }

            if (VirtualInstrument != null)
            {
                // A negative index means this item was never given a slot. A conflict means
                // another item in the same range (inputs, outputs, or all items for passthrough)
                // already uses the index. Either way the item gets the lowest unused index.
                if (CallIndexHasConflicts() || CallIndex < 0)
                {
                    IEnumerable<DataItem> range = VirtualInstrument.Inputs;
                    if (CallDirection == ParameterCallDirection.Output)
                    {
                        range = VirtualInstrument.Outputs;
                    }

                    if (CallDirection == ParameterCallDirection.Passthrough)
                    {
                        range = VirtualInstrument.DataItems;
                    }

                    int index;
                    // Linear probe for the lowest free slot. For example, if the items in range
                    // hold indices 0, 1 and 3, the loop stops at 2. This item is in the range
                    // itself, so its own conflicting index also counts as taken.
                    for (index = 0; range.FirstOrDefault(d => d.CallIndex == index) != null; index++)
                    {
                    }

                    CallIndex = index;
                }
            }
        }

        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                // Array types whose element TypeCode is Object, and every buffered item, never
                // keep a default value. Any value assigned to them is forced to null.
                var cachedByteArrayTypeCode = DataType != null && DataType.IsArray && DataType.GetElementType().TypeCode == TypeCode.Object;
                if (IsBuffered || cachedByteArrayTypeCode)
                {
                    value = null;
                }
                if (!Equals(_defaultValue, value))
                {
                    var oldValue = _defaultValue;
                    // The value is stored already converted to the binding type. For buffered
                    // items that type is a history buffer, not DataType.
                    _defaultValue = value != null ? DataServices.ConvertData(value, GetBindingType()) : null;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DefaultValue), oldValue, _defaultValue, (d, _) => _defaultValue = d);
                }
            }
        }

        public object CurrentValue
        {
            get
            {
                return _currentValue;
            }

            set
            {
                if (!Equals(_currentValue, value))
                {
                    var oldValue = _currentValue;
                    // Conversion happens before UpdateCurrentValue, so the field and the undo
                    // entry both hold the converted value. A value that cannot be converted throws
                    // before anything changes.
                    object newValue = value != null ? DataServices.ConvertData(value, GetBindingType()) : null;
                    UpdateCurrentValue(newValue);
                    // Undo goes through UpdateCurrentValue, so undo also raises PropertyChanged.
                    // HideFromUI keeps value edits out of the visible undo list.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(CurrentValue), oldValue, newValue, (d, _) => UpdateCurrentValue(d), TransactionHints.HideFromUI);
                }
            }
        }

        private void UpdateCurrentValue(object currentValue)
        {
            _currentValue = currentValue;
            OnPropertyChanged(nameof(CurrentValue));
        }

        /// <summary>
        /// Helper logic for updating the data item based on the values from a property.
        /// </summary>
        /// <param name="proxy">proxy element that contains the property.</param>
        /// <param name="property">the property being use to drive the data item update.</param>
        /// <returns>The string name of the property that was finally used.</returns>
        public string UpdateDataItemProperties(XamlElement proxy, PropertyIdentifier property = null)
        {
            Type hintDataType = null;
            // We need to check the XamlElement to see if it provides a default dependency property.
            if (property == null)
            {
                DependencyPropertyInfo dependencyPropertyInfo;
                if (DataItemHelpers.TryGetDefaultDependencyProperty(proxy, out dependencyPropertyInfo))
                {
                    property = dependencyPropertyInfo.PropertyName;
                    hintDataType = dependencyPropertyInfo.PropertyType;
                }
                else
                {
                    return null;
                }
            }

            Type dataType = null;
            bool latched = false;
            int buffered = 1;
            bool adaptToDiagram = false;

            var provider = proxy as IProvidePropertyBindingBehavior;
            if (provider != null)
            {
                var moderator = provider.CreateModerator();
                if (moderator != null)
                {
                    var propertyBehaviors = moderator.GetPreferredBehavior(property.FullName);
                    if (propertyBehaviors != null)
                    {
                        dataType = propertyBehaviors.DataType;
                        latched = propertyBehaviors.IsLatched;
                        buffered = propertyBehaviors.BufferSize;
                        adaptToDiagram = propertyBehaviors.AdaptOnDiagram;
                    }
                }
            }

            IDataType propertyType = null;
            // Type precedence: the moderator's preferred data type first, then the
            // dependency-property hint, then the proxy's own property type, and finally Void.
            if (dataType == null)
            {
                if (hintDataType != null)
                {
                    // This is a special case where we skipped using the dependency property itself but instead had a dependency property info
                    // object. The primary case is XMenuItemControl where the dependency property is not declared as the same type as the Data
                    // available in code. MenuItemControl.Icon is an object but in XAML it has a dependency property info type that suggests
                    // type of ImageReference.
                    propertyType = BuiltinDataType.FromType(hintDataType);
                }
                else
                {
                    propertyType = proxy.GetPropertyIDataType(property);
                }

                if (propertyType == null)
                {
                    propertyType = BuiltinDataType.Void;
                }
            }
            else
            {
                propertyType = BuiltinDataType.FromType(dataType);
            }

            // DataType is set before BufferSize, so the buffered conversion in UpdateValuesToType
            // sees the new element type.
            DataType = propertyType;
            IsLatched = latched;
            BufferSize = buffered;
            AdaptToDiagramType = adaptToDiagram;

            // Pure model proxies carry no live property values to read.
            if (!proxy.IsPureModel)
            {
                SetDefaultValueFromProperty(proxy, property);
            }

            return property.FullName;
        }

        /// <summary>
        /// Sets the part of the data item which describes buffered/latched behavior and raises changes.
        /// This is for scenarios where the types of things are already setup but the behavior is not.
        /// </summary>
        /// <param name="proxy">The XamlElement that contains the property.</param>
        /// <param name="propertyName">Property name to be evaluated against the behavior moderator.</param>
        public void SetBufferedLatchedAdaptableFromProperty(XamlElement proxy, PropertyIdentifier propertyName)
        {
            bool latched = false;
            int buffered = 1;
            bool adaptOnDiagram = false;

            var provider = proxy as IProvidePropertyBindingBehavior;
            if (provider != null)
            {
                var moderator = provider.CreateModerator();
                if (moderator != null)
                {
                    // This lookup uses the short property name, while UpdateDataItemProperties
                    // uses the full name.
                    var propertyBehaviors = moderator.GetPreferredBehavior(propertyName.Name);
                    if (propertyBehaviors != null)
                    {
                        latched = propertyBehaviors.IsLatched;
                        buffered = propertyBehaviors.BufferSize;
                        adaptOnDiagram = propertyBehaviors.AdaptOnDiagram;
                    }
                }
            }

            IsLatched = latched;
            BufferSize = buffered;
            AdaptToDiagramType = adaptOnDiagram;
        }

        /// <summary>
        /// Helper logic for updating the data item's values based on the values from a property.
        /// This must be called after DataType is updated for the proxy.
        /// </summary>
        /// <param name="proxy">The XamlElement that contains the property</param>
        /// <param name="propertyName">The XAML property that may show an associated value.  The value will
        /// be fetched from there and imported into the nodes value properties.</param>
        /// <returns>true if the value got converted, otherwise false.</returns>
        public bool SetDefaultValueFromProperty(XamlElement proxy, PropertyIdentifier propertyName)
        {
            var value = proxy.GetValueProperty(propertyName);
            try
            {
                // Conversion is to DataType and not to the binding type. The DefaultValue setter
                // then converts again, and it discards the value when the item is buffered.
                value = DataServices.ConvertData(value, DataType);
                DefaultValue = value;
                CurrentValue = value;
                return true;
            }
            catch (ArgumentException)
            {
                // Don't update the value if has been incorrectly specified.
            }

            return false;
        }

        /// <summary>
        /// Helper function for getting the default value out of the FP model.
        /// </summary>
        /// <param name="proxy">The xaml element containing the property</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <returns>The value.</returns>
        public object GetDefaultValueFromProperty(XamlElement proxy, string propertyName)
        {
            object value = null;
            var entry = proxy.GetPropertyEntry(propertyName);
            if (entry != null)
            {
                // We may not be able to get a property value because of the design intent in 169293. When we switched from the TextBox to something else.
                try
                {
                    value = proxy.GetPropertyValue(entry).Value;
                }
                catch (PureModelException)
                {
                }

                if (value != null)
                {
                    try
                    {
                        value = DataServices.ConvertData(value, DataType);
                    }
                    catch (ArgumentException)
                    {
                        value = null;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// True if the data item is a call parameter.
        /// </summary>
        public bool ForCall
        {
            get { return (Usage & DataItemUsage.Call) == DataItemUsage.Call; }
        }

        /// <summary>
        /// Whether or not the data being passed between the front panel and the diagram is an adapted type.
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
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AdaptToDiagramType), !value, value, (b, _) => _adaptToDiagramType = b);
                }
            }
        }

        /// <summary>
        /// Gets the value of the data accessors.
        /// </summary>
        public IEnumerable<DataAccessor> DataAccessors
        {
            get
            {
                return _dataAccessors;
            }
        }

        /// <summary>
        /// Gets the DPBinding for the DataItem if there is only one binding, null if there is not.
        /// </summary>
        public DataItemDPBinding SingleBinding
        {
            get
            {
                var bindings = this.DPBindings();

                if (bindings.Count() == 1)
                {
                    return bindings.First();
                }

                return null;
            }
        }

        /// <summary>
        /// Creates a new name if this data item doesn't have one.
        /// </summary>
        /// <returns>The resulting name.</returns>
        public string MakeDefaultName()
        {
            var vi = VirtualInstrument;
            var name = QualifiedName.ToStringOrDefault(Name);
            // This is the name that will be used as a base name for the new data item. This is
            // only used if there's no outside name on this data item.
            string generatedName = name;
            var bindings = FrontPanelBindingExtensions.DPBindings(this);

            // An unbound item is named after its call role. Multiple bindings get one shared
            // generic base name. A single binding uses the control name, with the property name
            // appended unless it is the default property.
            if (!bindings.Any())
            {
                if (IsIn)
                {
                    generatedName = "Input";
                }
                else if (IsOut)
                {
                    generatedName = "Output";
                }
                else if (IsInOrInOut)
                {
                    generatedName = "Reference";
                }
                else
                {
                    generatedName = "Local";
                }
            }
            else if (bindings.Count() > 1)
            {
                generatedName = "Multibinding";
            }
            else
            {
                var binding = bindings.First();
                generatedName = binding.Control.Name.ToString();
                if (!binding.IsDefaultProperty)
                {
                    var propName = binding.PropertyIdentifier.Name;
                    generatedName = generatedName + "_" + propName;
                }
            }

            // Uniqueness is checked only when the name would change and the item belongs to a VI.
            if (generatedName != name && vi != null)
            {
                var testName = new QualifiedName(generatedName);
                // If a conflicting name is found in the vi or the fp, make a unique name.
                if (vi.Resolve(testName).Any(d => d != this)
                    || vi.FrontPanel.Resolve(testName).OfType<XamlElement>().Any(c => DataItemHelpers.GetDefaultPropertyDataItem(c) != this))
                {
                    generatedName = new IQualifiedScope[] { vi, vi.FrontPanel }.GetUniqueName(generatedName);
                }
            }

            return generatedName;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeLocalMethodCall)
                {
                    base.AcceptVisitor(visitor);
                }
                viVisitor.VisitDataItem(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterLocalMethodCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Any notification for BufferSize is also raised for IsBuffered, because that property
            // is derived from it.
            if (propertyName == nameof(BufferSize))
            {
                OnPropertyChanged(nameof(IsBuffered));
            }
        }

        /// <summary>
        /// Merges one data item into another data item.
        /// This method is generally used to install properties for special back end values like undo support.
        /// </summary>
        /// <remarks>Sadly, it might not be possible to make this transactionable since we have to work on bindings which
        /// seem to be ignored after the transaction is committed. This needs more low level transaction support for binding
        /// model elements.</remarks>
        /// <param name="other">The target other data item.</param>
        public void MergeWithDataItem(DataItem other)
        {
            // Directions are combined with a bitwise OR, so merging an input into an output makes
            // the target Passthrough.
            other.CallDirection |= CallDirection;

            // Transfer the bindings.
            var bindings = this.DPBindings().ToArray();
            // Bindings and accessors are copied into arrays first, because moving them to the
            // target changes the collections being enumerated.
            foreach (var binding in bindings)
            {
                binding.Control.SetBinding(binding.PropertyIdentifier, other);
            }

            // Transfer the data accessors.
            var accessors = DataAccessors.ToArray();
            foreach (var accessor in accessors)
            {
                accessor.DataItem = other;
            }

            // This item is removed only after every reference has moved, so its deletion hooks
            // find nothing left to detach.
            Remove();
        }

        /// <summary>
        /// The direction used for making a new DataAccessor of a type that doesn't
        /// support binding. This effectively controls the default X symbol on the canvas
        /// </summary>
        public Direction DefaultTerminalDirection
        {
            get
            {
                // The value will be unknown if this is simple data item.
                var direction = _defaultTerminalDirection;
                // BiDirectional is the stored "unset" value. It resolves to InputFromDiagram for
                // pure outputs and to OutputToDiagram otherwise.
                if (direction == Direction.BiDirectional)
                {
                    direction = Direction.OutputToDiagram;

                    if (IsOut)
                    {
                        direction = Direction.InputFromDiagram;
                    }
                }

                return direction;
            }

            set
            {
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(DefaultTerminalDirection),
                    _defaultTerminalDirection,
                    value,
                    (b, _) => _defaultTerminalDirection = b,
                    TransactionHints.Ungroupable);

                _defaultTerminalDirection = value;

                // DefaultDataAccessor is computed on every read, so it must be notified by hand
                // whenever the direction changes.
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(DefaultDataAccessor));
            }
        }

        /// <summary>
        /// Gets the default data accessor for an element.
        /// </summary>
        public DataAccessor DefaultDataAccessor
        {
            get
            {
                // Each read returns a new, unattached accessor.
                var accessor = new DataAccessor()
                {
                    DataItem = this,
                    Direction = DefaultTerminalDirection,
                };

                return accessor;
            }
        }

        /// <summary>
        /// Gets the control creator object and corresponding XAML template for a dataitem
        /// </summary>
        /// <returns>Information necessary to creation control for the dataitem</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public ControlCreationInfo GetControlCreator()
        {
            if (File == null)
            {
                return null;
            }

            ControlCreationInfo info = new ControlCreationInfo();
            var accessor = DataAccessors.FirstOrDefault();
            if (accessor != null)
            {
                info.Indicator = accessor.Direction == Direction.InputFromDiagram;

                var outputNode = (Connectable)accessor;
                // The first node connected to this item's first accessor is asked for a control
                // first. If it offers no palette entry, every exported control creator is tried in
                // turn.
                var node = outputNode.EnumerateBreadthFirstGraph().FirstOrDefault(
                    connectable => connectable != accessor && connectable is Node);
                info.ControlCreator = node as ICreateControls;
                if (info.ControlCreator != null)
                {
                    info.PaletteElement = info.ControlCreator.GetControlsForType(DataType, info.Indicator).OfType<PaletteElementLeaf>().FirstOrDefault();

                    // If the control creator can support a given path for a node, use that one and forgo others.
                    if (info.PaletteElement != null)
                    {
                        return info;
                    }
                }
            }

            var creators = File.Host.CompositionContainer.GetExportedValues<ICreateControls>();
            info.ControlCreator = creators.FirstOrDefault(creator => creator.GetControlsForType(DataType, info.Indicator).Any());
            if (info.ControlCreator != null)
            {
                info.PaletteElement = info.ControlCreator.GetControlsForType(DataType, info.Indicator).OfType<PaletteElementLeaf>().FirstOrDefault();
                if (info.PaletteElement != null)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a XAML template for the control palette associated with the data item.
        /// </summary>
        /// <returns>The XAML element describing the control.</returns>
        public XamlElement CreateDefaultXamlElement()
        {
            ControlCreationInfo info = GetControlCreator();
            // GetControlCreator already returns null when File is null, so only a missing creator
            // reaches here.
            if (info == null || File == null)
            {
                return null;
            }

            var proxyInfo = info.ControlCreator.CreateXamlElement(info.PaletteElement, DataType, info.Indicator, VirtualInstrument.FrontPanel);

            // Transfer the latched state onto the node.
            if (proxyInfo != null)
            {
                // The proxy's own data item is merged into this one, so the new control binds to
                // this item. A latched proxy forces latching and removes the item from the call.
                var tx = TransactionManager.BeginTransaction();
                DataItem proxydItem = DataItemHelpers.GetDefaultPropertyDataItem(proxyInfo);
                if (proxydItem != null)
                {
                    proxydItem.MergeWithDataItem(this);
                    if (proxydItem.IsLatched == true)
                    {
                        CallDirection = ParameterCallDirection.None;
                        IsLatched = true;
                    }

                    if (proxydItem.IsBuffered)
                    {
                        BufferSize = proxydItem.BufferSize;
                    }
                }

                proxyInfo.Name = new QualifiedName(Name.ToString());
                tx.Commit();
            }

            return proxyInfo;
        }

        /// <summary>
        /// Deletes Data Accessors and MBD terminals
        /// </summary>
        public void DeleteTerminalsOnly()
        {
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction())
            {
                var accessors = DataAccessors.ToArray();
                foreach (var accessor in accessors)
                {
                    RemoveLinkedDataAccessor(accessor);
                    accessor.DataItem = null;
                    accessor.Delete();
                }

                var bindings = this.DPBindings().ToArray();
                // A single binding to the default property means a control still owns this item,
                // so only its terminals are deleted. In every other case the bindings are removed
                // and the item goes with them.
                if (SingleBinding == null || !SingleBinding.IsDefaultProperty)
                {
                    foreach (var binding in bindings)
                    {
                        FrontPanelBindingExtensions.RemoveBinding(binding.Control, binding.PropertyIdentifier);
                    }

                    // This also means that this data item is no longer need
                    this.Remove();
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes the GUI control(s) bound to a data item.
        /// </summary>
        public void DeleteControlsOnly()
        {
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction())
            {
                // The tag is added only once per transaction, even when several deletes share the
                // same transaction.
                if (transaction.GetTag(DontCleanupReferences) == null)
                {
                    transaction.AddTag(new BasicTag(DontCleanupReferences));
                }

                var xamlElements = this.DPBindings().Select(b => b.Control).ToList();
                foreach (var control in xamlElements)
                {
                    // Controls that are already detached are skipped, so they are not removed
                    // twice.
                    if (control.State == ContentState.Attached)
                    {
                        this.VirtualInstrument.BindingManager.ClearBindings(control);
                        control.Remove();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Resolves a data item by name in the specified scope
        /// </summary>
        /// <param name="name">The name of the data item to resolve.</param>
        /// <param name="scope">The scope at which to resolve.</param>
        /// <param name="dataItem">The resolved data item if found otherwise null.</param>
        /// <returns>true if the data item is found otherwise false.</returns>
        public static bool TryResolveDataItem(string name, IQualifiedScope scope, out DataItem dataItem)
        {
            dataItem = null;

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (scope == null)
            {
                return false;
            }

            // only return up if we find a data item
            var dataItems = scope.Resolve(new QualifiedName(name)).Where(p => p is DataItem).Select(p => (DataItem)p);

            // Zero matches and ambiguous matches both fail. This method succeeds only for exactly
            // one data item with that name.
            if (dataItems.Count() != 1)
            {
                return false;
            }

            dataItem = dataItems.First();

            return true;
        }


        /// <summary>
        /// Gets the parameter direction from the Direction enum
        /// </summary>
        /// <param name="dir">The direction</param>
        /// <returns>The parameter direction.</returns>
        public static ParameterCallDirection ParameterCallDirectionFromDirection(Direction dir)
        {
            var callDirection = ParameterCallDirection.None;

            // The mapping is reversed: input from the diagram makes a call Input. BiDirectional
            // and other values map to None.
            if (dir == Direction.InputFromDiagram)
            {
                callDirection |= ParameterCallDirection.Input;
            }
            else if (dir == Direction.OutputToDiagram)
            {
                callDirection |= ParameterCallDirection.Output;
            }

            return callDirection;
        }

        /// <summary>
        /// Called to notify that the element is attached to the model for the first time.
        /// </summary>
        /// <param name="oldState">The old element state.</param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);
        }

        /// <summary>
        /// Called when the element is being deleted, before the element changes state.
        /// </summary>
        protected override void OnDeleting()
        {
            // Delete the references
            if (VirtualInstrument != null)
            {
                // This will remove any bindings, which is slightly wrong because its a disconnection that is destructive. 
                var bindings = this.DPBindings().ToArray();
                foreach (var binding in bindings)
                {
                    FrontPanelBindingExtensions.RemoveBinding(binding.Control, binding.PropertyIdentifier);
                }
            }

            // Each accessor is unlinked before it is deleted, so deleting it cannot reach back
            // into this item's collection.
            var accessors = DataAccessors.ToArray();
            foreach (var dataAccessor in accessors)
            {
                RemoveLinkedDataAccessor(dataAccessor);
                dataAccessor.Disconnect();
                dataAccessor.Delete();
            }
        }

        /// <summary>
        /// We were explicitly told to add a new DataItem reference during a transaction
        /// (for example, we just created it and need to add a reference to it).  So, make it so.
        /// </summary>
        /// <remarks>If you need to extend this routine, it might be handled better by
        /// sending in the directly into the target class via a call back.
        /// That would prevent the exposure of it being public from impinging
        /// into this class.</remarks>
        /// <param name="dataAccessor">The reference to add</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="dataAccessor", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="DataItem", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="AddLinkedDataAccessor", Justification="TODO")]
        internal void AddLinkedDataAccessor(DataAccessor dataAccessor)
        {
            // The accessor must already point to this item before it is registered. A duplicate is
            // ignored, so the method can safely be called again.
            if (dataAccessor.DataItem != this)
            {
                throw new InvalidOperationException("AddLinkedDataAccessor must be passed dataAccessor whose DataItem is this");
            }

            if (!_dataAccessors.Contains(dataAccessor))
            {
                _dataAccessors.Add(dataAccessor);
                TransactionRecruiter.EnlistCollectionItem(
                    this,
                    _dataAccessors,
                    CollectionChangeTypes.Add,
                    dataAccessor);
            }
        }

        /// <summary>
        /// Remove a reference.  We were explicitly told to remove a reference during a transaction
        /// (for example, we are deleting and need to clean up)
        /// </summary>
        /// <returns>true if it was a linked data accessor and we removed it.</returns>
        internal bool RemoveLinkedDataAccessor(DataAccessor dataAccessor)
        {
            // Removing an accessor that is not present returns false and records nothing in the
            // transaction.
            bool returnValue = _dataAccessors.Remove(dataAccessor);

            if (returnValue)
            {
                TransactionRecruiter.EnlistCollectionItem(
                    this,
                    _dataAccessors,
                    CollectionChangeTypes.Remove,
                    dataAccessor);
            }

            return returnValue;
        }

        /// <summary>
        /// Snapshots every flag derived from the call direction before the field changes, so that
        /// only the flags whose value really changed raise a notification. Undo replays through
        /// this method as well, which keeps those notifications firing on undo and redo.
        /// </summary>
        private void UpdateCallDirection(ParameterCallDirection value)
        {
            bool isIn = IsIn;
            bool isInOrInOut = IsInOrInOut;
            bool isOut = IsOut;
            bool isOutOrInOut = IsOutOrInOut;
            bool forCall = ForCall;
            DataItemUsage usage = Usage;

            _callDirection = value;

            if (isIn != IsIn)
            {
                OnPropertyChanged(nameof(IsIn));
            }
            if (isInOrInOut != IsInOrInOut)
            {
                OnPropertyChanged(nameof(IsInOrInOut));
            }
            if (isOut != IsOut)
            {
                OnPropertyChanged(nameof(IsOut));
            }
            if (isOutOrInOut != IsOutOrInOut)
            {
                OnPropertyChanged(nameof(IsOutOrInOut));
            }
            if (forCall != ForCall)
            {
                OnPropertyChanged(nameof(ForCall));
            }
            if (usage != Usage)
            {
                OnPropertyChanged(nameof(Usage));
            }
        }

        #region IQualifiedObject implementation

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        public QualifiedName Name { get { return _nameHelper.Name; } set { _nameHelper.Name = value; } }

        /// <summary>
        /// Gets the parent scope, or null if no parent scope.
        /// </summary>
        public IQualifiedScope ParentScope
        {
            get { return ((Element)this).GetParentScope(); }
        }

        #endregion IQualifiedObject implementation

        #region IPropertyResolver implementation

        internal DataItemDefaultValueInfo DefaultValueForDeferredLoad { get; set; }

        /// <summary>
        /// Set a value for a a given property from a XAMLElement.
        /// </summary>
        /// <param name="property">The property to resolve.</param>
        /// <param name="value">The value from the XAML.</param>
        public void ResolveProperty(PropertyIdentifier property, object value)
        {
            // Only the Name property is resolved; all other properties are ignored. The cast
            // assumes the value is a string.
            if (property.Name.Equals("Name"))
            {
                // Treat this as immutable.
                this.Name = QualifiedName.Parse((string)value);
            }
        }

        #endregion IPropertyResolver implementation

        #region IParameterInfo implementation

        /// <summary>
        /// Gets the custom attributes for the parameter.
        /// </summary>
        /// <param name="inherit">Search inheritance hierarchy.</param>
        /// <returns>The attributes.</returns>
        public object[] GetCustomAttributes(bool inherit)
        {
            return new object[0];
        }

        /// <summary>
        /// Gets the custom attributes for the parameter.
        /// </summary>
        /// <param name="attributeType">The attribute type to grab.</param>
        /// <param name="inherit">Search inheritance hierarchy.</param>
        /// <returns>The attributes.</returns>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return new object[0];
        }

        /// <summary>
        /// Gets the optional custom modifiers.
        /// </summary>
        /// <returns>The types.</returns>
        public IDataType[] GetOptionalCustomModifiers()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the required custom modifiers.
        /// </summary>
        /// <returns>The required modifiers.</returns>
        public IDataType[] GetRequiredCustomModifiers()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks to see if an attribute is defined on this element.
        /// </summary>
        /// <param name="attributeType">The attribute to check.</param>
        /// <param name="inherit">Search the inheritance hierarchy.</param>
        /// <returns>True if it is defined.</returns>
        public bool IsDefined(Type attributeType, bool inherit)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the parameter attributes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "TODO - Take out suppression when this gets implemented")]
        public ParameterAttributes Attributes
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in.
        /// </summary>
        public bool IsIn
        {
            get
            {
                // IsIn is true only when the Input bit is set and the Output bit is not. InOut
                // items are excluded; IsInOrInOut covers those.
                return (CallDirection & ParameterCallDirection.Passthrough) == ParameterCallDirection.Input;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in or inout.
        /// </summary>
        public bool IsInOrInOut
        {
            get
            {
                return (CallDirection & ParameterCallDirection.Input) == ParameterCallDirection.Input;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is an LCID.
        /// </summary>
        public bool IsLcid
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is optional.
        /// </summary>
        public bool IsOptional
        {
            get
            {
                if (_callUsage != ParameterCallUsage.Optional)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is out.
        /// </summary>
        public bool IsOut
        {
            get
            {
                // IsOut is true only when the Output bit is set and the Input bit is not.
                return (CallDirection & ParameterCallDirection.Passthrough) == ParameterCallDirection.Output;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is out or inout.
        /// </summary>
        public bool IsOutOrInOut
        {
            get
            {
                return (CallDirection & ParameterCallDirection.Output) == ParameterCallDirection.Output;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a retval instance.
        /// </summary>
        public bool IsRetval
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the member this parameter is associated with.
        /// </summary>
        public IMemberInfo Member
        {
            get
            {
                return VirtualInstrument;
            }
        }

        /// <summary>
        /// Gets the name of this instance.
        /// </summary>
        string IParameterInfo.Name
        {
            get { return _nameHelper.Name.ToString(); }
        }

        /// <summary>
        /// Gets the parameter type.
        /// </summary>
        public IDataType ParameterType
        {
            get
            {
                if (IsOutOrInOut)
                {
                    // Output and InOut parameters are exposed by reference, following the usual
                    // rule for out and ref parameters.
                    return _dataType.MakeByRefDataType();
                }

                return _dataType;
            }
        }

        /// <summary>
        /// Gets the parameter position.
        /// </summary>
        public int Position
        {
            get
            {
                return _callIndex;
            }
        }

        /// <summary>
        /// Gets the raw default value.
        /// </summary>
        public object RawDefaultValue
        {
            get
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the name of the data item.
        /// </summary>
        /// <returns>The name, or a default text when there is none.</returns>
        public override string ToString()
        {
            return QualifiedName.ToStringOrDefault(Name);
        }
    }
}
