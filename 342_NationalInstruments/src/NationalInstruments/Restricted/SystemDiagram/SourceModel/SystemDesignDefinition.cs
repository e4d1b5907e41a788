/*
 * Exports SystemDesignDefinition as a non-shared MEF part, so each import receives a new instance.
 * One private static factory serves both as the definition factory for the SystemDiagramDefinition
 * model type and as the XML parser for SystemDiagram elements.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    using System.ComponentModel.Composition;
    using NationalInstruments.SourceModel;
    
    /// <summary>
    /// Parser exports for NationalInstruments.SystemDesigner.SystemDiagram.Moc
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SystemDesignDefinition
    {
        /// <summary>
        /// Because of IsMultiple, the three StaticBindingKeywords entries are collected into one
        /// array; two of them opt this definition out of the project's default copy-paste and
        /// drag-drop services.
        /// </summary>
        [Export("ExportDefinitionFactory")]
        [Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
        [ExportMetadata("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
        [ExportMetadata("StaticBindingKeywords", "NationalInstruments.SystemDesigner.SystemDiagram.Moc", IsMultiple = true)]
        [ExportMetadata("StaticBindingKeywords", "ProjectDefaultCopyPasteServiceOptOut", IsMultiple = true)]
        [ExportMetadata("StaticBindingKeywords", "ProjectDefaultDragDropServiceOptOut", IsMultiple = true)]
        [ExportMetadata("XmlLocalName", "SystemDiagram", IsMultiple = true)]
        [ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/SystemDiagram", IsMultiple = true)]
        private static SystemDesignDefinition CreateSystemDesignDefinition(IElementCreateInfo createInfo)
        {
            return new SystemDesignDefinition(createInfo);
        }
    }
}
