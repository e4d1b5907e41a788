/*
 * Registers a new HardwareMatchComparer as the IHardwareMatchComparer service for HardwareKind
 * each time system model process services are built.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class HardwareMatchProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IHardwareMatchComparer, HardwareKind>(
                new HardwareMatchComparer());
        }
    }
}
