/*
 * Digital filter strategy for position encoder counter inputs and its exported provider, which
 * accepts both angular and linear position encoder models. The settings must be
 * PositionEncoderDigitalFilterConfigurationSettings. The A and B inputs always get the enable flag
 * and, when enabled, the same minimum pulse width in seconds. The Z input gets them only when
 * UseZPulse is set.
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
    internal sealed class PositionEncoderInputDigitalFilterConfigurationStrategy : CounterInputDigitalFilterConfigurationStrategy
    {
        public PositionEncoderInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel) : base(filterModel)
        {
        }

        /// <inheritdoc />
        public override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings)
        {
            // A direct cast, so passing base settings throws InvalidCastException.
            var positionEncoderSettings = (PositionEncoderDigitalFilterConfigurationSettings)settings;

            var task = positionEncoderSettings.Task;
            var channel = positionEncoderSettings.Channel;
            var filterMode = positionEncoderSettings.FilterType;
            var minPulseWidth = positionEncoderSettings.MinPulseWidth;
            var useZPulse = positionEncoderSettings.UseZPulse;

            var enabled = filterMode == DigitalFilterType.Enabled;
            var enabledMapped = InputModel.BooleanConverter.ConvertValueToDriver(enabled);

            // A and B always share one enable value, so the two encoder phases are never filtered
            // differently.
            task.SetCIEncoderAInputDigFltrEnable(channel, enabledMapped);
            task.SetCIEncoderBInputDigFltrEnable(channel, enabledMapped);

            if (useZPulse)
            {
                // With UseZPulse off, the Z filter is not written, so any earlier Z setting stays
                // as it was.
                task.SetCIEncoderZInputDigFltrEnable(channel, enabledMapped);
            }

            if (!enabled)
            {
                // All pulse-width writes are skipped when disabled, including the one for Z.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            // A single conversion is made, and that width in seconds is applied to every encoder
            // input.
            var secondsPulseWidth = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            task.SetCIEncoderAInputDigFltrMinPulseWidth(channel, secondsPulseWidth);
            task.SetCIEncoderBInputDigFltrMinPulseWidth(channel, secondsPulseWidth);

            if (useZPulse)
            {
                task.SetCIEncoderZInputDigFltrMinPulseWidth(channel, secondsPulseWidth);
            }
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class PositionEncoderInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <summary>
        /// Angular and linear models share this strategy; only these exact types match, not their
        /// subclasses.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(AngularPositionEncoderInputModel),
            typeof(LinearPositionEncoderInputModel)
        };

        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            var modelType = model.GetType();

            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new PositionEncoderInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
