/*
 * Defines a toolbar command that asks the host's calibration-mode envoy service to switch its
 * toolbar strategy to offset-null calibration and refresh the document. The command is enabled for
 * every parameter, host and site. Running it does nothing when the host provides no such service.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Supplies a toolbar command that switches the document
    /// to offset null calibration
    /// </summary>
    internal sealed class DocumentToolbarOffsetNullCommand : ShellRelayCommand
    {
        /// <summary>
        /// Stable identifier, assigned to UniqueId in the constructor.
        /// </summary>
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:DocumentToolbarOffsetNull";

        public DocumentToolbarOffsetNullCommand() : base(Execute, CanExecute)
        {
            UniqueId = CommandId;

            LabelTitle = LocalizedStrings.NullOffset_ToolbarButton;
            Weight = 1;
        }

        public static void Execute(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var service = host.GetCalibrationModeEnvoyService();
            // With no calibration-mode service on the host there is nothing to switch, so the
            // command returns silently.
            if (service is null)
            {
                return;
            }
            // The update task is not awaited, so Execute returns before the strategy change and
            // the document refresh complete.
            service.UpdateToolBarStrategyAndRefreshDocumentAsync(OffsetNullCalibrationToolBarCommandStrategy.Instance).IgnoreAwait();
        }

        public static bool CanExecute(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Only input channel view models can report offset-null support; any other channel type
        /// yields false.
        /// </summary>
        private static bool CanOffsetNullChannel(ISelectableChannel channel)
        {
            if (channel is InputChannelViewModel viewModel)
            {
                return viewModel.CanOffsetNullChannel;
            }
            return false;
        }
    }
}
