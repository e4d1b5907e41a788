using System.ComponentModel;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Exposes Attributes used to configure a ResourceDictionary provider
	/// </summary>
	public interface IProvidePresentationResourcesInfo
	{
		/// <summary>
		/// Returns the ModelDefinitionType to resources for
		/// </summary>
		[DefaultValue("")]
		string ModelDefinitionType { get; }

		/// <summary>
		/// Returns the RootDiagram type to resources for
		/// </summary>
		[DefaultValue("")]
		string RootDiagramType { get; }

		/// <summary>
		/// Returns the presentation types supported by the resources
		/// </summary>
		[DefaultValue("")]
		string PresentationTypes { get; }
	}
}
