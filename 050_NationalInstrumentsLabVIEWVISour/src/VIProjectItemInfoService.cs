using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.DefaultServices;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// This service returns ProjectItemInfo for a VI in a project.
	/// </summary>
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectItemInfo")]
	public class VIProjectItemInfoService : ProjectItemInfoDefaultService
	{
	}
}
