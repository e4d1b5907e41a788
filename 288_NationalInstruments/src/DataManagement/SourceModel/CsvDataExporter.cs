/*
 * Provides a CSV exporter through MEF composition for data elements whose type is set and
 * supported by DataEnumeratorFactory. Export first awaits the element's value and builds an
 * enumerator for it. It then moves to a background worker and writes the enumerator's output
 * through a CsvWriter into a newly created UTF-8 file. I/O failures are rewrapped with a localized
 * message that names the element and path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    [System.ComponentModel.Composition.Export(typeof(IExportData))]
    internal sealed class CsvDataExporter : IExportData
    {
        public string Identifier => "CSV";

        public string Format => LocalizedStrings.CSV;

        public string FileExtension => CsvConstants.DefaultFileExtension;

        public string FileFilter => CsvConstants.FileNameFilterDescription;

        public bool CanExport(IDataElementInfo dataElement)
        {
            // Both checks must pass; an unset type is rejected before the factory is asked.
            return !dataElement.DataType.IsUnset() && DataEnumeratorFactory.SupportsType(dataElement.DataType);
        }

        public async Task ExportDataAsync(IDataElement dataElement, ICompositionHost host, string exportLocation, CancellationToken token)
        {
            var dataElementName = dataElement.Name;
            // The name and value are read before the switch to the background worker; the name is
            // kept for the error message.
            var enumerator = DataEnumeratorFactory.GetDataEnumerator(await dataElement.GetValueAsync(), false);
            await ActivityHelpers.ContinueOnBackground(host, AsyncTaskPriorityToken.WorkerNormal);
            try
            {
                // The using block disposes the writer even when writing throws.
                using (var writer = new CsvWriter(new StreamWriter(LongPathFile.Create(exportLocation), Encoding.UTF8)))
                {
                    ExportData(enumerator, writer);
                }
            }
            catch(IOException ex)
            {
                // Only IOException is rewrapped, and the original is kept as the inner exception.
                // The element name and export location are the format arguments.
                throw new IOException(String.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.CouldNotExport + "\n\n" + LocalizedStrings.FileLockedorAccessDenied,
                    dataElementName, exportLocation), ex);
            }
        }

        internal void ExportData(IDataEnumerator enumerator, CsvWriter csvWriter)
        {
            // A null enumerator writes nothing, so the created file is left empty.
            if (enumerator != null)
            {
                enumerator.WriteDataToFile(csvWriter);
            }
        }

        #region IExportData2

        public bool CanCancel => false;

        public double Weight => 0.50;

        #endregion
    }
}
