using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Core.CalibrationToolbar;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    ///     Provides a set of tailored user facing strings that will be shown in the calibration user interface for this
    ///     calibration type.
    /// </summary>
    internal class ZeroCalibrationModeDetailsProvider : CalibrationModeDetailsProvider
    {
        /// <summary>
        ///     The singleton instance of the zero calibration details provider.
        /// </summary>
        public static ICalibrationModeDetailsProvider Instance { get; } =
            new ZeroCalibrationModeDetailsProvider();

        /// <summary>
        ///     Private to hide the constructor.
        /// </summary>
        private ZeroCalibrationModeDetailsProvider()
        {
        }

        /// <inheritdoc />
        public override string GetDetails(Element model)
        {
            // Only range sensors carry a scale that can hold a zero offset; any other element gets
            // the not-supported text.
            if (!(model is RangeSensorModel sensorModel))
            {
                return LocalizedStrings.ZeroCalibrationNotSupported;
            }

            return GetZeroCalibrationDetails(sensorModel.ScaleModel);
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model)
        {
            // The details text is rebuilt when either of these properties changes, so both the
            // intercept and its zero timestamp must stay listed.
            return new[] {nameof(LinearScaleModel.YIntercept), nameof(ZeroedYInterceptPropertyModel.LastZeroChannelTimestamp)};
        }

        /// <inheritdoc />
        public override bool ShouldItalicizeDetails(Element model)
        {
            if (!(model is RangeSensorModel sensorModel))
            {
                return true;
            }

            // Details are italicized whenever there is nothing real to show: the model is not a
            // range sensor, zeroing cannot be requested, or it has not been zeroed yet.
            return !sensorModel.CanRequestZeroCalibration || !sensorModel.HasBeenZeroed;
        }

        /// <summary>
        ///     Gets the zero calibration details for the specified scale model.
        /// </summary>
        /// <param name="model">Scale model.</param>
        private static string GetZeroCalibrationDetails(ScaleModel model)
        {
            if (model is LinearScaleModel linModel)
            {
                // A missing intercept yields null here, and "!= true" turns both null and an
                // invalid timestamp into the no-offset text.
                return linModel.YIntercept?.LastZeroChannelTimestamp.IsValid() != true
                    ? LocalizedStrings.NoChannelOffsetApplied
                    : FormatCalibrationDetails(linModel.ZeroCalibrationDetails);
            }

            // Inverse linear scales follow the same rule as linear ones, but they are a separate
            // type, so each needs its own check.
            if (model is InverseLinearScaleModel inverseLinModel)
            {
                return inverseLinModel.YIntercept?.LastZeroChannelTimestamp.IsValid() != true
                    ? LocalizedStrings.NoChannelOffsetApplied
                    : FormatCalibrationDetails(inverseLinModel.ZeroCalibrationDetails);
            }

            // Scales other than linear and inverse linear have no zero offset to report.
            return LocalizedStrings.ZeroCalibrationNotSupported;
        }
    }

    /// <summary>
    ///     Factory of Zero Calibration Details Provider and Zero Calibration Tool Bar Command Strategy.
    /// </summary>
    [Export(typeof(ICalibrationModeDetailsProviderFactory))]
    internal sealed class ZeroCalibrationModeDetailsProviderFactory : ICalibrationModeDetailsProviderFactory
    {
        /// <inheritdoc/>
        public Type SupportedToolBarStrategyType { get; } = typeof(ZeroCalibrationToolBarCommandStrategy);

        /// <inheritdoc />
        public ICalibrationModeDetailsProvider DetailsProvider => ZeroCalibrationModeDetailsProvider.Instance;
    }
}
