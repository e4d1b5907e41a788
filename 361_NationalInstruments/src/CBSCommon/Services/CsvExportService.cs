using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CBSCommon.DataExport;
using NationalInstruments.CBSCommon.RecordedFileManager;
using NationalInstruments.Composition;

namespace NationalInstruments.CBSCommon.Services
{
    // Written new (no part implements ICsvExportService; the data export settings dialog and the data files pane's
    // cancel command ask the host for it): exports each channel group of each TDMS file to a CSV file beside the
    // destination, in the format of the user's data export preferences, and tells the file operations service when each
    // CSV file is started and done, so the data files pane lists it while it is written.

    /// <summary>
    /// Exports TDMS files to CSV files in the background.
    /// </summary>
    [Export(typeof(ICsvExportService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CsvExportService : ICsvExportService
    {
        private readonly ICompositionHost _host;
        private CancellationTokenSource _cancellation = new CancellationTokenSource();

        /// <summary>Initializes a new instance of the <see cref="CsvExportService"/> class.</summary>
        /// <param name="host">The composition host.</param>
        [ImportingConstructor]
        public CsvExportService(ICompositionHost host)
        {
            _host = host;
        }

        /// <inheritdoc />
        public void ExportFiles(IEnumerable<string> filePaths, double exportSampleRate)
        {
            var files = filePaths.ToList();
            ExportFiles(files, files.Select(file => DataFileHelpers.ToCsvFilePath(file, string.Empty)).ToList(), exportSampleRate);
        }

        /// <inheritdoc />
        public void ExportFiles(IEnumerable<string> filePaths, IEnumerable<string> destinationBasePaths, double exportSampleRate)
        {
            var token = _cancellation.Token;
            var settings = CsvFormatSettings.FromDataExportPreferences();
            var operations = _host.GetSharedExportedValue<FileAndProjectOperationsService>();
            foreach (var pair in filePaths.Zip(destinationBasePaths, (file, destination) => new { file, destination }).ToList())
            {
                Task.Run(() => Export(pair.file, pair.destination, exportSampleRate, settings, operations, token));
            }
        }

        /// <inheritdoc />
        public void CancelExport()
        {
            var cancellation = Interlocked.Exchange(ref _cancellation, new CancellationTokenSource());
            cancellation.Cancel();
        }

        /// <summary>
        /// Exports each channel group of a TDMS file to its CSV file: the destination itself for a file of one group, else
        /// the destination's name followed by "_" and the group's name.
        /// </summary>
        private static void Export(string file, string destination, double exportSampleRate, CsvFormatSettings settings, FileAndProjectOperationsService operations, CancellationToken token)
        {
            var groups = DataFileHelpers.GetChannelGroupsNames(file).ToList();
            foreach (var group in groups)
            {
                var csvFile = DataFileHelpers.ToCsvFilePath(destination, groups.Count > 1 ? "_" + group : string.Empty);
                operations.HandleFileOperation(csvFile, FileOperationType.ExportingStarted);
                try
                {
                    CsvExport.ExportTdmsFileChannelGroupToCsv(file, csvFile, group, exportSampleRate, settings, token);
                }
                finally
                {
                    operations.HandleFileOperation(csvFile, FileOperationType.OperationCompleted);
                }
            }
        }
    }
}
