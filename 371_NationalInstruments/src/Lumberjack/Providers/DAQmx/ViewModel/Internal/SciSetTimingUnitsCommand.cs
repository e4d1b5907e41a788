/*
 * Three sealed commands each pass the same units symbol and units data-model creator to
 * SetTimingUnitCommand. They differ only in the sample rate level they target (fast, counter or
 * digital) and in the unique id they register under.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetFastTimingUnitsCommand : SetTimingUnitCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetFastTimingUnitsEnumCommand";

        public SetFastTimingUnitsCommand(ITimingOwner timingOwner)
        : base(BaseSampleTimingModel.UnitsSymbol, SampleTimingUnitsDataModel.GetCreator(), SampleRateLevel.Fast, timingOwner)
        {
            // The base constructor runs first, so this assignment replaces any UniqueId the base
            // may set.
            UniqueId = CommandId;
        }
    }

    internal sealed class SetCounterTimingUnitsCommand : SetTimingUnitCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetCounterTimingUnitsEnumCommand";

        /// <summary>
        /// Counter-level counterpart of the fast command, with its own id.
        /// </summary>
        public SetCounterTimingUnitsCommand(ITimingOwner timingOwner)
        : base(BaseSampleTimingModel.UnitsSymbol, SampleTimingUnitsDataModel.GetCreator(), SampleRateLevel.Counter, timingOwner)
        {
            UniqueId = CommandId;
        }
    }

    internal sealed class SetDigitalTimingUnitsCommand : SetTimingUnitCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetDigitalTimingUnitsEnumCommand";

        /// <summary>
        /// Digital-level counterpart, otherwise identical to the other two.
        /// </summary>
        public SetDigitalTimingUnitsCommand(ITimingOwner timingOwner)
        : base(BaseSampleTimingModel.UnitsSymbol, SampleTimingUnitsDataModel.GetCreator(), SampleRateLevel.Digital, timingOwner)
        {
            UniqueId = CommandId;
        }
    }
}
