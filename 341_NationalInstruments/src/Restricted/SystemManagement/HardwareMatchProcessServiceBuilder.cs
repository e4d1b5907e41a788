using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// System model process service builder for the hardware match service.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class HardwareMatchProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers the hardware match comparer for hardware content.
        /// </summary>
        /// <param name="helper">Helper object with methods to register services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Only one comparer instance is registered, and it serves every HardwareKind content.
            helper.RegisterService<IHardwareMatchComparer, HardwareKind>(new HardwareMatchComparer());
        }
    }
}
