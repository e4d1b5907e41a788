/*
 * Writes a CSV report restricted to hardware rows, using a fixed subset and order of columns. The
 * base generator takes its columns from GetColumns and asks GetRowIfIncluded about each row. It
 * then writes the included rows through WriteDataRow, which this class extends to put a blank line
 * between root system configurations.
 */
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   /// <summary>
   /// CSV report generator for Hardware level only.
   /// </summary>
    internal class CsvHardwareReportGenerator : CsvSctReportGenerator
    {
        /// <summary>
        /// Output column order; names not present among the table's columns are skipped, not
        /// written empty.
        /// </summary>
        private static XName[] ColumnOrder { get; } =
        {
            PathColumn.ColumnName,
            SystemDocumentSctColumnManager.TreeColumnName,
            HardwareSctColumnDefinitions.HardwareProductFamilyColumn.Name,
            Symbols.ModelName.FullyQualifiedName,
            DiscoverySymbols.VendorName.FullyQualifiedName,
            DiscoverySymbols.HardwareAlias.FullyQualifiedName,
            DiscoverySymbols.SerialNumber.FullyQualifiedName
        };

        public CsvHardwareReportGenerator(StreamWriter streamWriter)
            : base(streamWriter)
        {
        }

        protected override IEnumerable<ColumnDescriptor> GetColumns(IEnumerable<ColumnDescriptor> allColumns)
        {
            foreach (var column in ColumnOrder)
            {
                // Takes the first descriptor whose column name matches; later duplicates are
                // ignored.
                var descriptor = allColumns.Where(c => c.Column.Name == column).FirstOrDefault();
                if (descriptor != null)
                {
                    yield return descriptor;
                }
            }
        }

        protected override IRowContent GetRowIfIncluded(int row, ContentTableViewModel table)
        {
            // Casts assume the table is a SystemDocumentSctTableViewModel whose underlying rows
            // are SystemDocumentSctRowContent, indexed by the same row number.
            var rowContent = (SystemDocumentSctRowContent)((SystemDocumentSctTableViewModel)table).SystemDocumentSctDataSource.UnderlyingRows[row];
            // A null Kind counts as not hardware, so such rows are excluded by returning null.
            if (!(rowContent.Kind?.IsKind<HardwareKind>() ?? false))
                return null;

            return rowContent;
        }

        protected override void WriteDataRow(IEnumerable<string> cellValues, IRowContent rowContent)
        {
            // A root row is one whose content has no parent; the IsFirstDataRow check keeps the
            // report from starting with a blank line.
            var isRootRow = ((SystemDocumentSctRowContent)rowContent).Content.Parent == null;
            if (isRootRow && !IsFirstDataRow)
            {
                // One blank line between root system configurations.
                WriteRowSeparator();
            }

            base.WriteDataRow(cellValues, rowContent);
        }
    }
}
