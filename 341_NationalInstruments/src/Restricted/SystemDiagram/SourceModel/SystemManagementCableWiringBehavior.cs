/*
 * Supplies the wiring behavior for system management definitions. An exported envoy service
 * factory builds a cable wiring behavior that turns off segment branching and wiring between
 * diagrams.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	[ExportEnvoyServiceFactory(typeof(IWiringBehavior))]
	[BindsToModelDefinitionType(SystemManagementDefinition.ModelDefinitionTypeString)]
	internal class SystemManagementCableWiringBehaviorFactory : EnvoyServiceFactory
	{
		/// <inheritdoc/>
		protected override EnvoyService CreateService()
		{
			// The behavior is built by the composition host rather than with new.
			return Host.CreateInstance<SystemManagementCableWiringBehavior>();
		}
	}

	internal class SystemManagementCableWiringBehavior : CableWiringBehavior
	{
		/// <inheritdoc />
		public override bool SupportsSegmentBranching => false;

		/// <inheritdoc />
		public override bool AllowsInterDiagramWiring => false;
	}
}
