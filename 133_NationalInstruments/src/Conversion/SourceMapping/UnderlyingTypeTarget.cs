using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents a target that maps a reference type to the underlying (cluster) type.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class UnderlyingTypeTarget : MappingTarget
    {
        private const string ElementName = "UnderlyingTypeTarget";

        /// <summary>
        /// Returns the XML Element name for the <see cref="UnderlyingTypeTarget"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="UnderlyingTypeTarget"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static UnderlyingTypeTarget Create(IElementCreateInfo elementCreateInfo)
        {
            // Carries no properties of its own. The element's type alone selects the
            // underlying-type mapping.
            var element = new UnderlyingTypeTarget();
            element.Initialize(elementCreateInfo);
            return element;
        }
    }
}
