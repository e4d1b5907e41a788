/*
 * Document toolbar button that hands the shunt calibration toolbar strategy to the calibration
 * mode envoy service's update-and-refresh call.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class DocumentToolbarShuntCommand : ShellRelayCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:DocumentToolbarShunt";

        public DocumentToolbarShuntCommand()
            : base(Execute)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ShuntCalibrate_ToolBarButton;
            Weight = 2;
        }

        public static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = host.GetCalibrationModeEnvoyService();
            // Without the envoy service the click does nothing.
            if (envoy is null)
                return;
            // The update is started and not awaited, so Execute returns before the document
            // refresh completes.
            AsyncHelpers.IgnoreAwait(envoy.UpdateToolBarStrategyAndRefreshDocumentAsync(ShuntCalibrationToolBarCommandStrategy.Instance), "Execute");
        }
    }
}
