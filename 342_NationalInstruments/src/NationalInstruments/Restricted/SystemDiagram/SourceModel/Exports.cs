/*
 * Registers two more parser factories, one for the DecorationElements container and one for
 * SystemHardwareArrow. Both use the Common/Decoration/SystemDiagram XML namespace rather than the
 * plain SystemDiagram one. The file also declares the namespace schema export for
 * Common/SystemDiagram at version 4.5.0f0.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System.ComponentModel.Composition;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments;
	
	/// <summary>
	/// Class containing parser parent methods.
	/// </summary>
	public static class SystemDiagramExports
	{
		/// <summary>
		/// DecorationElements has no class of its own, so this factory builds a plain Element from
		/// the create info.
		/// </summary>
		[Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
		[ExportMetadata("XmlLocalName", "DecorationElements", IsMultiple = true)]
		[ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram", IsMultiple = true)]
		private static Element CreateElementParserAnnotationSystemParsers(IElementCreateInfo createInfo)
		{
			return new Element(createInfo);
		}
	}

	/// <summary>
	/// Parser export for the system hardware arrow.
	/// </summary>
	public partial class SystemHardwareArrow
	{
		/// <summary>
		/// The arrow factory uses the decoration namespace, the same one used by DocumentationNode
		/// and DecorationElements.
		/// </summary>
		[Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
		[ExportMetadata("XmlLocalName", "SystemHardwareArrow", IsMultiple = true)]
		[ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram", IsMultiple = true)]
		private static SystemHardwareArrow CreateSystemHardwareArrow(IElementCreateInfo createInfo)
		{
			return new SystemHardwareArrow(createInfo);
		}
	}

	/// <summary>
	/// This namespace version export.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(INamespaceSchema))]
	[ExportMetadata("NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemDiagram")]
	[ExportMetadata("SchemaVersion", "4.5.0f0")]
	public class SystemDiagramCommonNamespace : NamespaceSchema
	{
	}
}
