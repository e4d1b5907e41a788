using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents a mapping file that defines mappings between a source converter element 
    /// (VI/File/Class) and a target converter element.
    /// </summary>
    public class MappingDefinition : Definition
    {
        /// <summary>
        /// Gets the name of this element as it is stored in the mapping file XML.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        /// <summary>
        /// The Element type associated with this definition type.
        /// </summary>
        public const string MappingModelDefinitionType = "NationalInstruments.Conversion.SourceMapping.MappingDefinition";

        /// <summary>
        /// This extension is used to determine which files we parse as MappingDefinition elements.
        /// </summary>
        public const string MappingFileExtension = ".gconversion";

        /// <summary>
        /// A static factory method to create a new element. This <see cref="ExportDefinitionFactoryAttribute"/> tells
        /// the serialization infrastructure as well as the VI Migration tooling how to load this element type from a 
        /// mapping file.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the element.</param>
        /// <returns>The create <see cref="MappingDefinition"/> element.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        [ExportDefinitionFactory(MappingModelDefinitionType)]
        public static MappingDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new MappingDefinition();
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        /// <summary>
        /// Add a new mapping to this definition.
        /// </summary>
        /// <param name="mapping">The mapping to add.</param>
        public void AddMapping(MappingSource mapping)
        {
            // A null mapping is ignored rather than added, so callers need not filter first.
            if (mapping == null) return;

            AddComponent(mapping);
        }

        #region Private Implementation
        /// <summary>
        /// Shared by the XML element name and the factory attribute.
        /// </summary>
        private const string ElementName = "MappingDefinition";
        #endregion
    }
}
