/*
 * Exports a display strategy provider for CompactDAQ hardware that is not a chassis and reports
 * legacy counters, and shows that hardware under the localized on-board counters name. IsSupported
 * selects the hardware and CreateDisplayStrategy wraps it. The created strategy inherits
 * everything else from ModuleDisplayStrategy and overrides only its two display names.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Exports the <see cref="CdaqChassisCounterDisplayStrategy" />.
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class CdaqChassisCounterDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <inheritdoc />
        public string UniqueId => "CdaqChassisCounterDisplayStrategyProvider";

        /// <inheritdoc />
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Chassis entries and other device families are rejected first. Only non-chassis cDAQ
            // items reach the legacy-counter check, which is the shape
            // CdaqChassisCounterHardwareInformation gives counters by marking them as a module.
            if (hardwareInformation.IsChassis || hardwareInformation.DeviceFamily != DeviceFamily.Cdaq)
            {
                return false;
            }
            return hardwareInformation.HasLegacyCounters;
        }

        /// <inheritdoc />
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // Expects a DAQmxModuleModel; any other HardwareModel makes this cast throw.
            return new CdaqChassisCounterDisplayStrategy((DAQmxModuleModel)hardware);
        }
    }

    internal class CdaqChassisCounterDisplayStrategy : ModuleDisplayStrategy
    {
        internal CdaqChassisCounterDisplayStrategy(HardwareModel hardwareModel)
            : base(hardwareModel)
        {
        }

        public override string DisplayName => LocalizedStrings.OnBoardCounters;

        public override string ShortDisplayName => LocalizedStrings.OnBoardCounters;
    }
}
