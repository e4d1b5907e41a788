namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Element for a user-defined refnum argument.
    /// </summary>
    public class UdrArgument : UdrContent, IDataTypeReferenceOwner
    {
        private const string ElementName = "UdrArgument";

        /// <summary>
        /// Each symbol's default (empty string, ValriTor.Unset, false) is what the persisted form
        /// assumes when the attribute is absent. Keep each one in line with its field initializer.
        /// </summary>
        public static readonly PropertySymbol DataFormatPropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
            nameof(DataFormat),
            obj => obj.DataFormat,
            (obj, value) => obj.DataFormat = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
            nameof(DataType),
            obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        public static readonly PropertySymbol PassByReferencePropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
            nameof(PassByReference),
            obj => obj.PassByReference,
            (obj, value) => obj.PassByReference = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        public static readonly PropertySymbol ValuePropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
            nameof(Value),
            obj => obj.Value,
            (obj, value) => obj.Value = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        private string _dataFormat = string.Empty;

        /// <summary>
        /// Starts as ValriTor.Unset, the default of DataTypePropertySymbol.
        /// </summary>
        private ValriTor _dataType = ValriTor.Unset;

        private bool _passByReference;

        private string _value = string.Empty;

        /// <summary>
        /// Gets or sets the data format property of the element.
        /// </summary>
        public string DataFormat
        {
            get => _dataFormat;
            set
            {
                // Setting an equal value is a no-op, so no transaction item is recorded. Otherwise
                // the old value is enlisted before assignment so undo can restore it.
                if (_dataFormat != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataFormat), _dataFormat, value, (v, _) => _dataFormat = v);
                    _dataFormat = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data type property of the element.
        /// </summary>
        public ValriTor DataType
        {
            get => _dataType;
            set
            {
                if (_dataType != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataType), _dataType, value, (v, _) => _dataType = v);
                    _dataType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pass by reference property of the element.
        /// </summary>
        public bool PassByReference
        {
            get => _passByReference;
            set
            {
                if (_passByReference != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PassByReference), _passByReference, value, (v, _) => _passByReference = v);
                    _passByReference = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value property of the element.
        /// </summary>
        public string? Value
        {
            get => _value;
            set
            {
                if (_value != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Value), _value, value, (v, _) => _value = v);
                    _value = value;
                }
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the argument list that owns this argument.
        /// </summary>
        public UdrArgumentList OwningArgumentList => (UdrArgumentList)Owner!;

        /// <summary>
        /// Gets whether this is a custom argument.
        /// </summary>
        public bool IsCustomArgument
        {
            get
            {
                // Ordinal prefix test on UdrIdentifier. Any identifier starting with
                // "Argument_PropertyID" also counts as custom.
                return UdrIdentifier.StartsWith("Argument_", StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Gets whether this is a custom property ID argument.
        /// </summary>
        public bool IsCustomPropertyIDArgument
        {
            get
            {
                return UdrIdentifier.StartsWith("Argument_PropertyID", StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Creates a user-defined refnum argument.
        /// </summary>
        [XmlParserFactoryMethod("UdrArgument", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrArgument Create(IElementCreateInfo elementCreateInfo)
        {
            var udrArgument = new UdrArgument();
            udrArgument.Initialize(elementCreateInfo);
            return udrArgument;
        }

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored; this element owns a single data type.
            DataType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
    }
}
