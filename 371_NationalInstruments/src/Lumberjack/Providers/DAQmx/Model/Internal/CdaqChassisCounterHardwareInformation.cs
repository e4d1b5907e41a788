using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// <see cref="HardwareInformation"/> instance for CDAQ chassis on-board counters.
    /// </summary>
    public class CdaqChassisCounterHardwareInformation : HardwareInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CdaqChassisCounterHardwareInformation"/> class.
        /// </summary>
        /// <param name="hardware">The element for which the hardware information is desired.</param>
        /// <param name="chassisHardwareInformation">Information about the chassis containing the hardware element of interest.</param>
        public CdaqChassisCounterHardwareInformation(ISystemModelContent hardware, HardwareInformation chassisHardwareInformation)
            : base(hardware, chassisHardwareInformation)
        {
            // Chassis that are not CDAQ or have no counters keep the chassis identity the base
            // class gave them.
            if (!chassisHardwareInformation.HasLegacyCounters || chassisHardwareInformation.DeviceFamily != DeviceFamily.Cdaq)
            {
                return;
            }

            // make this look like a module on the chassis
            IsChassis = false;
            IsModule = true;
            // The ancestor fields take this element's own serial number and alias, so the counters
            // group under the chassis that contains them.
            AncestorSerialNumber = SerialNumber;
            AncestorUserAlias = UserAlias;
        }
    }
}
