using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Container element for node mutation mappings.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class NodeMutation : MappingMutation
    {
        private const string ElementName = "NodeMutation";

        /// <summary>
        /// Returns the XML Element name for the <see cref="NodeMutation"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="NodeMutation"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static NodeMutation Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NodeMutation();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Adds a mapping to the 'TerminalMappings' div.
        /// </summary>
        /// <param name="terminalMapping">new mapping to be added</param>
        public void AddTerminalMapping(TerminalMapping terminalMapping)
        {
            // Null mappings are ignored so callers can pass optional results directly.
            if (terminalMapping != null)
            {
                this.AddComponent(terminalMapping);
            }
        }

        /// <summary>
        /// Returns the 'TerminalMappings' div
        /// </summary>
        public IEnumerable<TerminalMapping> TerminalMappings
        {
            // Re-filters the components on every call. Entries keep component order, which decides
            // the FirstOrDefault matches in the extensions.
            get { return this.Components.OfType<TerminalMapping>(); }
        }
    }
}
