using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Services
{
    /// <summary>
    /// Represents the csv export service interface.
    /// </summary>
    public interface ICsvExportService
    {
        /// <summary>
        /// Exports the data files as csv in the same folder as the data file.
        /// </summary>
        /// <param name="filePaths">file paths.</param>
        /// <param name="exportSampleRate">the export sample rate.</param> 
        void ExportFiles(IEnumerable<string> filePaths, double exportSampleRate);

        /// <summary>
        /// Exports the data files as csv in the folders specified by destinationBasePaths.  The files will be split up with a number to indicate the order of the files.
        /// </summary>
        /// <param name="filePaths">file paths.</param>
        /// <param name="destinationBasePaths">the destination base paths.</param>
        /// <param name="exportSampleRate">the export sample rate.</param>
        void ExportFiles(IEnumerable<string> filePaths, IEnumerable<string> destinationBasePaths, double exportSampleRate);

        /// <summary>
        /// Cancels the CSV export.
        /// </summary>
        void CancelExport();
    }
}
