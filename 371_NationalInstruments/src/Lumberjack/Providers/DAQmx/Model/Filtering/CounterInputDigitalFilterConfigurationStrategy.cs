/*
 * Shared base for counter-input digital filter strategies: it reads filter support and custom
 * minimum-pulse-width ranges from the datasheet, which it casts to ICounterInputDatasheet. The
 * ranges arrive flattened and in seconds, so they are unflattened and converted to the filter
 * model's pulse-width units. Writing settings to the driver is left to each subclass, and the
 * discrete pulse-width members keep the base defaults (empty, false).
 */
using System;
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal abstract class CounterInputDigitalFilterConfigurationStrategy : DigitalFilterConfigurationStrategy
    {
        protected CounterInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel)
        {
            FilterModel = filterModel;
        }

        /// <inheritdoc />
        protected DigitalFilterModel FilterModel { get; }

        /// <inheritdoc />
        public override bool SupportsDigitalFilter
        {
            // A direct cast, so a datasheet that is not an ICounterInputDatasheet throws
            // InvalidCastException instead of reporting false.
            get { return ((ICounterInputDatasheet)FilterModel.Datasheet).SupportsDigitalFilter; }
        }

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomMinimumPulseWidthRanges
        {
            get
            {
                var digitalFilterRangesSeconds = RangeInputModel.UnflattenRanges(((ICounterInputDatasheet)FilterModel.Datasheet).CustomDigitalFilterMinimumPulseWidthRanges, Unit.Seconds);
                return ConvertRangeUnits(Unit.Seconds, DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits, digitalFilterRangesSeconds);
            }
        }
    }
}
