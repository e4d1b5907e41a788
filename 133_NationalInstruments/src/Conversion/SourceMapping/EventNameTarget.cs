using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// A target that specifies the output name of the event for dynamic events.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{EventName}")]
    public class EventNameTarget : MappingTarget
    {
        /// <summary>
        /// Name of the XML element.
        /// </summary>
        private const string ElementName = "EventNameTarget";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must match the factory attribute's namespace for the parser to map this element.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create an event name target from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of EventNameTarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static EventNameTarget Create(IElementCreateInfo elementCreateInfo)
        {
            EventNameTarget target = new EventNameTarget();
            // Initialize applies EventName from the creation info; it stays null when absent.
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets the name of the event.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// EventName symbol.
        /// </summary>
        public static readonly PropertySymbol EventNameSymbol = Element.ExposeStaticProperty<EventNameTarget>(
            "EventName",
            o => o.EventName,
            (o, value) => o.EventName = (string)value,
            PropertySerializers.StringSerializer,
            null);
    }
}
