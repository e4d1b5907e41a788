using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Max;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the hardware, system controller and device status configuration panes) and the
    /// pieces the tree holds for it (the reset and self-test mode dialogs with their single/multiple mode helpers, the
    /// device operations of <see cref="DeploymentManagerUtilities"/>, <see cref="OperationProgressInfo"/>): the
    /// troubleshooting commands of a device. A device that offers several reset (self-test) modes asks for one in its
    /// dialog; a device with one mode runs it directly. The operation runs on the discovered device, with the
    /// operation progress and its result shown as the other device operations show them.
    /// </summary>
    public static class TroubleshootingCommands
    {
        private const string DomainId = nameof(TroubleshootingCommands);

        /// <summary>
        /// Configuration pane group of the troubleshooting commands.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.TroubleshootingCommands_GroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group))
        };

        /// <summary>
        /// Resets the selected device (in the mode the user picks when it has several).
        /// </summary>
        public static readonly ICommandEx ResetHardware = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(ResetHardware))
            .WithLabelTitle(LocalizedStrings.TroubleshootingCommands_ResetHardwareLabel)
            .WithDiscoveryContentRequired()
            .AsDisabledWhen(device => !device.DeviceSupportsReset())
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction(OnResetHardware)
            .ToCommand();

        /// <summary>
        /// Runs the selected device's self-test (in the mode the user picks when it has several).
        /// </summary>
        public static readonly ICommandEx SelfTestHardware = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(SelfTestHardware))
            .WithLabelTitle(LocalizedStrings.TroubleshootingCommands_SelfTestHardwareLabel)
            .WithDiscoveryContentRequired()
            .AsDisabledWhen(device => !device.DeviceSupportsSelfTest())
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction(OnSelfTestHardware)
            .ToCommand();

        /// <summary>
        /// Saves a technical support report of the system its parameter (a <see cref="SystemFilterOption"/>) names, as an
        /// HTML file the user picks.
        /// </summary>
        public static readonly ICommandEx TechnicalSupportReport = new ShellRelayCommand(OnTechnicalSupportReport)
        {
            LabelTitle = LocalizedStrings.TroubleshootingCommands_TechnicalSupportReportLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(TechnicalSupportReport))
        };

        private static void OnTechnicalSupportReport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var option = (SystemFilterOption)parameter.Parameter;
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = LocalizedStrings.TroubleshootingCommands_TechnicalSupportReportLabel,
                Filter = "*.html|*.html",
                DefaultExt = ".html"
            };
            if (dialog.ShowDialog() == true)
            {
                // The report generator reads the local system when no system is named.
                Configuration.GenerateReport(dialog.FileName, ReportType.TechnicalSupport, ReportOptions.Default, option.IsLocalSystem ? null : option.Hostname);
            }
        }

        private static void OnResetHardware(ISystemModelContent device, DocumentEditSite site)
        {
            int resetMode;
            if (ResetOperationModeDialog.DeviceSupportsMultipleResetModes(device))
            {
                var dialog = new ResetOperationModeDialog(device);
                dialog.ShowModal(site?.RootVisual.Window);
                if (dialog.IsCanceled)
                {
                    return;
                }
                resetMode = dialog.SelectedOperationMode;
            }
            else
            {
                resetMode = ResetOperationModeDialog.GetOperationModeFromDevice(device);
            }

            var trackingInfo = DeploymentManagerUtilities.BeginResetHardware(device, resetMode);
            ShowProgressAndResultAsync(
                device,
                trackingInfo,
                LocalizedStrings.TroubleshootingCommands_ResetProgressCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_ResetInProgressMessage,
                LocalizedStrings.TroubleshootingCommands_ResetSuccessCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_ResetSuccessMessage,
                LocalizedStrings.TroubleshootingCommands_ResetFailureCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_ResetFailureMessage,
                false,
                site).IgnoreAwait();
        }

        private static void OnSelfTestHardware(ISystemModelContent device, DocumentEditSite site)
        {
            int selfTestMode;
            if (SelfTestOperationModeDialog.DeviceSupportsMultipleSelfTestModes(device))
            {
                var dialog = new SelfTestOperationModeDialog(device);
                dialog.ShowModal(site?.RootVisual.Window);
                if (dialog.IsCanceled)
                {
                    return;
                }
                selfTestMode = dialog.SelectedOperationMode;
            }
            else
            {
                selfTestMode = SupportedDeviceSelfTestModes.Basic.ToOperationMode();
            }

            var trackingInfo = DeploymentManagerUtilities.BeginSelfTestHardware(device, selfTestMode);
            ShowProgressAndResultAsync(
                device,
                trackingInfo,
                LocalizedStrings.TroubleshootingCommands_SelfTestProgressCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_SelfTestInProgressMessage,
                LocalizedStrings.TroubleshootingCommands_SelfTestSuccessCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_SelfTestSuccessMessage,
                LocalizedStrings.TroubleshootingCommands_SelfTestFailureCaptionFormat,
                LocalizedStrings.TroubleshootingCommands_SelfTestFailureMessage,
                true,
                site).IgnoreAwait();
        }

        /// <summary>
        /// Shows the operation's progress while it runs and its result when it ends (the success only for a self-test,
        /// whose passing the user waits to see).
        /// </summary>
        internal static async Task ShowProgressAndResultAsync(
            ISystemModelContent device,
            OperationTrackingInfo trackingInfo,
            string progressCaptionFormat,
            string inProgressMessage,
            string successCaptionFormat,
            string successMessage,
            string failureCaptionFormat,
            string failureMessage,
            bool showResultOnSuccess,
            DocumentEditSite site)
        {
            var alias = device.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);
            using (var progressInfo = new OperationProgressInfo(trackingInfo)
            {
                ProgressCaption = string.Format(CultureInfo.CurrentCulture, progressCaptionFormat, alias),
                ProgressMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.OperationInProgressMessage, inProgressMessage),
                SuccessCaption = string.Format(CultureInfo.CurrentCulture, successCaptionFormat, alias),
                SuccessMessage = successMessage,
                FailureCaption = string.Format(CultureInfo.CurrentCulture, failureCaptionFormat, alias),
                FailureMessage = failureMessage,
                ShowResultsOnSuccess = showResultOnSuccess,
                EditSite = site
            })
            {
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }
    }
}
