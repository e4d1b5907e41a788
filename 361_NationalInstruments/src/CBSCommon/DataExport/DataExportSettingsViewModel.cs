/*
 * View model for a manual CSV export of one data file. The constructor takes the rate from the
 * settings manager and proposes a CSV path next to the data file. ConfigurationCommitting saves
 * the rate back to the manager and asks the shared ICsvExportService to export. It then records a
 * usage count that tells backup exports apart from normal ones. CreateAdditionalCommandContent
 * adds a numeric rate box bound to CsvFileDataRateCommand.
 */
using NationalInstruments.CBSCommon.Services;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represents the viewModel for Csv file settings of data export
    /// </summary>
    public class DataExportSettingsViewModel : CsvExportSettingsViewModel
    {
        #region Fields
        /// <summary>
        /// The data file to export; it is passed to the service as the only element of the source
        /// array.
        /// </summary>
        private readonly string _fullFileName;
        /// <summary>
        /// Only decides which usage counter is recorded on commit.
        /// </summary>
        private readonly bool _isBackup;
        private readonly ICompositionHost _host;
        private readonly DataExportSettingsManager _manager;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportSettingsViewModel"/> class.
        /// </summary>
        public DataExportSettingsViewModel(ICompositionHost host, string fullFileName, bool isBackup, DataExportSettingsManager manager)
        {
            _host = host;
            _fullFileName = fullFileName;
            _isBackup = isBackup;
            _manager = manager;
            // The manager is dereferenced here, so it must not be null.
            CsvDataFileRate = _manager.SampleRate;
            // An empty suffix keeps the base name, for example a folder's run.tdms becomes run.csv
            // in the same folder.
            CsvFilePath = DataFileHelpers.ToCsvFilePath(fullFileName, string.Empty);
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Internal so the command handlers in DataExportCommands can read and write it.
        /// </summary>
        internal double CsvDataFileRate { get; set; } 

        #endregion
        #region Methods

        /// <summary>
        /// Passes the selected Csv export settings to service to complete the data export.
        /// </summary>
        public override void ConfigurationCommitting()
        {

            // The rate is saved before the export call, so it stays saved even if the export
            // throws.
            _manager.SampleRate = CsvDataFileRate;
            var exportService = _host.GetSharedExportedValue<ICsvExportService>();
            // The source and target arrays are paired by index, one file to one CSV path.
            exportService.ExportFiles(new[] {_fullFileName}, new[] { CsvFilePath }, CsvDataFileRate);

            if (_isBackup)
            {
                CoreEventSource.Log.RecordUsageCount("FLEXLOGGER_DATAEXPORT_CSV_MANUALLY_BACKUP");
            }
            else
            {
                CoreEventSource.Log.RecordUsageCount("FLEXLOGGER_DATAEXPORT_CSV_MANUALLY");
            }
        }

        /// <summary>
        /// Create vm for the additional content in data export control.
        /// </summary>
        protected override void CreateAdditionalCommandContent(ICommandPresentationContext context)
        {
            {
                // csv export data file rate
                AddLabeledControl(context,
                    label: DataExportCommands.CsvFileDataRateCommand.LabelTitle,
                    data: new ShellCommandInstance(DataExportCommands.CsvFileDataRateCommand, this),
                    visual: new ErrorVisualFactory(new NumericTextBoxFactory(SolvaNia.Double,
                        new NationalInstruments.Controls.Range<double>(DataExportSettingsManager.MinSampleRate, DataExportSettingsManager.MaxSampleRate))
                    {
                        ShowButtons = false,
                        Width = 100
                    }, false)
                    {
                        // The box accepts rates between DataExportSettingsManager.MinSampleRate
                        // (0.005) and MaxSampleRate (1,000,000), set by the range given to the
                        // factory above.
                        LabelOrientation = Orientation.Horizontal,
                        IsForConfigurationPane = false,
                        CreateLabel = false,
                        VerticalAlignmentWrapped = VerticalAlignment.Center,
                        HorizontalAlignmentWrapped = HorizontalAlignment.Left
                    });
            }
        }
        #endregion
    }
}
