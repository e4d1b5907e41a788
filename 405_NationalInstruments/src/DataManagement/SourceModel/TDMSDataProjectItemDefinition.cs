using System.Text;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The definition of a recorded data item (a channel of a group) in the data pane (written new from its callers: the
    /// TDMS data project item info and the data pane provider of NationalInstruments.DataManagement, and the XML name,
    /// factory and binding keywords of 206's composition cache). It holds the item's name in the file and its data type
    /// (saved as the type's XML).
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public partial class TDMSDataProjectItemDefinition : Definition
    {
        /// <summary>The model definition type and XML name of the element.</summary>
        public const string ModelDefinitionTypeString = "TDMSDataItemDefinition";

        /// <summary>Describes the data name property.</summary>
        public static readonly PropertySymbol DataNamePropertySymbol = ExposeStaticProperty<TDMSDataProjectItemDefinition>(
            nameof(DataName), obj => obj.DataName, (obj, value) => obj.DataName = (string)value, PropertySerializers.StringSerializer, null);

        /// <summary>Describes the data type property (the type's XML).</summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<TDMSDataProjectItemDefinition>(
            nameof(DataType), obj => FormatDataType(obj.DataType), (obj, value) => obj.DataType = ParseDataType((string)value), PropertySerializers.StringSerializer, string.Empty);

        private string _dataName;
        private ValriTor _dataType = ValriTor.Unset;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeString, TDMSRootProjectItemDefinition.DataNamespace);

        /// <summary>Gets or sets the name of the data item (its channel) in the file.</summary>
        public string DataName
        {
            get { return _dataName; }
            set
            {
                if (value != _dataName)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataName), _dataName, value, (v, _) => _dataName = v);
                    _dataName = value;
                }
            }
        }

        /// <summary>Gets or sets the data type of the item's values.</summary>
        public ValriTor DataType
        {
            get { return _dataType; }
            set
            {
                if (!Equals(value, _dataType))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataType), _dataType, value, (v, _) => _dataType = v);
                    _dataType = value;
                }
            }
        }

        private static string FormatDataType(ValriTor dataType)
        {
            if (dataType.IsUnset())
            {
                return string.Empty;
            }
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var generator = new ValriTorXmlGeneratorWalker(writer, dataType.Factory))
            {
                dataType.AcceptVisitor(generator);
            }
            return xml.ToString();
        }

        private static ValriTor ParseDataType(string xml)
        {
            return string.IsNullOrEmpty(xml) ? ValriTor.Unset : new ValriTorXmlParserBase(SolvaNia.Factory).ParseXmlType(xml);
        }

        /// <summary>
        /// Creates the definition.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new definition.</returns>
        [XmlParserFactoryMethod(ModelDefinitionTypeString, TDMSRootProjectItemDefinition.DataNamespace)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords("ProjectDefaultCopyPasteServiceOptOut")]
        [StaticBindingKeywords("ProjectDefaultDragDropServiceOptOut")]
        public static Element CreateTDMSDataProjectItemDefinition(IElementCreateInfo elementCreateInfo)
        {
            return new TDMSDataProjectItemDefinition();
        }
    }
}
