using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
	/// <summary>
	/// Provides merge fragments to insert a new DspDiagram block into the LabVIEW FPGA target.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
	[ProvidedInterface(typeof(IProvideMergeScriptData))]
    [ProvidedInterface(typeof(NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType(DspDiagramModel.DspDiagramModelDefinition)]
	public class DspDiagramProjectItemInfoServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// Constructs a <see cref="DspDiagramProjectItemInfoService"/>.
		/// </summary>
		/// <returns>The instantiated service.</returns>
		protected override EnvoyService CreateService()
		{
			// Each call builds a new service through the host. The attributes above bind it to
			// DspDiagram model definitions only.
			return Host.CreateInstance<DspDiagramProjectItemInfoService>();
		}
	}
}
