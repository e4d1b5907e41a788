using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the hardware configuration pane's calibration group, the calibration countdown
    /// tracker) and the pieces the tree holds for it (the calibration symbols of the discovered device, the device's
    /// self-calibrate and read-calibration-data operations, the too-soon-to-calibrate dialog and the countdown
    /// tracker): the calibration commands of a device. Its dates and temperatures are read from the discovered device
    /// the selection matches. Self-calibrating a device that has not warmed up yet (its system booted less than its
    /// warm-up time ago) asks first whether to calibrate now, after the warm-up (the document's countdown tracker
    /// starts it then) or not at all.
    /// </summary>
    public static class CalibrationCommands
    {
        private const string DomainId = nameof(CalibrationCommands);

        private static readonly ConditionalWeakTable<SystemDiagramDocument, CalibrationCountdownTracker> _countdownTrackers =
            new ConditionalWeakTable<SystemDiagramDocument, CalibrationCountdownTracker>();

        /// <summary>
        /// Group of the self-calibration rows.
        /// </summary>
        public static readonly ICommandEx SelfCalibrationHeader = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.CalibrationCommands_SelfCalibrationHeader,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(SelfCalibrationHeader))
        };

        /// <summary>
        /// The date of the device's last self-calibration.
        /// </summary>
        public static readonly ICommandEx SelfCalibrationDate = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.CalibrationCommands_SelfCalibrationDateLabel)
            .WithUniqueId(DomainId, nameof(SelfCalibrationDate))
            .WithReadOnlySymbol<IReadOnlyList<CalibrationData>>(DiscoverySymbols.SelfCalibrationData, data => data.Any() ? (true, FormatDate(data.Max(entry => entry.CalibrationDate))) : (false, null))
#pragma warning disable CS0618 // devices that report only the older single date
            .WithGetValueFallback(content => content.TryGetValue(DiscoverySymbols.SelfCalibrationDate, out DateTime date) ? (true, FormatDate(date)) : (false, null))
#pragma warning restore CS0618
            .WithContentSelector(CalibratedContent)
            .ToCommand();

        /// <summary>
        /// A temperature reading of the device's last self-calibration: the reading of the entry the command's instance
        /// carries (its parameter), else the device's single self-calibration temperature.
        /// </summary>
        public static readonly ICommandEx SelfCalibrationTemperature = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_SelfCalibrationTemperature)
            .WithUniqueId(DomainId, nameof(SelfCalibrationTemperature))
#pragma warning disable CS0618 // devices that report only the older single temperature
            .WithReadOnlySymbol<double>(DiscoverySymbols.SelfCalibrationTemperature, FormatTemperature)
#pragma warning restore CS0618
            .WithContentSelector(CalibratedContent)
            .AsHiddenWhen(ShowReadingOfEntry)
            .ToCommand();

        /// <summary>
        /// Self-calibrates the device.
        /// </summary>
        public static readonly ICommandEx SelfCalibrateHardware = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(SelfCalibrateHardware))
            .WithLabelTitle(LocalizedStrings.CalibrationCommands_SelfCalibrateHardwareLabel)
            .WithSmallImageSource(SystemDiagramCommandImages.SelfCalibrateHardwareSmall.Value)
            .WithLargeImageSource(SystemDiagramCommandImages.SelfCalibrateHardwareLarge.Value)
            .WithDiscoveryContentRequired()
            .AsDisabledWhen(device => !DiscoveryUtilities.DeviceSupportsSelfCalibration(device))
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction(OnSelfCalibrateHardware)
            .ToCommand();

        /// <summary>
        /// Group of the external calibration rows.
        /// </summary>
        public static readonly ICommandEx ExternalCalibrationHeader = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.CalibrationCommands_ExternalCalibrationHeader,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ExternalCalibrationHeader))
        };

        /// <summary>
        /// The date of the device's last external calibration.
        /// </summary>
        public static readonly ICommandEx ExternalCalibrationDate = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.CalibrationCommands_ExternalCalibrationDateLabel)
            .WithUniqueId(DomainId, nameof(ExternalCalibrationDate))
            .WithReadOnlySymbol<DateTime>(DiscoverySymbols.ExternalCalibrationDate, FormatDate)
            .WithContentSelector(CalibratedContent)
            .ToCommand();

        /// <summary>
        /// The date the device's next external calibration is due (not available for devices that give none).
        /// </summary>
        public static readonly ICommandEx ExternalCalibrationDueDate = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.CalibrationCommands_ExternalCalibrationDueDateLabel)
            .WithUniqueId(DomainId, nameof(ExternalCalibrationDueDate))
            .WithReadOnlySymbol<DateTime>(DiscoverySymbols.ExternalCalibrationDueDate, FormatDate)
            .WithContentSelector(CalibratedContent)
            .ToCommand();

        /// <summary>
        /// The temperature reading of the device's last external calibration.
        /// </summary>
        public static readonly ICommandEx ExternalCalibrationTemperature = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.CalibrationCommands_ExternalCalibrationTemperatureLabel)
            .WithUniqueId(DomainId, nameof(ExternalCalibrationTemperature))
            .WithReadOnlySymbol<double>(DiscoverySymbols.ExternalCalibrationTemperature, FormatTemperature)
            .WithContentSelector(CalibratedContent)
            .ToCommand();

        /// <summary>
        /// Reads the device's calibration data again from the device.
        /// </summary>
        /// <param name="content">The device (its diagram or discovered content).</param>
        /// <returns>Whether the data was read (the commands showing it are to be refreshed).</returns>
        public static async Task<bool> RefreshCalibrationDataAsync(ISystemModelContent content)
        {
            var device = content?.GetMatchingDiscoveryContentOrSelf();
            if (device == null
                || !(DiscoveryUtilities.DeviceSupportsSelfCalibration(device) || DiscoveryUtilities.DeviceSupportsExternalCalibration(device)))
            {
                return false;
            }
            try
            {
                var host = device.Curator.Host;
                var operations = host.GetSharedExportedValueOrDefault<IProductDeploymentOperations>();
                if (operations is null)
                {
                    return false;
                }
                return await host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync(operations.ReadCalibrationData, device);
            }
            catch (InvalidStateException)
            {
                // The device left its curator (or is not connected): its data stays as last read.
                return false;
            }
        }

        /// <summary>
        /// Self-calibrates a device now, showing the operation's progress and result, and reads its calibration data
        /// again when it succeeded.
        /// </summary>
        /// <param name="device">The discovered device.</param>
        /// <param name="site">The edit site whose commands show the device.</param>
        /// <returns>The operation.</returns>
        public static async Task SelfCalibrateDeviceAsync(ISystemModelContent device, DocumentEditSite site)
        {
            var trackingInfo = DeploymentManagerUtilities.BeginSelfCalibrateHardware(device);
            await TroubleshootingCommands.ShowProgressAndResultAsync(
                device,
                trackingInfo,
                LocalizedStrings.CalibrationCommands_SelfCalibrateProgressCaptionFormat,
                LocalizedStrings.CalibrationCommands_SelfCalibrateInProgressMessage,
                LocalizedStrings.CalibrationCommands_SelfCalibrateSuccessCaptionFormat,
                LocalizedStrings.CalibrationCommands_SelfCalibrateSuccessMessage,
                LocalizedStrings.CalibrationCommands_SelfCalibrateFailureCaptionFormat,
                LocalizedStrings.CalibrationCommands_SelfCalibrateFailureMessage,
                true,
                site);
            if (await RefreshCalibrationDataAsync(device))
            {
                site?.RefreshCommandContent();
            }
        }

        private static void OnSelfCalibrateHardware(ISystemModelContent device, DocumentEditSite site)
        {
            var readyTime = GetReadyToCalibrateTime(device);
            if (readyTime > DateTime.Now)
            {
                var warmUpMinutes = device.GetValueOrProvidedSymbolDefault(CalibrationSymbols.WarmUpDurationMinutes);
                switch (new TooSoonToCalibrateViewModel(warmUpMinutes, readyTime).Show())
                {
                    case TooSoonToCalibrateResult.CalibrateImmediately:
                        break;
                    case TooSoonToCalibrateResult.CalibrateAfterWarmUp:
                        var document = site?.GetSystemDiagramDocument();
                        if (document != null)
                        {
                            _countdownTrackers.GetValue(document, d => new CalibrationCountdownTracker(d)).CalibrateDeviceAtTime(device, readyTime);
                        }
                        return;
                    default:
                        return;
                }
            }
            SelfCalibrateDeviceAsync(device, site).IgnoreAwait();
        }

        /// <summary>
        /// Gets when the device has warmed up: its warm-up time after its system booted (local time); the minimum
        /// when the device gives no warm-up time or its system no boot time.
        /// </summary>
        private static DateTime GetReadyToCalibrateTime(ISystemModelContent device)
        {
            var system = device.SelfAndAncestorContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
            if (system != null
                && device.TryGetValue(CalibrationSymbols.WarmUpDurationMinutes, out int warmUpMinutes)
                && warmUpMinutes > 0
                && system.TryGetValue(SystemControllerSymbols.SystemBootTime, out DateTime bootTime))
            {
                return bootTime.ToLocalTime().AddMinutes(warmUpMinutes);
            }
            return DateTime.MinValue;
        }

        // A command instance for one entry of the device's self-calibration data carries it as its parameter: the row
        // shows that entry's reading. Hides nothing.
        private static bool ShowReadingOfEntry(ValueCommandCanExecuteState<string> state)
        {
            if (state.CommandParameter.Parameter is CalibrationData entry && state.CommandParameter is TextCommandParameter text)
            {
                text.Text = FormatTemperature(entry.Reading);
            }
            return false;
        }

        private static ISystemModelContent CalibratedContent(ISystemModelContent content) => content?.GetMatchingDiscoveryContentOrSelf();

        private static string FormatDate(DateTime date) => date.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);

        private static string FormatTemperature(double reading) => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CalibrationCommands_TemperatureFormat, reading);
    }
}
