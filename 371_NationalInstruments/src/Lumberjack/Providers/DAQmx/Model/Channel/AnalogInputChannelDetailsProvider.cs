/*
 * Produces the status text shown for an analog input channel and the list of property names whose
 * changes should refresh that text. One shared instance checks TEDS scan state first. It then
 * hands configured channels to the calibration-mode provider when the host's calibration mode
 * service is enabled. Otherwise it uses the input-channel text from the base class, prefixed when
 * the sensor came from TEDS. The calibration mode service is looked up from the model's host and
 * held in a weak reference, so later calls reuse it until it is collected or detached.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Composition;
using System.Globalization;


namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal class AnalogInputChannelDetailsProvider : InputChannelDetailsProvider<AnalogInputChannelModel>
    {
        /// <summary>
        /// Composite format with one slot for the base details; for base text "X" the result is
        /// "TEDS: X".
        /// </summary>
        public const string ScannedFromTedsDetailsTemplate = "TEDS: {0}";
        /// <summary>
        /// Starts with no target. Because the only instance is the static Instance, one cached
        /// service is reused for every model passed in until it is collected or reports IsDetached.
        /// </summary>
        private readonly WeakReference<CalibrationModeEnvoyService> _cachedCalibrationModeService = 
           new WeakReference<CalibrationModeEnvoyService>(null);

        public static IDetailsProvider Instance { get; } = new AnalogInputChannelDetailsProvider();

        private AnalogInputChannelDetailsProvider() { }

        public override string GetDetails(AnalogInputChannelModel model)
        {
            // A pending scan wins over a scan error, and both win over calibration mode and
            // ordinary details.
            if (model.TedsScanRequested)
                return LocalizedStrings.ScanningForTeds;
            if (model.TedsScanError)
                return LocalizedStrings.IssueScanningForTeds;
            // Calibration mode is consulted only for configured channels; unconfigured ones fall
            // through to the TEDS check and the base text.
            if (model.Configured && ShouldUseCalibrationModeDetailsProvider(model, out var calibrationModeDetailsProvider))
            {
                return calibrationModeDetailsProvider.GetDetails(model.SensorModel);
            }
            if (model.SensorModel.IsCreatedFromTeds)
            {
                return string.Format(CultureInfo.CurrentCulture, ScannedFromTedsDetailsTemplate, base.GetDetails(model));
            }
            return base.GetDetails(model);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AnalogInputChannelModel model)
        {
            // These two names are appended in both branches, so scan state changes refresh the
            // text whether or not calibration mode is active.
            var baseDetails = new[] { "TedsScanRequested", "TedsScanError" };
            if (model.Configured && ShouldUseCalibrationModeDetailsProvider(model, out var calibrationModeDetailsProvider))
            {
                // In calibration mode the calibration provider's names replace the base list
                // rather than adding to it.
                return calibrationModeDetailsProvider.GetPropertiesAffectingDetails(model.SensorModel)
                    .Concat(baseDetails).ToList();
            }
            return base.GetPropertiesAffectingDetails(model)
                .Concat(baseDetails).ToList();
        }

        private bool ShouldUseCalibrationModeDetailsProvider(AnalogInputChannelModel model,
            out ICalibrationModeDetailsProvider provider)
        {
            provider = null;
            if (TryGetCalibrationModeService(model, out CalibrationModeEnvoyService calibrationModeService) &&
                calibrationModeService.IsCalibrationModeEnabled)
            {
                provider = calibrationModeService.CurrentDetailsProvider;
                return true;
            }

            return false;
        }

        private bool TryGetCalibrationModeService(Element model, out CalibrationModeEnvoyService calibrationModeService)
        {
            // Looks the service up again when nothing is cached, when the cached object was
            // collected, or when it has been detached.
            if (!_cachedCalibrationModeService.TryGetTarget(out calibrationModeService) || calibrationModeService.IsDetached)
            {
                var host = model.Host;
                // A missing host yields null, and storing null clears the cache, so the next call
                // searches again.
                calibrationModeService = host?.GetCalibrationModeEnvoyService();
                _cachedCalibrationModeService.SetTarget(calibrationModeService);
            }

            return calibrationModeService != null;
        }
    }
}
