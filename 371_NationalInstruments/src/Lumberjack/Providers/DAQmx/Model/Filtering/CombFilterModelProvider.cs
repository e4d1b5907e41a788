/*
 * Exported through MEF as an IFilterModelProvider, this provider ties the Comb filter value to
 * CombFilterModel. Unlike the Brickwall and Butterworth providers, it reports support only while
 * the comb-filter feature toggle is on. The inherited C Series checks also apply: a non-empty set
 * of filter responses and an input model that is not an edge counter input.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// Specifies the hardware/driver level behaviors for a DAQmx-defined Comb filtering.
    /// </summary>
    [Export(typeof(IFilterModelProvider))]
    internal sealed class CombFilterModelProvider : CSeriesDigitalLowpassFilterModelProvider
    {
        /// <inheritdoc />
        protected override IEnumerable<Filter> SupportedFilterTypes
        {
            // Comb is the only filter this provider lists.
            get { return new List<Filter> { Filter.Comb }; }
        }

        /// <inheritdoc />
        public override bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // The toggle is tested first, so with it off the && short-circuits and the datasheet
            // and input model are never examined.
            return Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.AreCombFiltersEnabled && base.IsSupported(filter, datasheet, inputModel);
        }

        /// <inheritdoc />
        public override FilterModel CreateModel(IElementCreateInfo info)
        {
            // Builds and initializes the model through its XML factory method.
            return CombFilterModel.Create(info);
        }
    }
}
