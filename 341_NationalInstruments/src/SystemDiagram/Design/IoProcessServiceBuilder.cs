/*
 * Registers a hardware group service for the IO system hardware group with the process service
 * helper, exposed under the IOKind key.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class IoProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A new group service is created on each Build call, so each helper receives its own
            // instance.
            SystemHardwareGroupService ioGroup = new SystemHardwareGroupService(SystemHardwareConstants.IoSystemHardwareGroup);

            helper.RegisterService<SystemHardwareGroupService, IOKind>(ioGroup);
        }
    }
}
