/*
 * Digital filter strategy for pulse-width counter inputs and its exported provider. It uses the
 * base settings with no extra options. It writes the pulse-width filter's enable flag on every
 * call, and writes the minimum pulse width only when the filter type is Enabled. The width is
 * converted from the filter model's display units to seconds first.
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
    internal sealed class PulseWidthInputDigitalFilterConfigurationStrategy : CounterInputDigitalFilterConfigurationStrategy
    {
        public PulseWidthInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel) : base(filterModel)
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

            // Written before the early return, so a disabled filter is turned off on the channel.
            task.SetCIPulseWidthDigFltrEnable(channel, enabledMapped);

            if (!enabled)
            {
                // When disabled, the stored minimum pulse width on the task is kept.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            // The driver takes seconds, so the display-unit width is converted back here.
            var secondsPulseWidth = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            task.SetCIPulseWidthDigFltrMinPulseWidth(channel, secondsPulseWidth);
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class PulseWidthInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <summary>
        /// Only PulseWidthInputModel itself is accepted; exact type comparison rejects derived
        /// models.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(PulseWidthInputModel)
        };

        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            var modelType = model.GetType();

            // Calling GetType on a null model throws.
            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new PulseWidthInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
