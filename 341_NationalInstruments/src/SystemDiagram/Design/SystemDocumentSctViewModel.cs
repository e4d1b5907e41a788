namespace NationalInstruments.SystemDiagram.Design
{
   using NationalInstruments.Controls.Tables;
   using NationalInstruments.Core;
   using NationalInstruments.Restricted.SystemDesigner.Resources;
   using NationalInstruments.SystemDiagram.SourceModel;
   using System.Windows;

   /// <summary>Represents the view model for the system document structure table</summary>
   internal sealed class SystemDocumentSctViewModel : ViewModelBase
    {
        /// <summary>Name of property representing metric information</summary>
        private const string MetricsPropertyName = "Metrics";
        /// <summary>Name of property representing the total number of rows selected</summary>
        private const string NumberSelectedRowsPropertyName = "NumberSelectedRows";

        /// <summary>Represents the metric information about SCT in plan text</summary>
        private string _metrics;
        /// <summary>Represents the text for SCT toolbar</summary>
        private string _numberSelectedRows = "0";
        /// <summary>Turns automated selection to SD on or off</summary>
        private bool _syncSelection;

        /// <summary>
        /// SCT view model.
        /// </summary>
        /// <param name="dataSource">The SCT data source.</param>
        public SystemDocumentSctViewModel(SystemDocumentSctDataSource dataSource)
        {
            TableViewModel = new SystemDocumentSctTableViewModel(dataSource);

            // A saved per-project choice takes priority over the data source's current selection.
            var selectedFilter = SystemDocumentSctUserSetting.GetSavedFilterOption(TableViewModel);
            TableViewModel.SetFilter(selectedFilter ?? dataSource.SelectedFilterOption);

            // A weak listener, so the table view model does not keep this view model alive;
            // updates arrive through HandlePropertyChanged.
            System.ComponentModel.PropertyChangedEventManager.AddListener(TableViewModel, this, "SelectedRowCount");

            if (dataSource.Metrics != null)
            {
                // The metrics subscription is weak as well, and is skipped when the data source
                // has no metrics.
                WeakEventManager<Metrics, MetricsReportedEventArgs>.AddHandler(dataSource.Metrics, MetricsExtensions.MetricsReportedEventName, OnMetricsReported);
            }

            // Set through the property so the table view model is switched on too, not only the
            // field.
            SyncSelection = true;
        }

        /// <summary>Gets the SCT table view model.</summary>
        /// <value>The SCT table view model.</value>
        public SystemDocumentSctTableViewModel TableViewModel { get; }

        /// <summary>Gets the metric information about SCT.</summary>
        /// <value>The metrics.</value>
        public string Metrics
        {
          get
          {
            return _metrics;
          }

          internal set
          {
            if (_metrics != value)
            {
              _metrics = value;
              NotifyPropertyChanged(MetricsPropertyName);
            }
          }
        }

        /// <summary>Gets whether or not to show the metrics based on if there is metric data.</summary>
        /// <value>Whether or not to show the metrics based on if there is metric data.</value>
        public Visibility ShowMetrics => TableViewModel.Metrics != null ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>Gets the total number of selected rows string</summary>
        public string NumberSelectedRows
        {
          get
          {
            // The raw count is inserted into the localized format; the starting value "0" shows
            // the text for zero rows.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.SctItemsSelected, _numberSelectedRows);
          }

          internal set
          {
            if (_numberSelectedRows != value)
            {
              _numberSelectedRows = value;
              NotifyPropertyChanged(NumberSelectedRowsPropertyName);
            }
          }
        }

        /// <summary>
        /// Can Sync Selection with SD
        /// </summary>
        public bool CanSyncSelection => TableViewModel.CanSyncSelection;

        /// <summary>
        /// Gets or sets a value indicating whether to sync selection with SD.
        /// </summary>
        public bool SyncSelection
        {
            get
            {
                return _syncSelection;
            }

            set
            {
                _syncSelection = value;
                this.TableViewModel.SyncSelectionWithSystemDiagramDocument = _syncSelection;
            }
        }

        /// <inheritdoc />
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "SelectedRowCount")
            {
                // The invariant culture gives a plain digit string, which NumberSelectedRows then
                // places into the localized text.
                NumberSelectedRows = TableViewModel.SelectedRowCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            // Still passed to the base class so its own property handling runs after the count
            // update.
            base.HandlePropertyChanged(sender, args);
        }

        private void OnMetricsReported(object sender, MetricsReportedEventArgs e)
        {
            // Only the timers' reports update the text; other report types are ignored.
            if (e.ReportType == MetricsReportType.Timers)
            {
                Metrics = e.Timers.ToMetricsString();
            }
        }
    }
}
