/*
 * Supplies the wiring behavior for the SystemDiagramDefinition model type. It is exported both as
 * an envoy service factory and as wiring metadata, and its metadata states that it provides
 * IWiringBehavior. Its one method hands out a CableEditBehavior.
 */
namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System.ComponentModel.Composition;
	using NationalInstruments.Composition;
	using NationalInstruments.Composition.BuildSupport;
	using NationalInstruments.Restricted;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;

	/// <summary>
	/// Export for providing an instance of CableEditBehavior.
	/// </summary>
	[Export(typeof(IEnvoyServiceFactory))]
	[Export(typeof(IWiringMetadata))]
	[ExportMetadata("ProvidedInterface", "NationalInstruments.SourceModel.IWiringBehavior", IsMultiple = true)]
	[ExportMetadata("BindsToModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", IsMultiple = true)]
	[ExportMetadata("ComponentOrder", 1)]
	[ExportMetadata("ExportType", "CableWiringBehavior")]
	public class SystemDiagramArrowWireMetadata : IWiringMetadata
	{
	   /// <summary>
	   /// return the new CableEditBehavior instance
	   /// </summary>
       public object CreateServiceInstance()
        {
            // Creates a new behavior object on every call, so callers never share state through
            // it.
            return new CableEditBehavior();
        }
    }
}
