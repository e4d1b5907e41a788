/*
 * Registers error detectors for the system model namespace, grouped by the process kind they apply
 * to: four for connectors, four for hardware and two for software. The Shared creation policy
 * makes the composition container create one builder instance. The file also defines the detector
 * that reports an error on a process whose discovery data marks its hardware as not genuine.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

#pragma warning disable 1591 // Disable missing doc comments
namespace NationalInstruments.SystemDiagram.Compiler
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName)]
	internal sealed class ErrorDetectorServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// Each call registers one detector instance against a process kind. The connector
			// detectors above therefore run on connector processes, and the same pattern holds for
			// the hardware and software groups below.
			helper.RegisterService<ErrorDetector, ConnectorKind>(new ConnectedPortKindChecker());
			helper.RegisterService<ErrorDetector, ConnectorKind>(new RequiredConnectorChecker());
			helper.RegisterService<ErrorDetector, ConnectorKind>(new SoftwareInterfaceConnectionChecker());
			helper.RegisterService<ErrorDetector, ConnectorKind>(new UpstreamDownstreamCableChecker());

			helper.RegisterService<ErrorDetector, HardwareKind>(new CommunicationsConnectorSourceModelChecker());
			helper.RegisterService<ErrorDetector, HardwareKind>(new OperationalStateSourceModelChecker());
			helper.RegisterService<ErrorDetector, HardwareKind>(new NonGenuineNIHardwareChecker());
			helper.RegisterService<ErrorDetector, HardwareKind>(new SourceModel.FirmwareUpdateErrorDetector());

			helper.RegisterService<ErrorDetector, SoftwareKind>(new Restricted.SystemDiagram.Compiler.ItemNeedsTargetSourceModelChecker());
			helper.RegisterService<ErrorDetector, SoftwareKind>(new ReferenceToInvalidSourceFileSourceModelChecker());
		}
	}

	internal sealed class NonGenuineNIHardwareChecker : ErrorDetector
	{
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// Reports on the process itself, using the hardware-not-genuine symbol from system
			// management discovery.
			if (process.CheckValueIsTrue(SystemManagement.DiscoverySymbols.HardwareNotGenuine))
			{
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.NonGenuineNIHardware);
			}
		}
	}
}
