// Stand-in for the data-logging program's core: the calibration tool bar's pieces that the DAQmx provider's (371)
// tool bar strategies add (its content, label, text buttons, combo boxes, general status and close button), written
// from those calls only. The host's tool bar is not rebuilt: the content is built under its own keyword for whoever
// shows it.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.CalibrationToolbar
{
    /// <summary>The calibration tool bar's content.</summary>
    public static class CalibrationToolBarContentBuilderHelpers
    {
        /// <summary>The keyword the calibration tool bar's content is built under.</summary>
        public const string CalibrationToolBarContentKeyword = "CalibrationToolBar";

        /// <summary>Adds the calibration tool bar's content (its groups are added inside).</summary>
        public static IDisposable AddCalibrationToolBarContent(this ICommandPresentationContext context) =>
            CommandContextHelpers.AddContentBuilder(context, CalibrationToolBarContentKeyword, CommandContextHelpers.AllTabs);
    }

    /// <summary>The calibration tool bar's label (the kind of calibration it does).</summary>
    public class CalibrationToolBarLabelCommand : ShellRelayCommand
    {
        public CalibrationToolBarLabelCommand()
            : base((parameter, host, site) => { }, (parameter, host, site) => true)
        {
            UniqueId = "NI.CalibrationToolBarCommands:Label";
        }

        /// <summary>Shows the label's text.</summary>
        public static ICommandVisualFactory GetVisualFactory(string label) => new LabelVisualFactory(label);

        private sealed class LabelVisualFactory : VisualFactory
        {
            private readonly string _label;

            public LabelVisualFactory(string label)
            {
                _label = label;
                CreateLabel = false;
            }

            protected override PlatformVisual CreateVisual() =>
                new TextBlock { Text = _label, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 8, 0) };
        }
    }

    /// <summary>Closes the calibration tool bar (its strategy is taken away).</summary>
    public class CloseCalibrationToolBarCommand : ShellRelayCommand
    {
        public CloseCalibrationToolBarCommand()
            : base(Execute, (parameter, host, site) => host.GetCalibrationModeEnvoyService()?.IsCalibrationModeEnabled ?? false)
        {
            UniqueId = "NI.CalibrationToolBarCommands:Close";
            LabelTitle = "Close";
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            host.GetCalibrationModeEnvoyService()?.UpdateToolBarStrategyAndRefreshDocumentAsync(null).IgnoreAwait();
    }

    /// <summary>A tool bar button that shows its command's label.</summary>
    public static class ToolBarTextButtonFactory
    {
        public static ICommandVisualFactory ForToolBar { get; } = new ButtonFactory { CreateLabel = false, ShowContentLabel = true };
    }

    /// <summary>A tool bar combo box of a choice command.</summary>
    public static class ToolBarChoiceComboBoxFactory
    {
        public static ICommandVisualFactory ForToolBar => ChoiceComboBoxFactory.ForToolBar;
    }

    /// <summary>
    /// The calibration tool bar's general status (an offset-null calibration): the channels of the active system that a
    /// calibration left with an error are its failures.
    /// </summary>
    public class CalibrationStatusCommand : Commands.CalibrationStatusCommand
    {
        public CalibrationStatusCommand(ICompositionHost host)
            : base(host)
        {
            UniqueId = "NI.CalibrationToolBarCommands:CalibrationStatus";
        }

        protected override string InProgressText => "Calibrating channels...";

        protected override string SuccessText => "Calibration successful";

        protected override string FailureText => "{0} calibrations failed";

        public override int FailedChannelCount =>
            Host.ActivePefSystemManager().AllChannels.Count(channel => channel.GetMessages().Any(message => message.Severity == MessageSeverity.Error));
    }
}

namespace NationalInstruments.Lumberjack.Core.Commands
{
    public abstract partial class CalibrationStatusCommand
    {
        /// <summary>Raised when the status is to be shown again (its state or text changed).</summary>
        public event EventHandler Refreshed;

        /// <summary>Shows the status again: its state and text are read anew.</summary>
        public void Refresh() => Refreshed?.Invoke(this, EventArgs.Empty);
    }
}

namespace NationalInstruments.Lumberjack.Core.CalibrationToolbar
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using NationalInstruments.CBSCommon.Controls.Factories;
    using NationalInstruments.Lumberjack.Core.Resources;

    /// <summary>
    /// The zero calibration tool bar (any provider's rows that can be zeroed): its label, the button that zeroes the
    /// selected rows, the status and the close button.
    /// </summary>
    public sealed class ZeroCalibrationToolBarCommandStrategy : ICalibrationToolBarCommandStrategy
    {
        private static readonly Lazy<ZeroCalibrationToolBarCommandStrategy> _instance =
            new Lazy<ZeroCalibrationToolBarCommandStrategy>(() => new ZeroCalibrationToolBarCommandStrategy());

        private ZeroCalibrationToolBarCommandStrategy()
        {
        }

        public static ZeroCalibrationToolBarCommandStrategy Instance => _instance.Value;

        public void CreateCommandContentForCalibrationToolBar(ICommandPresentationContext context, ICompositionHost host)
        {
            using (context.AddCalibrationToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(new CalibrationToolBarLabelCommand(), CalibrationToolBarLabelCommand.GetVisualFactory(LocalizedStrings.Zero));
                    context.Add(new CalibrationToolBarZeroCommand(), ToolBarTextButtonFactory.ForToolBar);
                    context.Add(new CalibrationStatusCommand(host), ImageAndTextVisualFactory.ForToolBar);
                }
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.Add(new CloseCalibrationToolBarCommand());
                }
            }
        }

        public IReadOnlyCollection<string> PropertiesCausingRefresh => Array.Empty<string>();

        public void RefreshCommandContent()
        {
        }
    }

    /// <summary>
    /// Zeroes the selected rows that can be zeroed, in one discarded top-level transaction, and waits for the calibration
    /// to complete.
    /// </summary>
    public sealed class CalibrationToolBarZeroCommand : CalibrationToolBarCommand
    {
        public CalibrationToolBarZeroCommand()
            : base(Execute, CanExecute)
        {
            UniqueId = "NI.CalibrationToolBarCommands:CalibrationToolBarZero";
        }

        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            CanExecuteToolBarCalibration<ConfigurableChannelViewModel>(parameter, host, site, LocalizedStrings.Apply, LocalizedStrings.ApplyNChannels,
                channel => channel.CanZeroChannel);

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            ExecuteAsync(host, site).IgnoreAwait();

        private static async Task ExecuteAsync(ICompositionHost host, DocumentEditSite site)
        {
            var channels = site.GetTableViewModel().GetSelectedChannelsOfType<ConfigurableChannelViewModel>().Where(channel => channel.CanZeroChannel).ToList();
            var owner = host.GetActiveChannelProcessingElementSubsystemOwner();
            if (owner == null)
            {
                return;
            }
            owner.TransactionManager.TransactTopLevelAndDiscard("Zero channels", () => channels.ForEach(channel => channel.ZeroChannel()));
            await AwaitCalibrationCompletedAsync(host);
            AutoDismissCalibrationToolBar(host);
        }
    }
}
