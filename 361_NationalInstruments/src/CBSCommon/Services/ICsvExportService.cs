using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Services
{
    /// <summary>
    /// Export the select file(s) into csv files.
    /// </summary>
    public interface ICsvExportService
    {
        /// <summary>
        /// Export the selected files.
        /// </summary>
        /// <param name="filePaths">Files selected for export.</param>
        /// <param name="exportSampleRate">Down sample data with this sample rate. -1 indicates 
        /// not to change the sample rate.</param>
        void ExportFiles(IEnumerable<string> filePaths, double exportSampleRate);

        /// <summary>
        /// Export the selected files.
        /// </summary>
        /// <param name="filePaths">Files selected for export.</param>
        /// <param name="destinationBasePaths">Destination paths, the same length as filePaths.</param>
        /// <param name="exportSampleRate">Down sample data with this sample rate. -1 indicates 
        /// not to change the sample rate.</param>
        void ExportFiles(IEnumerable<string> filePaths, IEnumerable<string> destinationBasePaths, double exportSampleRate);

        /// <summary>
        /// Cancels an export in progress.
        /// </summary>
        void CancelExport();
    }
}
