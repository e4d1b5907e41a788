namespace NationalInstruments.DynamicProperties
{
	using System.ComponentModel.Composition;
	using NationalInstruments.SourceModel;
	
	/// <summary>
	/// This namespace version export.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(INamespaceSchema))]
	[ExportMetadata("NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram")]
	[ExportMetadata("SchemaVersion", "4.5.0f0")]
	public class SystemDiagramNamespace : NamespaceSchema
	{
	}
}
