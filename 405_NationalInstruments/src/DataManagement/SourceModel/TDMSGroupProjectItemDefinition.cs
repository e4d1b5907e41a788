using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The definition of a recorded data group in the data pane (written new from its callers: the TDMS group project
    /// item info and the data pane provider of NationalInstruments.DataManagement, and the XML name and factory of 206's
    /// composition cache). It holds the group's name in the file, when it was recorded and what recorded it; its data
    /// items are the envoys below it.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public partial class TDMSGroupProjectItemDefinition : Definition
    {
        /// <summary>The model definition type and XML name of the element.</summary>
        public const string ModelDefinitionTypeString = "TDMSGroupDefinition";

        /// <summary>Describes the group name property.</summary>
        public static readonly PropertySymbol GroupNamePropertySymbol = ExposeStaticProperty<TDMSGroupProjectItemDefinition>(
            nameof(GroupName), obj => obj.GroupName, (obj, value) => obj.GroupName = (string)value, PropertySerializers.StringSerializer, null);

        /// <summary>Describes the source property.</summary>
        public static readonly PropertySymbol SourcePropertySymbol = ExposeStaticProperty<TDMSGroupProjectItemDefinition>(
            nameof(Source), obj => obj.Source, (obj, value) => obj.Source = (string)value, PropertySerializers.StringSerializer, null);

        /// <summary>Describes the source type identifier property.</summary>
        public static readonly PropertySymbol SourceTypeIdentifierPropertySymbol = ExposeStaticProperty<TDMSGroupProjectItemDefinition>(
            nameof(SourceTypeIdentifier), obj => obj.SourceTypeIdentifier, (obj, value) => obj.SourceTypeIdentifier = (string)value, PropertySerializers.StringSerializer, null);

        /// <summary>Describes the time stamp property (whole seconds and fractional second ticks).</summary>
        public static readonly PropertySymbol TimestampPropertySymbol = ExposeStaticProperty<TDMSGroupProjectItemDefinition>(
            nameof(Timestamp), obj => FormatTimestamp(obj.Timestamp), (obj, value) => obj.Timestamp = ParseTimestamp((string)value), PropertySerializers.StringSerializer, FormatTimestamp(default(PrecisionDateTime)));

        private string _groupName;
        private string _source;
        private string _sourceTypeIdentifier;
        private PrecisionDateTime _timestamp;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeString, TDMSRootProjectItemDefinition.DataNamespace);

        /// <summary>Gets or sets the name of the group in the file.</summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (value != _groupName)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(GroupName), _groupName, value, (v, _) => _groupName = v);
                    _groupName = value;
                }
            }
        }

        /// <summary>Gets or sets what recorded the group (the name of its source document).</summary>
        public string Source
        {
            get { return _source; }
            set
            {
                if (value != _source)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Source), _source, value, (v, _) => _source = v);
                    _source = value;
                }
            }
        }

        /// <summary>Gets or sets the type identifier of the source document.</summary>
        public string SourceTypeIdentifier
        {
            get { return _sourceTypeIdentifier; }
            set
            {
                if (value != _sourceTypeIdentifier)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SourceTypeIdentifier), _sourceTypeIdentifier, value, (v, _) => _sourceTypeIdentifier = v);
                    _sourceTypeIdentifier = value;
                }
            }
        }

        /// <summary>Gets or sets when the group was recorded.</summary>
        public PrecisionDateTime Timestamp
        {
            get { return _timestamp; }
            set
            {
                if (value != _timestamp)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Timestamp), _timestamp, value, (v, _) => _timestamp = v);
                    _timestamp = value;
                }
            }
        }

        private static string FormatTimestamp(PrecisionDateTime timestamp)
        {
            return timestamp.WholeSeconds.ToString(CultureInfo.InvariantCulture) + ":" + timestamp.FractionalSecondTicks.ToString(CultureInfo.InvariantCulture);
        }

        private static PrecisionDateTime ParseTimestamp(string text)
        {
            var parts = text.Split(':');
            return new PrecisionDateTime(long.Parse(parts[0], CultureInfo.InvariantCulture), ulong.Parse(parts[1], CultureInfo.InvariantCulture), System.DateTimeKind.Utc);
        }

        /// <summary>
        /// Creates the definition.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new definition.</returns>
        [XmlParserFactoryMethod(ModelDefinitionTypeString, TDMSRootProjectItemDefinition.DataNamespace)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static Element CreateTDMSGroupProjectItemDefinition(IElementCreateInfo elementCreateInfo)
        {
            return new TDMSGroupProjectItemDefinition();
        }
    }
}
