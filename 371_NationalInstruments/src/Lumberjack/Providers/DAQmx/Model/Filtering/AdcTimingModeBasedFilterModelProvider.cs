using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// Specifies what type of properties must a Device must support in order to expose a filtering model
    /// of higher type than none.
    /// </summary>
    internal abstract class AdcTimingModeBasedFilterModelProvider : FilterModelProvider
    {
        /// <inheritdoc />
        public override bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // At least one analog input device needs to support a set of ADC settings above and beyond what is configured by a device's firmware.
            var isSupported = false;
            // Only analog input datasheets list ADC timing modes. Any other datasheet makes the
            // provider unsupported.
            if (datasheet is IAnalogInputDatasheet ai)
            {
                isSupported = ai.SupportedADCTimingModes.Any();
            }

            // Both the base checks and the timing-mode check must pass.
            return base.IsSupported(filter, datasheet, inputModel) && isSupported;
        }
    }
}
