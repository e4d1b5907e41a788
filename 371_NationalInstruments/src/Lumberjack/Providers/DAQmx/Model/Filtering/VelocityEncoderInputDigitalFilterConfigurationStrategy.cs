/*
 * Digital filter strategy for velocity encoder counter inputs and its exported provider, which
 * accepts both angular and linear velocity encoder models. Using only the base settings, it always
 * writes the enable flag to both the A and the B velocity encoder input. When the filter is
 * enabled, it writes the same minimum pulse width, converted to seconds, to both inputs. Unlike
 * the position encoder strategy, there is no Z input.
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
    internal sealed class VelocityEncoderInputDigitalFilterConfigurationStrategy : CounterInputDigitalFilterConfigurationStrategy
    {
        public VelocityEncoderInputDigitalFilterConfigurationStrategy(DigitalFilterModel filterModel) : base(filterModel)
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

            // Both phases get the same enable value, and both are written on every call, before
            // the early return.
            task.SetCIVelocityEncoderAInputDigFltrEnable(channel, enabledMapped);
            task.SetCIVelocityEncoderBInputDigFltrEnable(channel, enabledMapped);

            if (!enabled)
            {
                // A disabled filter leaves the pulse widths of both inputs unchanged.
                return;
            }

            var sourceUnit = DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits;
            // Converted once, then applied to A and to B, so the two inputs always get identical
            // widths in seconds.
            var secondsPulseWidth = PrefixUnitConverter.Instance.Convert(sourceUnit, Unit.Seconds, minPulseWidth);
            task.SetCIVelocityEncoderAInputDigFltrMinPulseWidth(channel, secondsPulseWidth);
            task.SetCIVelocityEncoderBInputDigFltrMinPulseWidth(channel, secondsPulseWidth);
        }
    }

    [Export(typeof(IDigitalFilterConfigurationStrategyProvider))]
    internal sealed class VelocityEncoderInputDigitalFilterConfigurationStrategyProvider : IDigitalFilterConfigurationStrategyProvider
    {
        /// <summary>
        /// Exact types only: subclasses of these two velocity encoder models are not supported.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(AngularVelocityEncoderInputModel),
            typeof(LinearVelocityEncoderInputModel)
        };

        /// <inheritdoc />
        public bool IsSupported(InputModel model)
        {
            var modelType = model.GetType();

            // A null model throws in the GetType call above.
            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc />
        public IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel)
        {
            return new VelocityEncoderInputDigitalFilterConfigurationStrategy(filterModel);
        }
    }
}
