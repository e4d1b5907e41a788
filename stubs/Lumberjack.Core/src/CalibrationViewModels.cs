// Stand-in for the data-logging program's core: the I/O table's channel rows as the calibration tool bar's
// commands see them (all rows, the selected rows), the tool bar's command base (a calibration is enabled for the
// selected rows that can take it, labelled with their count; the tool bar dismisses itself once a calibration is done),
// the calibration status command and the calibration details column, written from the calls of the DAQmx provider
// (371) only. The host's progress dialog is absent: the calibration is awaited without it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The I/O table of an edit site: the channel rows of the processing elements that give the table channels, and
    /// the rows the site's selection holds.
    /// </summary>
    public sealed class IOTableViewModel : NationalInstruments.Controls.Tables.ViewModel.ContentSctViewModel
    {
        private readonly DocumentEditSite _site;

        public IOTableViewModel(DocumentEditSite site)
            : base(new IOTableDataSource(site?.Host))
        {
            _site = site;
        }

        /// <summary>The table's rows, and the transactions that change what they show.</summary>
        public IOTableDataSource TableDataSource => (IOTableDataSource)DataSource;

        private IEnumerable<ConfigurableChannelViewModel> AllChannels =>
            _site?.Host?.GetSharedExportedValueOrDefault<ProcessingElementChannelProvider>()?.GetChannelProviders().SelectMany(p => p.Channels)
            ?? Enumerable.Empty<ConfigurableChannelViewModel>();

        public IEnumerable<T> GetAllChannelsOfType<T>() => AllChannels.OfType<T>().ToList();

        public IEnumerable<T> GetSelectedChannelsOfType<T>() =>
            (_site?.ActiveSelection ?? Enumerable.Empty<IViewModel>()).OfType<T>().ToList();

        /// <summary>Makes <paramref name="channels"/> the site's selection.</summary>
        public void SelectChannelsInTable<T>(IEnumerable<T> channels)
            where T : IViewModel
        {
            var selectionTool = SelectionToolViewModel.GetSelectionTool(_site?.ActiveDocumentEditor);
            var addToSelection = false;
            foreach (var channel in channels)
            {
                selectionTool?.SelectItem(channel, addToSelection);
                addToSelection = true;
            }
        }
    }

    /// <summary>
    /// The rows of the I/O table; a change the table makes runs in the transactions of the active channel
    /// specification's processing elements.
    /// </summary>
    public sealed class IOTableDataSource : NationalInstruments.Controls.Tables.Model.ContentDataSource
    {
        private readonly ICompositionHost _host;

        public IOTableDataSource(ICompositionHost host)
        {
            _host = host;
        }

        public SourceModel.ITransactionManager TransactionManager => _host?.GetActiveChannelProcessingElementSubsystemOwner()?.TransactionManager;
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    public static class IOTableViewModelExtensions
    {
        /// <summary>The I/O table of the edit site.</summary>
        public static IOTableViewModel GetTableViewModel(this DocumentEditSite site) => new IOTableViewModel(site);
    }

    /// <summary>The calibrations the tool bar runs.</summary>
    public enum CalibrationCommandType
    {
        Offset,
        CalculateShuntGain,
    }

    /// <summary>
    /// A command of the calibration tool bar: it runs on the selected rows that can take its calibration, and is
    /// labelled with their count.
    /// </summary>
    public abstract class CalibrationToolBarCommand : ShellRelayCommand
    {
        protected CalibrationToolBarCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// Whether the selection holds a row of type <typeparamref name="T"/> that can take the calibration; the
        /// command's text becomes <paramref name="singleLabel"/> for one such row, else <paramref name="countLabel"/>
        /// with their count.
        /// </summary>
        protected static bool CanExecuteToolBarCalibration<T>(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site,
            string singleLabel, string countLabel, Func<T, bool> canCalibrate)
        {
            if (site == null || IsToolBarWaitingForAutoDismiss(host) || IsCalibrationInProgress(host))
            {
                return false;
            }
            var count = site.GetTableViewModel().GetSelectedChannelsOfType<T>().Count(canCalibrate);
            if (parameter is TextCommandParameter textParameter)
            {
                textParameter.Text = count == 1 ? singleLabel : string.Format(System.Globalization.CultureInfo.CurrentCulture, countLabel, count);
            }
            return count > 0;
        }

        /// <summary>Whether the tool bar waits to dismiss itself after a calibration.</summary>
        protected static bool IsToolBarWaitingForAutoDismiss(ICompositionHost host) =>
            host?.GetCalibrationModeEnvoyService()?.WaitingForAutoDismiss ?? false;

        private static bool IsCalibrationInProgress(ICompositionHost host) =>
            host?.GetCalibrationStateObserverEnvoyService()?.CalibrationInProgress ?? false;

        /// <summary>Closes the calibration tool bar.</summary>
        protected static void AutoDismissCalibrationToolBar(ICompositionHost host)
        {
            var service = host?.GetCalibrationModeEnvoyService();
            if (service == null)
            {
                return;
            }
            service.WaitingForAutoDismiss = true;
            service.UpdateToolBarStrategyAndRefreshDocumentAsync(null).IgnoreAwait();
            service.WaitingForAutoDismiss = false;
        }

        /// <summary>Shows the host's progress of a calibration (the host's dialog is absent here).</summary>
        protected static void ShowCalibrationProgressBarDialog(ICompositionHost host, DocumentEditSite site, CalibrationCommandType commandType)
        {
        }

        /// <summary>Shows the host's note that a calibration runs (the host's dialog is absent here).</summary>
        protected static void ShowCalibrationInProgressDialog(ICompositionHost host, DocumentEditSite site)
        {
        }

        /// <summary>Completes once no calibration runs.</summary>
        protected static async Task AwaitCalibrationCompletedAsync(ICompositionHost host)
        {
            while (IsCalibrationInProgress(host))
            {
                await Task.Delay(50).ConfigureAwait(true);
            }
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>
    /// The calibration tool bar's status: the text of a running calibration, or of its result (its failures counted by
    /// the provider).
    /// </summary>
    public abstract partial class CalibrationStatusCommand : ShellRelayCommand
    {
        protected CalibrationStatusCommand(ICompositionHost host)
        {
            Host = host;
        }

        public ICompositionHost Host { get; }

        protected abstract string InProgressText { get; }

        protected abstract string SuccessText { get; }

        /// <summary>The text of failed calibrations, with their count.</summary>
        protected abstract string FailureText { get; }

        public abstract int FailedChannelCount { get; }

        /// <summary>The state the status shows: "InProgress", "Failed" or "Succeeded".</summary>
        public string State =>
            (Host?.GetCalibrationStateObserverEnvoyService()?.CalibrationInProgress ?? false) ? "InProgress"
            : FailedChannelCount > 0 ? "Failed" : "Succeeded";

        /// <summary>The status's text.</summary>
        public string StatusText =>
            State == "InProgress" ? InProgressText
            : State == "Failed" ? string.Format(System.Globalization.CultureInfo.CurrentCulture, FailureText, FailedChannelCount) : SuccessText;
    }

    /// <summary>
    /// The info tip of a calibration status: the text given for the status's state, none for another state.
    /// </summary>
    public sealed class CalibrationStatusDynamicInfoTipBehavior : DynamicInfoTipCommandBehavior
    {
        private readonly CalibrationStatusCommand _command;

        public CalibrationStatusDynamicInfoTipBehavior(CalibrationStatusCommand command, IReadOnlyDictionary<string, string> stateToInfoTip)
            : base(stateToInfoTip)
        {
            _command = command;
        }

        public override string GetInfoTipState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            _command.State;
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The column of a channel's row that shows its last calibrations; <see cref="Update"/> reads them again.
    /// </summary>
    public sealed class CalibrationDetailsAttributeViewModel : IOTable.BaseAttributeViewModel
    {
        public const string AttributeName = "CalibrationDetails";

        private readonly CalibrationToolbar.ICalibrationDetailsProvider _provider;
        private object _value;

        public CalibrationDetailsAttributeViewModel(CalibrationToolbar.ICalibrationDetailsProvider provider)
            : base(AttributeName)
        {
            _provider = provider;
            IsReadOnly = true;
            Update();
        }

        public override object CurrentValueAsObject
        {
            get { return _value; }
            set { }
        }

        public override Type ValueType => typeof(string);

        /// <summary>Reads the provider's calibrations again: one line each, its name, value and time.</summary>
        public void Update()
        {
            _value = string.Join(Environment.NewLine, (_provider?.CalibrationDetailsCollection ?? Array.Empty<ChannelSpecification.CalibrationDetails>())
                .Select(d => d.CalibrationName + ": " + d.GetFormattedValueWithUnit(CBSCommon.MeasurementValueFormatter.DoubleFormattingMode.None) + " (" + d.FormattedLocalTimeStamp + ")"));
            OnPropertyChanged(nameof(CurrentValueAsObject));
        }
    }
}
