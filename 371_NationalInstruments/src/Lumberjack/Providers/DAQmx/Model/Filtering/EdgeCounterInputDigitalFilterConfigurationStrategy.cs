/*
 * Digital filter strategy for edge-counting counter inputs and its exported provider. The settings
 * must be EdgeCounterDigitalFilterConfigurationSettings. The main edge filter always gets the
 * enable flag and, when enabled, the minimum pulse width in seconds. The count-reset filter gets
 * the same values, but only when ResetCountOnPFILine is set.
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
    internal sealed class EdgeCounterInputDigitalFilterConfigurationStrategy : CounterInputDigitalFilterConfigurationStrategy
    {
        public EdgeCounterInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel) : base(filterModel)
        {
        }

        /// <inheritdoc />
        public override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings)
        {
            // A direct cast: any other settings type throws InvalidCastException before anything
            // is written.
            var edgeCounterSettings = (EdgeCounterDigitalFilterConfigurationSettings)settings;

            var task = edgeCounterSettings.Task;
            var channel = edgeCounterSettings.Channel;
            var filterMode = edgeCounterSettings.FilterType;
            var minPulseWidth = edgeCounterSettings.MinPulseWidth;
            var resetCountOnPFILine = edgeCounterSettings.ResetCountOnPFILine;

            var enabled = filterMode == DigitalFilterType.Enabled;
            var enabledMapped = InputModel.BooleanConverter.ConvertValueToDriver(enabled);

            task.SetCICountEdgesDigFltrEnable(channel, enabledMapped);

            if (resetCountOnPFILine)
            {
                // When the reset option is off, the reset filter is not touched at all, so it is
                // not switched off either.
                task.SetCICountEdgesCountResetDigFltrEnable(channel, enabledMapped);
            }

            if (!enabled)
            {
                // Returning here skips both pulse-width writes, for the main filter and for the
                // reset filter.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            var secondsPulseWidth = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            // The same width in seconds is reused for the reset filter below.
            task.SetCICountEdgesDigFltrMinPulseWidth(channel, secondsPulseWidth);

            if (resetCountOnPFILine)
            {
                task.SetCICountEdgesCountResetDigFltrMinPulseWidth(channel, secondsPulseWidth);
            }
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class EdgeCounterInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <summary>
        /// Matched by exact runtime type, so subclasses of EdgeCounterInputModel are not supported.
        /// </summary>
        IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(EdgeCounterInputModel)
        };

        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            // GetType on a null model throws NullReferenceException, unlike the is check used for
            // digital inputs.
            var modelType = model.GetType();

            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new EdgeCounterInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
