/*
 * Supplies an interactive auto-layout envoy service for system diagram and system management
 * definitions that differs from the base service only in switching node alignment off. The factory
 * just constructs the service, and for each transaction the service takes the base options and
 * clears the alignment flag before returning them.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	[ExportEnvoyServiceFactory(typeof(InteractiveAutoLayoutSystemDiagramServiceFactory.InteractiveAutoLayoutSystemDiagramService))]
	[BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
	[BindsToModelDefinitionType("SystemManagementDefinition")]
	[ImmediateBind]
	internal class InteractiveAutoLayoutSystemDiagramServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new InteractiveAutoLayoutSystemDiagramService();
		}

		private class InteractiveAutoLayoutSystemDiagramService : InteractiveAutoLayoutEnvoyService
		{
			protected override InteractiveAutoLayoutOptions GetAutoLayoutOptions(ITransactionInfo transactionInfo)
			{
				InteractiveAutoLayoutOptions autoLayoutOptions = base.GetAutoLayoutOptions(transactionInfo);
				autoLayoutOptions.ShouldAlignNodes = false;
				return autoLayoutOptions;
			}
		}
	}
}
