/*
 * Exported as an IImportData handler for TDMS files. CanImport rejects files larger than 2^32
 * bytes and shows a message box when it does. ImportDataAsync passes the project and path on to
 * TdmsImportProvider and does not use the cancellation token, which matches CanCancel being false.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <inheritdoc />
    [Export(typeof(IImportData))]
    internal sealed class TdmsDataImporter : IImportData
    {
        /// <inheritdoc />
        public string FileExtension => InternalStringResources.TDMSExtension;

        /// <inheritdoc />
        public bool CanCancel => false;

        /// <inheritdoc />
        public double Weight => 0.2; // A TDMS file import could be quicker than a CLIP import for the time being.

        /// <inheritdoc />
        public bool CanImport(string path)
        {
            // The size is cast to ulong before the comparison. A file of exactly 4,294,967,296
            // bytes still passes; only larger files are rejected.
            if ((ulong)LongPathFile.GetFileSize(path) > LargestFileSizeAllowedToImport)
            {
                NIMessageBox.Show(LocalizedStrings.TooLargeToImportFromTDMSErrorMessage);
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public Task<IEnumerable<Envoy>> ImportDataAsync(Project project, string path, CancellationToken token)
        {
            // The token is not forwarded, so an import cannot be cancelled once it has started.
            return TdmsImportProvider.ImportTdmsFileAsync(project, path);
        }

        /// <summary>
        /// 2^32 is computed as a double and converted, giving 4,294,967,296 bytes.
        /// </summary>
        private static readonly ulong LargestFileSizeAllowedToImport = (ulong)Math.Pow(2, 32);
    }
}
