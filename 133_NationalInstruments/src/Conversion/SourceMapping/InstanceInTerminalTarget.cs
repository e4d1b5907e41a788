using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Mapping target for terminals that are just used to identify instances of an object.
    /// </summary>
    public class InstanceInTerminalTarget : MappingTarget
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute. The element carries no
        /// properties, so its type alone is the mapping.
        /// </summary>
        private const string ElementName = "InstanceInTerminalTarget";

        /// <summary>
        /// The name of the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        /// <summary>
        /// Xml parsing for creating from file.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed for element creation.</param>
        /// <returns>A new mapping target.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static InstanceInTerminalTarget Create(IElementCreateInfo elementCreateInfo)
        {
            // Only base setup is needed, since the type adds no state.
            var target = new InstanceInTerminalTarget();
            target.Initialize(elementCreateInfo);
            return target;
        }
    }
}
