/*
 * Digital filter strategy for digital input channels, plus a MEF-exported provider that creates it
 * for any DigitalInputModel. Support, custom ranges and discrete pulse widths all come from the
 * datasheet cast to IDigitalInputDatasheet, with widths converted from seconds to the filter
 * model's units. When configuring, the enable flag is always written, and the minimum pulse width
 * is written, converted back to seconds, only when the filter is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal class DigitalInputDigitalFilterConfigurationStrategy : DigitalFilterConfigurationStrategy
    {
        public DigitalInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel)
        {
            FilterModel = filterModel;
        }

        /// <inheritdoc />
        protected DigitalFilterModel FilterModel { get; }

        /// <inheritdoc />
        public override bool SupportsDigitalFilter
        {
            get { return ((IDigitalInputDatasheet)FilterModel.Datasheet).SupportsDigitalFilter; }
        }

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomMinimumPulseWidthRanges
        {
            get
            {
                var digitalFilterRangesSeconds = RangeInputModel.UnflattenRanges(((IDigitalInputDatasheet)FilterModel.Datasheet).CustomDigitalFilterMinimumPulseWidthRanges, Unit.Seconds);
                return ConvertRangeUnits(Unit.Seconds, DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits, digitalFilterRangesSeconds);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<double> SupportedDiscreteMinimumPulseWidths
        {
            get
            {
                // ToList takes a snapshot of the datasheet values, but Select is deferred, so each
                // enumeration converts them again.
                return
                    ((IDigitalInputDatasheet)FilterModel.Datasheet).SupportedDiscreteDigitalFilterMinimumPulseWidths
                        .ToList()
                        .Select(
                            value =>
                                PrefixUnitConverter.Instance.Convert(
                                    Unit.Seconds,
                                    DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits,
                                    value));
            }
        }

        /// <inheritdoc />
        public override bool UseDiscreteMinimumPulseWidths
        {
            // Discrete mode is chosen when the datasheet lists at least one discrete width; an
            // empty list means the custom ranges are used instead.
            get { return SupportedDiscreteMinimumPulseWidths.Any(); }
        }

        /// <inheritdoc />
        public override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings)
        {
            var task = settings.Task;
            var channel = settings.Channel;
            var filterMode = settings.FilterType;
            var minPulseWidth = settings.MinPulseWidth;

            // Only the Enabled filter type turns the filter on; every other value counts as
            // disabled.
            var enabled = filterMode == DigitalFilterType.Enabled;
            var enabledMapped = InputModel.BooleanConverter.ConvertValueToDriver(enabled);

            // The enable flag is written before the early return, so a disabled filter is switched
            // off on the channel.
            task.SetDIDigFltrEnable(channel, enabledMapped);

            if (!enabled)
            {
                // When disabled, the pulse width on the task is left as it was.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            // The width is held in display units, so it is converted back to seconds, the reverse
            // of the range conversion, before it reaches the driver.
            var minPulseWidthInSeconds = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            task.SetDIDigFltrMinPulseWidth(channel, minPulseWidthInSeconds);
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class DigitalInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            // An is check, so subclasses of DigitalInputModel also match; a null model gives
            // false.
            return model is DigitalInputModel;
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new DigitalInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
