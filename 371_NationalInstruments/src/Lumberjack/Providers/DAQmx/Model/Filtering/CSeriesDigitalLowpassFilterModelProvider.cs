using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// Specifies what type of properties a C Series Device must support in order to expose
    /// CSeriesCustom filtering.
    /// </summary>
    internal abstract class CSeriesDigitalLowpassFilterModelProvider : FilterModelProvider
    {
        /// <inheritdoc />
        public override bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // The device must list at least one filter response, and edge counter inputs are
            // always excluded.
            return base.IsSupported(filter, datasheet, inputModel) &&
                   !datasheet.SupportedFilterResponses.IsEmpty() &&
                   !(inputModel is EdgeCounterInputModel);
        }
    }
}
