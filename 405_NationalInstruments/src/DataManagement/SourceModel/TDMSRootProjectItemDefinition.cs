using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The definition of a recorded-data file in the data pane (written new from its callers: the TDMS root project item
    /// info of NationalInstruments.DataManagement and the XML name and factory of 206's composition cache). It is kept in
    /// the project (an embedded definition) and holds where the file is stored; its group items are the envoys below it.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public class TDMSRootProjectItemDefinition : Definition
    {
        /// <summary>The model definition type and XML name of the element.</summary>
        public const string ModelDefinitionTypeString = "TDMSRootDefinition";

        /// <summary>The XML namespace of the data pane's elements.</summary>
        public const string DataNamespace = "http://www.ni.com/Data";

        /// <summary>Describes the storage path property.</summary>
        public static readonly PropertySymbol StoragePathPropertySymbol = ExposeStaticProperty<TDMSRootProjectItemDefinition>(
            nameof(StoragePath),
            obj => obj.StoragePath,
            (obj, value) => obj.StoragePath = (string)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>Describes the usage count property.</summary>
        public static readonly PropertySymbol UsageCountPropertySymbol = ExposeStaticProperty<TDMSRootProjectItemDefinition>(
            nameof(UsageCount),
            obj => obj.UsageCount,
            (obj, value) => obj.UsageCount = (int)value,
            PropertySerializers.IntegerSerializer,
            0);

        private string _storagePath;
        private int _usageCount;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeString, DataNamespace);

        /// <summary>
        /// Gets or sets the path of the file's storage (its file name, relative to the data folder, or a full path).
        /// </summary>
        public string StoragePath
        {
            get { return _storagePath; }
            set
            {
                if (value != _storagePath)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(StoragePath), _storagePath, value, (v, _) => _storagePath = v);
                    _storagePath = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the usage count of the file.
        /// </summary>
        public int UsageCount
        {
            get { return _usageCount; }
            set
            {
                if (value != _usageCount)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(UsageCount), _usageCount, value, (v, _) => _usageCount = v);
                    _usageCount = value;
                }
            }
        }

        /// <summary>
        /// Creates the definition.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new definition.</returns>
        [XmlParserFactoryMethod(ModelDefinitionTypeString, DataNamespace)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static Element CreateTDMSRootProjectItemDefinition(IElementCreateInfo elementCreateInfo)
        {
            return new TDMSRootProjectItemDefinition();
        }
    }
}
