/*
 * Registers, through its export and binding attributes, a factory for the component definitions
 * whose owning target carries the RemoteExecutionTarget keyword; each CreateService call returns a
 * new RealTimeComponentOperationCommandService.
 */
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.Design
{
	[ExportEnvoyServiceFactory(typeof(ComponentOperationCommandService))]
	[BindsToModelDefinitionType("ComponentDefinition")]
	[BindsIfOwningTargetHasKeyword("RemoteExecutionTarget", "")]
	internal sealed class RealTimeComponentOperationCommandServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new RealTimeComponentOperationCommandService();
		}
	}
}
