using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents the base class for diagram parameters common to all ECCode libraries.
    /// </summary>
    public abstract class LibraryDiagramParameter : Content, IDiagramParameter, IDataTypeReferenceOwner, IQueryValueProperty
    {
        /// <summary>
        /// File Scope Variable Callback Property
        /// </summary>
        public static readonly PropertySymbol NameCallbackPropertySymbol = ExposeStaticProperty(
            nameof(Name),
            (LibraryDiagramParameter obj) => obj.Name,
            (obj, value) => obj.Name = (string) value,
            PropertySerializers.StringSerializer, 
            string.Empty);

        /// <summary>
        /// The usage (Required or Optional) of this Parameter.
        /// </summary>
        public static readonly PropertySymbol CallUsagePropertySymbol = ExposeStaticProperty(
            nameof(CallUsage),
            (LibraryDiagramParameter obj) => obj.CallUsage,
            (obj, value) => obj.CallUsage = (ParameterCallUsage)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallUsage>(),
            ParameterCallUsage.RequiredReadOnly);

        /// <summary>
        /// The call direction (Input or Output) of this Parameter.
        /// </summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty(
            nameof(CallDirection),
            (LibraryDiagramParameter obj) => obj.CallDirection,
            (obj, value) => obj.CallDirection = (ParameterCallDirection)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(),
            default(ParameterCallDirection));

        /// <summary>
        /// File Scope Variable default value property
        /// </summary>
        public static readonly PropertySymbol DefaultValuePropertySymbol = ExposeStaticProperty(
            nameof(DefaultValue),
            (LibraryDiagramParameter obj) => obj._defaultValue,
            (obj, value) => obj.DefaultValue = value,
            PropertySerializers.DataValueSerializer,
            DataValueSerializer.UnsetValue,
            PropertySymbolAttributes.IsDetailItem);

        /// <summary>
        /// Visible Property
        /// </summary>
        public static readonly PropertySymbol VisiblePropertySymbol = ExposeStaticProperty(
            nameof(Visible),
            (LibraryDiagramParameter obj) => obj.Visible,
            (obj, value) => obj.Visible = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        private string _name = String.Empty;
        private ValriTor _dataType = ValriTor.Unset;
        private ParameterCallDirection _callDirection;
        private ParameterCallUsage _callUsage = ParameterCallUsage.RequiredReadOnly;
        private object _defaultValue = DataValueSerializer.UnsetValue;
        private object _defaultDefaultValue = DataValueSerializer.UnsetValue;
        private bool _visible = true;

        /// <summary>
        /// The name of the diagram parameter.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null, empty or whitespace names are ignored silently, so the old name stays.
                if (Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    var oldName = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        nameof(Name),
                        oldName,
                        _name,
                        (n, _) => _name = n,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the Element
        /// </summary>
        public Element Element => this;

        /// <summary>
        /// Allows a data type to be set an used to hold the type returned from the external code.
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }
            set
            {
                if (!_dataType.Equals(value))
                {
                    var oldDataType = _dataType;
                    _dataType = value;
                    TransactionRecruiter.EnlistPropertyItem<ValriTor>(
                        this,
                        nameof(DataType),
                        oldDataType,
                        value,
                        (v, _) => _dataType = v,
                        TransactionHints.Semantic);
                    // A new type invalidates the cached default computed from the old type, which
                    // is worked out again on the next read.
                    _defaultDefaultValue = DataValueSerializer.UnsetValue;
                }
            }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    // Add to transaction
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                        this,
                        nameof(Visible),
                        _visible,
                        value,
                        (c, _) => _visible = c,
                        TransactionHints.Semantic);

                    // Inside an entry point the change goes through the layout helper, so
                    // terminals are locked before and laid out after the visibility flips.
                    if (EntryPoint != null)
                    {
                        // Update if this diagram parameter is within an entry point
                        EntryPoint.ConnectorPaneAutoLayoutHelper.Invoke(() => _visible = value);
                    }
                    else
                    {
                        _visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Specifies how the parameter is passed.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get { return _callDirection; }
            set
            {
                if (_callDirection != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<ParameterCallDirection>(
                        this,
                        nameof(CallDirection),
                        _callDirection,
                        value,
                        (v, _) => _callDirection = v,
                        TransactionHints.Semantic);

                    _callDirection = value;
                }
            }
        }

        /// <summary>
        /// Built lazily from DataType and cached; because UnsetValue is the marker for "not
        /// computed", a null result is stored and returned as is.
        /// </summary>
        private object DefaultDefaultValue => _defaultDefaultValue != DataValueSerializer.UnsetValue
            ? _defaultDefaultValue
            : _defaultDefaultValue = DataType.CreateDefaultValueOrNullIfNone();

        /// <summary>
        /// Specifies the default value of the parameter.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                // Unset means no explicit default, so the type's own default is shown; the
                // property symbol serializes the raw _defaultValue instead, so only explicit
                // values persist.
                return (_defaultValue != DataValueSerializer.UnsetValue)
                    ? _defaultValue
                    : DefaultDefaultValue;
            }
            set
            {
                // Equals handles null on either side, so setting null over null does nothing.
                if (!Equals(_defaultValue, value))
                {
                    var oldDefaultValue = _defaultValue;
                    // The value is converted before the field changes, so a failed conversion throws
                    // with the old value still stored.
                    var newDefaultValue = value;

                    // coerce value to data type
                    if (newDefaultValue != null)
                    {
                        var dataType = DataType;
                        // Non-null values are converted to DataType so the stored default always
                        // matches the parameter's type.
                        if (!DataServices.TryConvertData(dataType, newDefaultValue, dataType, out object cd))
                        {
                            throw new InvalidOperationException("Could not convert new value to default type value.");
                        }
                        newDefaultValue = cd;
                    }
                    _defaultValue = newDefaultValue;

                    TransactionRecruiter.EnlistPropertyItem<object>(
                        this,
                        nameof(DefaultValue),
                        oldDefaultValue,
                        _defaultValue,
                        (v, _) => _defaultValue = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Specifies if the parameters is required.
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get { return _callUsage; }
            set
            {
                if (_callUsage != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<ParameterCallUsage>(
                        this,
                        nameof(CallUsage),
                        _callUsage,
                        value,
                        (c, _) => _callUsage = c,
                        TransactionHints.Semantic);

                    _callUsage = value;
                }
            }
        }

        /// <summary>
        /// Specifies the default call direction for this parameter in its own editor
        /// </summary>
        public virtual ParameterCallDirection PreferredDirection => CallDirection;

        /// <summary>
        /// Returns true if the data type is an error
        /// </summary>
        public abstract bool IsError { get; }

        /// <summary>
        /// Gets the diagram parameters entry point
        /// </summary>
        public LibraryEntryPoint EntryPoint => GetFirstAncestorOfType<LibraryEntryPoint>();

        protected LibraryDiagramParameter()
        {
        }

        /// <summary>
        /// Initializes the element from createInfo
        /// </summary>
        /// <param name="info">The create info structure</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // New elements fix their type at once from the new owner; parsed ones wait until
            // parsing ends, when their owner and siblings exist.
            if (info.CreationReason == ParsableCreationReason.New)
            {
                FixUpDataType(info.NewOwner);
            }
            else if (info.CreationReason == ParsableCreationReason.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, FixUpDataType);
            }
        }

        private static void FixUpDataType(Element element, IElementServices services)
        {
            ((LibraryDiagramParameter)element).FixUpDataType(element.Owner);
        }

        /// <summary>Fixes up data type</summary>
        /// <param name="newOwner">The new owner.</param>
        protected abstract void FixUpDataType(Element newOwner);

        /// <summary>
        /// Setter for owned DataType property
        /// </summary>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Getter for owned DataType property
        /// </summary>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <summary>
        /// Returns this data type's value 
        /// </summary>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                return new List<ValueTypePropertyInformation> { new ValueTypePropertyInformation(null, DataType, new System.Collections.ObjectModel.Collection<PropertySymbol>{ DefaultValuePropertySymbol }) };
            }
        }
    }
}
