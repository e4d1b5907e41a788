/*
 * Supplies a warning status for PXI chassis in hardware distribution, returning the same result
 * for any content it is given.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Custom hardware distribution warning for PXI chassis.
    /// </summary>
    public class PxiChassisHardwareDistributionWarningProvider : IHardwareDistributionWarningProvider
    {
        public HardwareDistributionMemberCustomStatus GetCustomWarning(ISystemModelContent content)
        {
            // The content argument is never read, so each call builds a new but identical warning
            // status.
            return new HardwareDistributionMemberCustomStatus(HardwareDistributionMemberStatus.Warning,
                "NI.Pxi.Platform:PxiChassisDistributionWarning");
        }
    }
}
