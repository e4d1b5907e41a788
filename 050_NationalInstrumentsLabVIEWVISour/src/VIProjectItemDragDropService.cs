using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.DefaultServices;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// This service provides support for various drag and drop operations on an VI.
	/// </summary>
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectDragDropSupport")]
	public class VIProjectItemDragDropService : ProjectItemDragDropDefaultService
	{
	}
}
