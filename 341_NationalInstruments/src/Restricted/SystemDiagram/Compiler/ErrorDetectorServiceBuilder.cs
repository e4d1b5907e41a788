/*
 * Registers error-detection checkers for system model content, one checker instance for each
 * pairing of the ErrorDetector service with a content kind. Connectors get four checkers, hardware
 * three, software two and subtargets one. Each Build call hands the helper new checker instances.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class ErrorDetectorServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ErrorDetector, ConnectorKind>(new ConnectedPortKindChecker());
            helper.RegisterService<ErrorDetector, ConnectorKind>(new RequiredConnectorChecker());
            helper.RegisterService<ErrorDetector, ConnectorKind>(new SoftwareInterfaceConnectionChecker());
            helper.RegisterService<ErrorDetector, ConnectorKind>(new UpstreamDownstreamCableChecker());
            helper.RegisterService<ErrorDetector, HardwareKind>(new CommunicationsConnectorSourceModelChecker());
            helper.RegisterService<ErrorDetector, HardwareKind>(new OperationalStateSourceModelChecker());
            helper.RegisterService<ErrorDetector, HardwareKind>(new NonGenuineNIHardwareChecker());
            // ItemNeedsTargetSourceModelChecker is registered again for subtargets below. Each
            // registration creates its own instance, so software and subtarget content do not
            // share the object.
            helper.RegisterService<ErrorDetector, SoftwareKind>(new ItemNeedsTargetSourceModelChecker());
            helper.RegisterService<ErrorDetector, SoftwareKind>(new ReferenceToInvalidSourceFileSourceModelChecker());
            helper.RegisterService<ErrorDetector, SubtargetKind>(new ItemNeedsTargetSourceModelChecker());
        }
    }
}
