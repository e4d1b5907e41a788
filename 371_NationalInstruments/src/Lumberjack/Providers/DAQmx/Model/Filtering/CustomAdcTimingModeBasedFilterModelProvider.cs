/*
 * Exported through MEF as an IFilterModelProvider, this provider covers the two named custom
 * timing filters. Support is inherited: base support plus an IAnalogInputDatasheet with at least
 * one ADC timing mode. Each model it creates writes Custom timing and then a custom index for the
 * chosen filter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>   Specifies the hardware/driver level behaviors for CSeriesNamedCustom-defined
    /// filtering. </summary>
    [Export(typeof(IFilterModelProvider))]
    internal sealed class CustomAdcTimingModeBasedFilterModelProvider : AdcTimingModeBasedFilterModelProvider
    {
        /// <inheritdoc />
        protected override IEnumerable<Filter> SupportedFilterTypes
        {
            // These are exactly the two keys of NamedCustomAdcTimingModeConverter, so any filter
            // listed here can be converted.
            get { return new List<Filter> { Filter.MediumResolution, Filter.MediumSpeed }; }
        }

        /// <inheritdoc />
        public override FilterModel CreateModel(IElementCreateInfo info)
        {
            // Both filters share one model type; the filter value decides the hardware index.
            return CSeriesCustomAdcTimingModeBasedFilterModel.Create(info);
        }
    }
}
