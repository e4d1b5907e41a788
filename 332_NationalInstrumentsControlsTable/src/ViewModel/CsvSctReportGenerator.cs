using System.Collections.Generic;
using System.IO;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Generates a CSV report for an SCT 
    /// </summary>
    public class CsvSctReportGenerator : SctReportGenerator
    {
        /// <summary>
        /// Gets a value indicating whether we are writing the first data
        /// row in the report.
        /// </summary>
        protected bool IsFirstDataRow { get; private set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvSctReportGenerator"/> class.
        /// </summary>
        /// <param name="streamWriter">Stream to write the report to</param>
        public CsvSctReportGenerator(StreamWriter streamWriter)
        {
            // The generator owns this CsvWriter and disposes it in DisposeManagedResources.
            Writer = new CsvWriter(streamWriter);
        }

        /// <summary>
        /// Gets the writer to write the CSV file
        /// </summary>
        protected CsvWriter Writer { get; }

        /// <summary>
        /// Writes the column header names
        /// <param name="headerNames">Header names</param>
        /// </summary>
        protected override void WriteColumnHeaders(IEnumerable<string> headerNames)
        {
            // Headers, data rows and metadata all pass true as the second argument, while the row
            // separator passes none.
            Writer.WriteMultipleElementLine(headerNames, true);
        }

        /// <summary>
        /// Writes a data row
        /// </summary>
        /// <param name="cellValues">Cell values</param>
        /// <param name="rowContent">Row represented by the cell values</param>
        protected override void WriteDataRow(IEnumerable<string> cellValues, IRowContent rowContent)
        {
            Writer.WriteMultipleElementLine(cellValues, true);
            // The flag is cleared after the first data row and never set back to true for this
            // generator.
            IsFirstDataRow = false;
        }

        /// <summary>
        /// Writes a meta data row
        /// </summary>
        /// <param name="metadata">Meta data</param>
        protected override void WriteMetadata(string metadata)
        {
            Writer.WriteSingleElementLine(metadata, true);
        }

        /// <summary>
        /// Writes an empty line into the CSV file
        /// </summary>
        public override void WriteRowSeparator()
        {
            Writer.WriteSingleElementLine(string.Empty);
        }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // The writer is disposed before the base class releases its own resources.
            Writer.Dispose();
            base.DisposeManagedResources();
        }
    }
}
