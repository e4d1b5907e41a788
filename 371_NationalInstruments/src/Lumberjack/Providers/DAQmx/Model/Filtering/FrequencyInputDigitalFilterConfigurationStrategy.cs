/*
 * Digital filter strategy for frequency counter inputs and its exported provider. It works on the
 * base settings only. It always writes the frequency filter's enable flag and, only when the type
 * is Enabled, writes the minimum pulse width. That width is converted from the filter model's
 * units to seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal sealed class FrequencyInputDigitalFilterConfigurationStrategy : CounterInputDigitalFilterConfigurationStrategy
    {
        public FrequencyInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel) : base(filterModel)
        {
        }

        /// <inheritdoc />
        public override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings)
        {
            var task = settings.Task;
            var channel = settings.Channel;
            var filterMode = settings.FilterType;
            var minPulseWidth = settings.MinPulseWidth;

            var enabled = filterMode == DigitalFilterType.Enabled;
            var enabledMapped = InputModel.BooleanConverter.ConvertValueToDriver(enabled);

            // Written before the early return, so choosing a disabled filter type turns the filter
            // off on the channel.
            task.SetCIFreqDigFltrEnable(channel, enabledMapped);

            if (!enabled)
            {
                // A disabled filter leaves the existing pulse-width setting on the task unchanged.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            // Although it is named sourcePulseWidth, this value is already in seconds, the unit
            // the driver setter takes.
            var sourcePulseWidth = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            task.SetCIFreqDigFltrMinPulseWidth(channel, sourcePulseWidth);
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class FrequencyInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <summary>
        /// Exact type matching: only FrequencyInputModel itself is accepted, not types derived from
        /// it.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(FrequencyInputModel)
        };

        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            var modelType = model.GetType();

            // A null model throws here, because GetType is called on it.
            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new FrequencyInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
