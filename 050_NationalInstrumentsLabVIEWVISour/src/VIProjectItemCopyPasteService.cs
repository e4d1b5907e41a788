using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.DefaultServices;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// This service provides support for Copy/Paste and Cut operations on VIs.
	/// </summary>
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport")]
	public class VIProjectItemCopyPasteService : ProjectItemCopyPasteDefaultService
	{
	}
}
