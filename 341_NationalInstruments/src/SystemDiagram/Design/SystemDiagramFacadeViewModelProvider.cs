/*
 * Maps each named facade of a SystemHardware model to a factory lambda that builds that facade's
 * view model from the element. The attributes export the provider for the system diagram edit
 * control.
 */
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// This view model provider defines the supported model types and facades
	/// for the system diagram.
	/// </summary>
	[PartMetadata("RootContainer", "")]
	[ExportProvideViewModels(typeof(SystemDiagramEditControl), "FacadeViewModelProvider")]
	public class SystemDiagramFacadeViewModelProvider : ViewModelProvider
	{
		/// <inheritdoc />
		protected override void AddSupportedModels()
		{
			// Every registration uses the same model type, so the facade name is the only thing
			// that tells them apart.
			AddSupportedModel<SystemHardware>(
				SystemHardwareConstants.RowViewFacadeName,
				e => new SystemHardwareRowViewModel(e));

			AddSupportedModel<SystemHardware>(
				SystemHardwareConstants.RowPortViewFacadeName,
				e => new SystemHardwareRowPortViewModel(e));

			AddSupportedModel<SystemHardware>(
				SystemHardwareConstants.IconViewFacadeName,
				e => new SystemHardwareIconViewModel(e));

			// Hardware flagged as unknown content gets the unknown-parts leaf view model here, not
			// a parts view model.
			AddSupportedModel<SystemHardware>(
				SystemHardwareConstants.PartsViewFacadeName,
				e => e.IsUnknownContent
					? new SystemHardwareUnknownPartsLeafViewModel(e)
					: new SystemHardwarePartsViewModel(e));

			// The leaf facade makes the same unknown-content choice, so both parts facades give
			// unknown hardware the same view model type.
			AddSupportedModel<SystemHardware>(
				SystemHardwareConstants.PartsViewLeafFacadeName,
				e => e.IsUnknownContent
					? new SystemHardwareUnknownPartsLeafViewModel(e)
					: new SystemHardwarePartsLeafViewModel(e));
		}
	}
}
