/*
 * Gives four diagram element classes each a private static parser factory that MEF exports under
 * the XML parser factory contract. Each factory is keyed by an XmlLocalName equal to its class
 * name and by the plain SystemDiagram XML namespace. It only passes the create info to the class
 * constructor, so all construction logic lives in those constructors.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    using System.ComponentModel.Composition;
    using NationalInstruments.SourceModel;
    
    /// <summary>
    /// Parser export for the system hardware diagram.
    /// </summary>
    public partial class SystemHardwareDiagram
    {
        /// <summary>
        /// IsMultiple makes each metadata value an array on the importer side, so a single export
        /// could list several local names or namespaces.
        /// </summary>
        [Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
        [ExportMetadata("XmlLocalName", "SystemHardwareDiagram", IsMultiple = true)]
        [ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/SystemDiagram", IsMultiple = true)]
        private static SystemHardwareDiagram CreateSystemHardwareDiagram(IElementCreateInfo createInfo)
        {
            // Returns a new instance on every call; nothing is cached or shared between parsed
            // elements.
            return new SystemHardwareDiagram(createInfo);
        }
    }
    
    /// <summary>
    /// Parser export for the system diagram facade element.
    /// </summary>
    public partial class SystemDiagramFacadeElement
    {
        /// <summary>
        /// Same pattern as the hardware diagram factory, keyed to the SystemDiagramFacadeElement
        /// local name.
        /// </summary>
        [Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
        [ExportMetadata("XmlLocalName", "SystemDiagramFacadeElement", IsMultiple = true)]
        [ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/SystemDiagram", IsMultiple = true)]
        private static SystemDiagramFacadeElement CreateSystemDiagramFacadeElement(IElementCreateInfo createInfo)
        {
            return new SystemDiagramFacadeElement(createInfo);
        }
    }
    
    /// <summary>
    /// Parser export for the system diagram nested diagram.
    /// </summary>
    public partial class SystemDiagramNestedDiagram
    {
        /// <summary>
        /// The nested and root diagrams are separate classes, each with its own factory and its own
        /// local name in the same namespace.
        /// </summary>
        [Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
        [ExportMetadata("XmlLocalName", "SystemDiagramNestedDiagram", IsMultiple = true)]
        [ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/SystemDiagram", IsMultiple = true)]
        private static SystemDiagramNestedDiagram CreateSystemDiagramNestedDiagram(IElementCreateInfo createInfo)
        {
            return new SystemDiagramNestedDiagram(createInfo);
        }
    }
    
    /// <summary>
    /// Parser export for the system diagram root diagram.
    /// </summary>
    public partial class SystemDiagramRootDiagram
    {
        [Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
        [ExportMetadata("XmlLocalName", "SystemDiagramRootDiagram", IsMultiple = true)]
        [ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/SystemDiagram", IsMultiple = true)]
        private static SystemDiagramRootDiagram CreateSystemDiagramRootDiagram(IElementCreateInfo createInfo)
        {
            return new SystemDiagramRootDiagram(createInfo);
        }
    }
}
