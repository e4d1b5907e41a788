/*
 * Defines a SystemHardware type that is saved and loaded as its own XML element. The
 * parser-registered Create builds an empty instance and initializes it from the create info. The
 * other constructor wraps existing system model content.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class UnknownSystemHardware : SystemHardware
    {
        /// <summary>
        /// Shared by XmlElementName and the parser attribute; both must agree so saved elements
        /// load back through Create.
        /// </summary>
        private const string ElementName = "UnknownSystemHardware";

        public UnknownSystemHardware()
        {
        }

        public UnknownSystemHardware(ISystemModelContent systemModelContent) : base(systemModelContent)
        {
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static UnknownSystemHardware Create(IElementCreateInfo elementCreateInfo)
        {
            var systemHardware = new UnknownSystemHardware();
            systemHardware.Init(elementCreateInfo);
            return systemHardware;
        }
    }
}
