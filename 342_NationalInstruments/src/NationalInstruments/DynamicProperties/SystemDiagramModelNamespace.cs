namespace NationalInstruments.DynamicProperties
{
	using System.ComponentModel.Composition;
	using NationalInstruments.SourceModel;
	
	/// <summary>
	/// This namespace version export.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(INamespaceSchema))]
	[ExportMetadata("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram")]
	[ExportMetadata("SchemaVersion", "8.0.0f0")]
	public class SystemDiagramModelNamespace : NamespaceSchema
	{
	}
}
