using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ExternalCode.Resources;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Data viewer behavior for DotNetInterface source table.
    /// </summary>
    internal class DotNetInterfaceSourceTableBehavior : SctDataViewerBehavior
    {
        public static readonly string SelectedToExportPropertyName = "SelectedToExport";
        public static readonly string AllowSelectionToExportName = "AllowSelectionToExport";

        #region Public Members

        /// <summary>
        /// Indicates if the last column of the source table should extend to the right hand edge of the grid.
        /// </summary>
        protected override bool ExtendLastColumnToEdge => true;

        /// <summary>
        /// This property is used to provide a column specific cell template to display '...' button on column.
        /// </summary>
        public override ISctCellTemplateProvider CellTemplateProvider { get; } = new DotNetTypeSelectionCellControlTemplateProvider();

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true if the given row is editable; otherwise returns false.
        /// </summary>
        /// <param name="column">IDataColumn</param>
        /// <remarks>Overrides the base implementation to allow editing of all cells</remarks>
        protected override bool ColumnIsInlineEditable(IDataColumn column)
        {
            // In .NET data source only the column containing the Name(Tree) is editable, so if the current column contains
            // Name(Tree), we would make it editable
            if (ExternalLibraryDataSource.NameTreeColumnDescriptor.Column == column)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the properties of the given column a using its linked column descriptor.
        /// </summary>
        /// <param name="columnDescriptor">Column descriptor for the column.</param>
        /// <param name="column">Column in source data table.</param>
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, NationalInstruments.Controls.DataGridTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);

            if (Equals(columnDescriptor, ExternalLibraryDataSource.NameTreeColumnDescriptor))
            {
                // The name column takes the remaining width with no upper limit.
                column.Width = new DataViewerLength(1.0, DataViewerLengthUnitType.Star);
                column.MaxWidth = double.MaxValue;
            }
        }

        /// <summary>
        /// Gets meta-data corresponding to the given column descriptor.
        /// </summary>
        /// <param name="columnDescriptor">Columns descriptor.</param>
        /// <returns>Enumerable collection of property descriptors</returns>
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            var properties = base.GetColumnPropertyDescriptors(columnDescriptor);
            // The export checkbox properties are attached to the Name(Tree) column only.
            if (ExternalLibraryDataSource.NameTreeColumnDescriptor == columnDescriptor)
            {
                properties = properties.Concat(
                    new[]
                    {
                        CreateSelectedToExportPropertyDescriptor(),
                        CreateAllowSelectionToExportPropertyDescriptor()
                    });
            }

            return properties;
        }

        private static PropertyDescriptor CreateSelectedToExportPropertyDescriptor()
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(SelectedToExportPropertyName,
                row => GetSelectedToExportPropertyValue(row),
                (row, columnValue) => SetSelectedToExportPropertyValue(row, columnValue));
        }

        private static object GetSelectedToExportPropertyValue(SctRowViewModel row)
        {
            if (row is DotNetContentTableRowViewModel dotNetRow)
            {
                return dotNetRow.SelectedToExport;
            }
            // Rows that are not .NET content rows report false, so they show as not selected.
            return false;
        }

        private static void SetSelectedToExportPropertyValue(SctRowViewModel row, object columnValue)
        {
            if (row is DotNetContentTableRowViewModel dotNetRow)
            {
                // A nullable bool, so null can stand for a mixed state.
                dotNetRow.SelectedToExport = (bool?)columnValue;
            }
        }

        private static PropertyDescriptor CreateAllowSelectionToExportPropertyDescriptor()
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(AllowSelectionToExportName,
                row => GetAllowSelectionToExportPropertyValue(row));
        }

        private static object GetAllowSelectionToExportPropertyValue(SctRowViewModel row)
        {
           // Non-.NET rows make this throw a NullReferenceException, unlike the SelectedToExport
           // getter.
           return (row as DotNetContentTableRowViewModel).AllowSelectionToExport;
        }
        #endregion
    }
}
