using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents an unknown hardware Item.
    /// </summary>
    internal sealed class UnknownSystemHardware : SystemHardware
    {
        /// <summary>
        /// The element name and namespace here must match the parser attribute on Create so that
        /// saved items load back into this type.
        /// </summary>
        private const string ElementName = "UnknownSystemHardware";

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownSystemHardware"/> class.
        /// </summary>
        public UnknownSystemHardware()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownSystemHardware"/> class.
        /// </summary>
        /// <param name="systemModelContent">The original hardware content.</param>
        public UnknownSystemHardware(ISystemModelContent systemModelContent)
            : base(systemModelContent)
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram"); }
        }

        /// <summary>
        /// The xml parser for <see cref="UnknownSystemHardware"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The element to initialize this object from.</param>
        /// <returns>A new <see cref="UnknownSystemHardware"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static UnknownSystemHardware Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor is used by the parser; Initialize then fills the state
            // from the XML.
            var result = new UnknownSystemHardware();
            result.Initialize(elementCreateInfo);
            return result;
        }
    }
}
