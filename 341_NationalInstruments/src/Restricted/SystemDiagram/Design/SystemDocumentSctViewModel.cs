using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Windows;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Controls the table content and metrics for a <see cref="SystemDocumentSctView"/>.
    /// </summary>
    public class SystemDocumentSctViewModel : ViewModelBase
    {
        private const string MetricsPropertyName = "Metrics";
        private const string NumberSelectedRowsPropertyName = "NumberSelectedRows";
        private const string SelectedRowCountPropertyName = "SelectedRowCount";

        private string _metrics;
        private bool _syncSelection;
        /// <summary>
        /// Held as the raw count text; the getter wraps it in the localized "items selected"
        /// format, so the initial value shows as zero items.
        /// </summary>
        private string _numberSelectedRows = "0";

        /// <summary>
        /// Creates a new <see cref="SystemDocumentSctViewModel"/>.
        /// </summary>
        /// <param name="dataSource">The <see cref="SystemDocumentSctDataSource"/> that is the source of sct data.</param>
        public SystemDocumentSctViewModel(SystemDocumentSctDataSource dataSource)
        {
            TableViewModel = new SystemDocumentSctTableViewModel(dataSource);
            // A saved filter option takes precedence; the data source's selected option is used
            // only when none was saved.
            var option = SystemDocumentSctUserSetting.GetSavedFilterOption(TableViewModel);
            TableViewModel.SetFilter(option ?? dataSource.SelectedFilterOption);

            // Only SelectedRowCount changes are routed to HandlePropertyChanged; the weak listener
            // lets the table view model outlive this view model without keeping it alive.
            PropertyChangedEventManager.AddListener(TableViewModel, this, SelectedRowCountPropertyName);

            // Anything using the debug features should be a dev only menu item so this
            // at worst would crash when a dev is debugging the sct view
            if (dataSource.Metrics != null)
            {
                // Subscribed weakly so the metrics source does not keep this view model alive;
                // without metrics nothing is subscribed and Metrics stays null.
                WeakEventManager<Metrics, MetricsReportedEventArgs>.AddHandler(
                    dataSource.Metrics,
                    MetricsExtensions.MetricsReportedEventName,
                    OnMetricsReported);
            }

            // Set through the property so the table view model starts with selection syncing on.
            SyncSelection = true;
        }

        /// <summary>The SCT Table View Model.</summary>
        public SystemDocumentSctTableViewModel TableViewModel { get; }

        /// <summary>Metrics about the performance of the table.</summary>
        public string Metrics
        {
            get { return _metrics; }
            internal set
            {
                if (_metrics != value)
                {
                    _metrics = value;
                    NotifyPropertyChanged(MetricsPropertyName);
                }
            }
        }

        /// <summary>
        /// Whether the SCT viewer should show metrics.
        /// </summary>
        /// <value>
        /// If this SCT viewer was set up to gather performance metrics, set to <see cref="Visibility.Visible"/>.  
        /// Otherwise, set to <see cref="Visibility.Collapsed"/>.
        /// </value>
        public Visibility ShowMetrics
        {
            get
            {
                // Follows the table view model's metrics rather than the data source's, so it is
                // collapsed whenever the table has no metrics.
                return TableViewModel.Metrics == null ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>The number of items in the highlighted range.</summary>
        public string NumberSelectedRows
        {
            get { return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SctItemsSelected, _numberSelectedRows); }
            internal set
            {
                if (_numberSelectedRows != value)
                {
                    _numberSelectedRows = value;
                    NotifyPropertyChanged(NumberSelectedRowsPropertyName);
                }
            }
        }

        /// <summary>True if the SCT can synchronize its selection with the system diagram document.</summary>
        public bool CanSyncSelection => TableViewModel.CanSyncSelection;

        /// <summary>Synchronizes SCT selection with System Diagram document selection.</summary>
        public bool SyncSelection
        {
            get { return _syncSelection; }
            set
            {
                _syncSelection = value;
                // Always forwarded, even when unchanged, and no change notification is raised for
                // SyncSelection itself.
                TableViewModel.SyncSelectionWithSystemDiagramDocument = _syncSelection;
            }
        }

        /// <inheritdoc/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == SelectedRowCountPropertyName)
            {
                // Invariant culture keeps the stored count free of culture digits; only the outer
                // format string is culture-specific.
                NumberSelectedRows = TableViewModel.SelectedRowCount.ToString(CultureInfo.InvariantCulture);
            }
            // The base handler still runs for every property, including SelectedRowCount.
            base.HandlePropertyChanged(sender, args);
        }

        private void OnMetricsReported(object sender, MetricsReportedEventArgs e)
        {
            // Only virtualization reports update the shown metrics; other report types are
            // ignored.
            if (e.ReportType == MetricsReportType.Virtualization)
            {
                Metrics = e.Timers.ToMetricsString();
            }
        }
    }
}
