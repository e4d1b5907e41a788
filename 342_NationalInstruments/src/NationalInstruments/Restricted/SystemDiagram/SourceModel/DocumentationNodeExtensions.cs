/*
 * Registers DocumentationNode with MEF in two ways: the class-level export names the type by its
 * assembly-qualified name for the search symbol service binding keyword, and a private static
 * factory lets the XML persistence layer build a node from an IElementCreateInfo.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System;
	using System.ComponentModel.Composition;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;

	/// <summary>
	/// Exports exposing the properties of the documentation node and its parser.
	/// </summary>
	[Export("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute")]
	[ExportMetadata("BindingKeyword", "NationalInstruments.Search.SearchableSymbolService", IsMultiple = true)]
	[ExportMetadata("AssemblyQualifiedTypeName", "NationalInstruments.Restricted.SystemDiagram.SourceModel.DocumentationNode, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", IsMultiple = true)]
	public partial class DocumentationNode
	{
		/// <summary>
		/// Matched by metadata to DocumentationNode elements in the Common/Decoration/SystemDiagram
		/// XML namespace; MEF can export this method even though it is private.
		/// </summary>
		[Export("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod")]
		[ExportMetadata("XmlLocalName", "DocumentationNode", IsMultiple = true)]
		[ExportMetadata("XmlNamespace", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram", IsMultiple = true)]
		private static DocumentationNode CreateSystemDocumentationNodeParser(IElementCreateInfo createInfo)
		{
			return new DocumentationNode(createInfo);
		}
	}
}
