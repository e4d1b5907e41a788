/*
 * Writes a CSV report of the hardware rows in a system document table. GetColumns keeps only the
 * listed columns, in their listed order. GetRowIfIncluded keeps only rows whose kind is hardware.
 * WriteDataRow inserts a separator before each top-level item, except when it is the first data
 * row, so each root's group stays together.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
	internal sealed class CsvHardwareReportGenerator : CsvSctReportGenerator
	{
		/// <summary>
		/// Columns missing from the table are skipped, so a report can have fewer than these seven
		/// columns.
		/// </summary>
		private static XName[] ColumnOrder { get; } =
		{
			PathColumn.ColumnName,
			SystemDocumentSctColumnManager.TreeColumnName,
			HardwareSctColumnDefinitions.HardwareProductFamilyColumn.Name,
			Symbols.ModelName.FullyQualifiedName,
			DiscoverySymbols.VendorName.FullyQualifiedName,
			DiscoverySymbols.HardwareAlias.FullyQualifiedName,
			DiscoverySymbols.SerialNumber.FullyQualifiedName,
		};

		public CsvHardwareReportGenerator(StreamWriter streamWriter) : base(streamWriter)
		{
		}

		protected override IEnumerable<ColumnDescriptor> GetColumns(IEnumerable<ColumnDescriptor> allColumns)
		{
			// Order columns
			foreach (var column in ColumnOrder)
			{
				// If two columns share a name, only the first one found is used.
				var columnDescriptor = allColumns.Where(c => c.Column.Name == column).FirstOrDefault();

				if (columnDescriptor != null)
				{
					yield return columnDescriptor;
				}
			}
		}

		protected override IRowContent GetRowIfIncluded(int row, ContentSctViewModel sctViewModel)
		{
			var rowContent = (SystemDocumentSctRowContent) ((SystemDocumentSctTableViewModel)sctViewModel).SystemDocumentSctDataSource.UnderlyingRows[row];
			// A null kind gives null through ?., which is not true, so that row is left out along
			// with every non-hardware row.
			return rowContent.Kind?.IsKind<HardwareKind>() == true ? rowContent : null;
		}

		protected override void WriteDataRow(IEnumerable<string> cellValues, IRowContent rowContent)
		{
			// Example: top-level A, its child B, then top-level C writes A, B, a separator, then
			// C.
			if (((SystemDocumentSctRowContent)rowContent).Content.Parent == null && !IsFirstDataRow)
			{
				WriteRowSeparator();
			}

			base.WriteDataRow(cellValues, rowContent);
		}
	}
}
