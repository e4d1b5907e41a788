using System;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A diagram parameter for imported functions
    /// </summary>
    public class ExportedFunctionDiagramParameter : Content, IDiagramParameter, IDataTypeReferenceOwner
    {
        /// <summary>
        /// Gets a Parameter that can be used to interact with the parameter as a string
        /// </summary>
        public const string ElementPropertyName = "Element";
        /// <summary>
        /// Gets the name of the inport property as a string.
        /// </summary>
        public const string NamePropertyName = "Name";
        /// <summary>
        /// Get the name of the type property as a string.
        /// </summary>
        public const string DataTypePropertyName = "DataType";
        /// <summary>
        /// Get the name of the CallUsage property as a string.
        /// </summary>
        public const string CallUsagePropertyName = "CallUsage";
        /// <summary>
        /// Gets the name of the call direction property as a string.
        /// </summary>
        public const string CallDirectionPropertyName = "CallDirection";
        /// <summary>
        /// Gets the name of the preferred direction property as a string.
        /// </summary>
        public const string PreferredDirectionPropertyName = "PreferredDirection";
        /// <summary>
        /// Name starts empty, but once set it can never be set back to empty or whitespace.
        /// </summary>
        private string _name = String.Empty;
        private ValriTor _dataType = ValriTor.Unset;
        private ParameterCallUsage _callUsage = ParameterCallUsage.Normal;
        private ParameterCallDirection _callDirection;
        private const string ElementName = "ImportedFunctionDiagramParameter";

        /// <summary>
        /// Gets XML name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, GllInterfaceDefinition.ParsableNamespaceName);

        /// <summary>
        /// The name of the diagram parameter
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null, empty or whitespace names are ignored, so a parameter keeps its previous
                // name. An equal value is also skipped so no empty transaction item is enlisted.
                if (Name == value || String.IsNullOrWhiteSpace(value)) { return; }

                string oldValue = _name;
                _name = value;
                // The old and new values are enlisted so undo and redo can replay them through the
                // setter lambda.
                TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, oldValue, _name, (n, _) => _name = n, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// The element of the diagram parameter
        /// </summary>
        public Element Element => this;

        /// <summary>
        /// The data type of the diagram parameter
        /// </summary>
        public ValriTor DataType
        {
            get => _dataType;

            set
            {
                // Skipping equal values keeps no-op assignments out of the undo history.
                if (_dataType == value) { return; }

                // The item is enlisted before the field changes, so the current value is recorded
                // as the old value.
                TransactionRecruiter.EnlistPropertyItem(this, DataTypePropertyName, _dataType, value, (v, _) => _dataType = v, TransactionHints.Semantic);
                _dataType = value;
            }
        }

        /// <summary>
        /// The call usage of the diagram parameter
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get => _callUsage;

            set
            {
                if (_callUsage == value) { return; }

                TransactionRecruiter.EnlistPropertyItem(this, CallUsagePropertyName, _callUsage, value, (c, _) => _callUsage = c, TransactionHints.Semantic);
                _callUsage = value;
            }
        }

        /// <summary>
        /// The call direction of the diagram parameter
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get => _callDirection;

            set
            {
                if (_callDirection == value) { return; }

                TransactionRecruiter.EnlistPropertyItem(this, CallDirectionPropertyName, _callDirection, value, (v, _) => _callDirection = v, TransactionHints.Semantic);
                _callDirection = value;
            }
        }

        /// <summary>
        /// The preferred direction of the diagram parameter
        /// </summary>
        public ParameterCallDirection PreferredDirection => CallDirection;

        /// <summary>
        /// A default value used on API surface.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Construct a default diagram parameter
        /// </summary>
        public ExportedFunctionDiagramParameter()
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="ExportedFunctionDiagramParameter" /> from the XML node.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// <see cref="IElementCreateInfo" /> containing the information needed to construct
        /// the element.</param>
        /// <returns>Instance of this class</returns>
        [XmlParserFactoryMethod(ElementName, GllInterfaceDefinition.ParsableNamespaceName)]
        public static ExportedFunctionDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            ExportedFunctionDiagramParameter parameter = new ExportedFunctionDiagramParameter();
            // Init fills the element from the parsed XML, so properties are set only after
            // construction.
            parameter.Init(elementCreateInfo);

            return parameter;
        }

        /// <summary>The call direction property symbol. Static.</summary>
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty<ExportedFunctionDiagramParameter>(CallDirectionPropertyName,
            obj => obj.CallDirection,
            (obj, value) => obj.CallDirection = (ParameterCallDirection)value,
            PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(),
            ParameterCallDirection.Input);

        /// <summary>The type property symbol. Static.</summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<ExportedFunctionDiagramParameter>(DataTypePropertyName,
            obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        /// <inheritdoc />
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored because DataType is the only owned type, so every symbol maps
            // to it.
            DataType = dataType;
        }

        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
    }
}
