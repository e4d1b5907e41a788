using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// This class is a model to persist CLibrary function parameter.
    /// </summary>
    public class CLibraryFunctionParameter : Content, IDataTypeReferenceOwner
    {
        #region properties

        /// <summary>
        /// Each backing field is written only through its property setter, so every change is
        /// recorded for undo, except where the property symbols below assign the length fields
        /// directly.
        /// </summary>
        private string _parameterName;

        private string _primaryVITerminalIndexName;

        private string _secondaryVITerminalIndexName;

        private ValriTor _parameterDatatype;

        private Direction _parameterDirection;

        private CLibraryLengthParameter _lengthInput;

        private CLibraryLengthParameter _lengthOutput;

        /// <summary>
        /// The xml element name for CLibrary parameter.
        /// </summary>
        private const string ElementName = "CLibraryFunctionParameter";

        /// <summary>
        /// The xml namespace for CLibrary elements.
        /// </summary>
        internal const string ElementNamespace = "http://vendor.example/LabVIEW.NativeBackEndCompiler";

        /// <summary>
        /// Return the xml element name back to the core. NativeBackEnd will use it to create xml for this node.
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace is shared with CLibraryLengthParameter, so the element name alone
            // tells the parser which type to create.
            get { return XName.Get(ElementName, ElementNamespace); }
        }

        /// <summary>
        /// Gets or sets the parameter name.
        /// </summary>
        public string ParameterName
        {
            get => _parameterName;
            set
            {
                // Assigning an equal value records nothing, so repeated sets leave no empty undo
                // entries.
                if (_parameterName != value)
                {
                    var oldValue = _parameterName;
                    _parameterName = value;
                    // The lambda restores the field without going through this setter, so undo and
                    // redo neither re-enter the equality check nor record a second entry.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ParameterName), oldValue,
                        _parameterName, (_, __) => _parameterName = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the primary VI terminal index.
        /// </summary>
        public string PrimaryVITerminalIndexName
        {
            get => _primaryVITerminalIndexName;
            set
            {
                if (_primaryVITerminalIndexName != value)
                {
                    var oldValue = _primaryVITerminalIndexName;
                    _primaryVITerminalIndexName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PrimaryVITerminalIndexName), oldValue, _primaryVITerminalIndexName,
                        (_, __) => _primaryVITerminalIndexName = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the secondary VI terminal index.
        /// </summary>
        public string SecondaryVITerminalIndexName
        {
            get => _secondaryVITerminalIndexName;
            set
            {
                if (_secondaryVITerminalIndexName != value)
                {
                    var oldValue = _secondaryVITerminalIndexName;
                    _secondaryVITerminalIndexName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SecondaryVITerminalIndexName), oldValue, _secondaryVITerminalIndexName,
                        (_, __) => _secondaryVITerminalIndexName = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Name of the VI terminal that defines this parameter.
        /// </summary>
        internal string VITerminalName { get; set; }

        /// <summary>
        /// Gets or sets the parameter ValriTor.
        /// </summary>
        public ValriTor ParameterDatatype
        {
            get => _parameterDatatype;
            set
            {
                // ValriTor equality decides whether a change is recorded; two types that compare
                // equal leave the stored instance unchanged.
                if (_parameterDatatype != value)
                {
                    var oldValue = _parameterDatatype;
                    _parameterDatatype = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ParameterDatatype), oldValue, _parameterDatatype,
                        (_, __) => _parameterDatatype = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameter Direction.
        /// </summary>
        internal Direction ParameterDirection
        {
            get => _parameterDirection;
            set
            {
                // The persisted default is Direction.Input, so a parameter whose direction was
                // never set reads back as an input.
                if (_parameterDirection != value)
                {
                    var oldValue = _parameterDirection;
                    _parameterDirection = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ParameterDirection), oldValue, _parameterDirection,
                        (_, __) => _parameterDirection = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The Input LengthParameter for this parameter.
        /// </summary>
        internal CLibraryLengthParameter LengthInput
        {
            get => _lengthInput;
            set
            {
                // Comparison is by reference: replacing the length parameter with another instance
                // is always recorded, even if both hold the same values.
                if (_lengthInput != value)
                {
                    var oldValue = _lengthInput;
                    _lengthInput = value;
                    // Only this parameter's link is recorded; the back reference in the length
                    // parameter's ParameterReferences is not updated here and has to be kept in
                    // step by the caller.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LengthInput), oldValue, _lengthInput,
                        (_, __) => _lengthInput = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The Output LengthParameter for this parameter.
        /// </summary>
        internal CLibraryLengthParameter LengthOutput
        {
            get => _lengthOutput;
            set
            {
                if (_lengthOutput != value)
                {
                    var oldValue = _lengthOutput;
                    _lengthOutput = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LengthOutput), oldValue, _lengthOutput,
                        (_, __) => _lengthOutput = _,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Retrieves the entry point that owns this function parameter.
        /// </summary>
        internal CLibraryEntryPoint OwningEntryPoint
        {
            // Throws an InvalidCastException if the owner is anything other than a
            // CLibraryEntryPoint; a parameter with no owner yields null.
            get { return (CLibraryEntryPoint)Owner; }
        }

        #endregion

        #region Property Symbols

        /// <summary>
        /// PropertySymbol to expose the <see cref="ParameterName"/> property.
        /// </summary>
        public static readonly PropertySymbol ParameterNamePropertySymbol =
            ExposeStaticProperty<CLibraryFunctionParameter>("ParameterName", obj => obj.ParameterName,
                                                            (obj, value) => obj.ParameterName = (string)value, PropertySerializers.StringSerializer,
                                                            string.Empty);

        /// <summary>
        /// PropertySymbol to expose the <see cref="PrimaryVITerminalIndexName"/> property.
        /// </summary>
        public static readonly PropertySymbol PrimaryVITerminalIndexNamePropertySymbol =
            ExposeStaticProperty<CLibraryFunctionParameter>("PrimaryVITerminalIndexName", obj => obj.PrimaryVITerminalIndexName,
                                                            (obj, value) => obj.PrimaryVITerminalIndexName = (string)value, PropertySerializers.StringSerializer,
                                                            string.Empty);

        /// <summary>
        /// PropertySymbol to expose the <see cref="SecondaryVITerminalIndexName"/> property.
        /// </summary>
        public static readonly PropertySymbol SecondaryVITerminalIndexNamePropertySymbol =
            ExposeStaticProperty<CLibraryFunctionParameter>("SecondaryVITerminalIndexName", obj => obj.SecondaryVITerminalIndexName,
                                                            (obj, value) => obj.SecondaryVITerminalIndexName = (string)value, PropertySerializers.StringSerializer,
                                                            string.Empty);

        /// <summary>
        /// PropertySymbol to expose the <see cref="ParameterDatatype" /> property.
        /// </summary>
        public static readonly PropertySymbol ParameterDatatypePropertySymbol =
            ExposeStaticProperty<CLibraryFunctionParameter>("ParameterDatatype",
                                                            obj => obj.ParameterDatatype,
                                                            (obj, value) => obj.ParameterDatatype = (ValriTor)value,
                                                            PropertySerializers.DataTypeSerializer,
                                                            ValriTor.Unset);

        /// <summary>
        /// PropertySymbol to expose the <see cref="ParameterDirection" /> property.
        /// </summary>
        public static readonly PropertySymbol DirectionPropertySymbol =
            ExposeStaticProperty<CLibraryFunctionParameter>("ParameterDirection",
                                                            obj => obj.ParameterDirection,
                                                            (obj, value) => obj.ParameterDirection = (Direction)value,
                                                            PropertySerializers.CreateEnumSerializer<Direction>(),
                                                            Direction.Input);

        /// <summary>
        /// PropertySymbol to expose the <see cref="LengthInput"/> property.
        /// </summary>
        public static readonly PropertySymbol LengthInputPropertySymbol =
            ExposeNonObservingIdReferenceProperty<CLibraryFunctionParameter>("LengthInput",
                                                                             obj => obj._lengthInput,
                                                                             (obj, value) => obj._lengthInput = (CLibraryLengthParameter)value);

        /// <summary>
        /// PropertySymbol to expose the <see cref="LengthOutput"/> property.
        /// </summary>
        public static readonly PropertySymbol LengthOutputPropertySymbol =
            ExposeNonObservingIdReferenceProperty<CLibraryFunctionParameter>("LengthOutput",
                                                                             obj => obj._lengthOutput,
                                                                             (obj, value) => obj._lengthOutput = (CLibraryLengthParameter)value);

        #endregion

        /// <summary>
        /// The XML parser factory method for creating instances from an XElement.
        /// Used by the XmlParser when parsing an xml file containing this element.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        /// <returns>A new element instance.</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static CLibraryFunctionParameter CreateCLibraryFunctionParameter(IElementCreateInfo elementCreateInfo)
        {
            // Initialize must run before the object is used, because subclasses set up their state
            // in it.
            var obj = new CLibraryFunctionParameter();
            obj.Initialize(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Returns whether an input length parameter should be created for this CLibraryFunctionParameter by default.
        /// </summary>
        public virtual bool ShouldCreateInputLengthParameterByDefault()
        {
            // A string gets a length input only when it is an output, since the caller must then
            // pass the size of the buffer it supplies; an input string gets none.
            bool returnValue = false;
            if (NativeMethodParameterType.IsNativeString(ParameterDatatype) && ParameterDirection == Direction.Output)
            {
                returnValue = true;
            }
            else if (NativeMethodParameterType.IsArrayDataPointer(ParameterDatatype))
            {
                // The array type is unwrapped from the data pointer type before its element type
                // is checked.
                ValriTor arrayType = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(ParameterDatatype);
                // Only one-dimensional arrays of numeric or Boolean elements qualify; arrays of
                // strings, clusters or two or more dimensions get no length parameter by default.
                returnValue = arrayType.IsArrayOfType(type => type.IsNumeric() || type.IsBoolean(), 1);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns whether an output length parameter should be created for this CLibraryFunctionParameter by default.
        /// </summary>
        public virtual bool ShouldCreateOutputLengthParameterByDefault()
        {
            // Output length parameters are never created by default in this class; subclasses may
            // override this.
            return false;
        }

        #region IDataTypeReferenceOwner Implementation

        /// <inheritdoc />
        void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored because ParameterDatatype is the only data type this element
            // owns.
            ParameterDatatype = dataType;
        }

        /// <summary>
        /// Retrieves the parameter data type element.
        /// </summary>
        ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
        {
            return ParameterDatatype;
        }

        #endregion
    }
}
