/*
 * Sets up the distribution files grid: the icon column is pinned to a fixed width, the name column
 * gets a default and a maximum width, and rows get hover, active-cell, editable-cell and combo-box
 * adorners. Only the destination column is made inline-editable, and it edits through a popup.
 * Starting an edit there selects just that row, notifies the files view model, opens the cell
 * editor, and then ends the first grid's edit at once. CellHasPopup and CreateCellPopup both defer
 * to DistributionFilesTableDestinationCellPopup.IsEditorFor to decide which cells get that popup.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Handles the visual appearance of the distribution document files table.
    /// </summary>
    public class DistributionFilesTableBehavior : SctDataGridBehavior
    {
        /// <summary>
        /// The fixed width of the icon column.
        /// </summary>
        public const double IconColumnWidth = 26;

        /// <summary>
        /// The maximum width of the name column.
        /// </summary>
        public const double NameColumnMaxWidth = 540;

        /// <summary>
        /// Default width of the name column.
        /// </summary>
        public const double NameColumnDefaultWidth = 284;

        /// <inheritdoc />
        protected override bool ExtendLastColumnToEdge => true;

        /// <inheritdoc />
        public override ITableCellTemplateProvider CellTemplateProvider { get; } = new DistributionFilesTableCellTemplateProvider();

        /// <summary>
        /// Constructs the behavior.
        /// </summary>
        public DistributionFilesTableBehavior()
        {
            // Clears the base selection adorner manager; selection is instead drawn by the
            // adorners from CreateCellAdorners.
            SelectionAdornerManager = null;
        }

        /// <inheritdoc />
        public override IEnumerable<CellAdorner> CreateCellAdorners(ITable table, System.Windows.UIElement adornedElement)
        {
            // The first three adorners paint selection with the OuterBackground mode; the
            // combo-box adorner keeps its default mode.
            yield return new RowHoverAdorner(table, adornedElement) { SelectionBackgroundColorMode = SelectionBackgroundColorMode.OuterBackground };
            yield return new ActiveCellsAdorner(table, adornedElement) { SelectionBackgroundColorMode = SelectionBackgroundColorMode.OuterBackground };
            yield return new EditableCellsInRowAdorner(table, adornedElement) { SelectionBackgroundColorMode = SelectionBackgroundColorMode.OuterBackground };
            yield return new ComboBoxAdorner(table, adornedElement);
        }

        /// <inheritdoc />
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            // Base settings are applied first so the width limits set below override them.
            base.SetColumnProperties(columnDescriptor, column);
            if (columnDescriptor.Column == DistributionFilesTableDataSource.IconColumnDescriptor.Column)
            {
                // Equal minimum and maximum widths pin the icon column at 26 so it cannot be
                // resized.
                column.MinWidth = IconColumnWidth;
                column.MaxWidth = IconColumnWidth;
            }
            else if (columnDescriptor.Column == DistributionFilesTableDataSource.NameColumnDescriptor.Column)
            {
                // The name column starts at 284 and can be widened up to 540; all other columns
                // keep the base widths.
                column.MaxWidth = NameColumnMaxWidth;
                column.Width = new DataGridLength(NameColumnDefaultWidth);
            }
        }

        /// <inheritdoc />
        protected override bool ColumnIsInlineEditable(IDataColumn column)
        {
            // The destination column is always editable inline, whatever the base rule says; other
            // columns fall back to the base rule.
            if (column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                return true;
            }
            return base.ColumnIsInlineEditable(column);
        }

        /// <inheritdoc />
        protected override void BeginCellEdit(DataGrid dataGrid, ColumnDescriptor columnDescriptor, CellEditEventArgs editEventArgs)
        {
            // Edits on any other column do nothing here, because the base method is never called.
            if (columnDescriptor.Column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                ShowDestinationCellPopup(dataGrid, editEventArgs);
            }
        }

        private void ShowDestinationCellPopup(DataGrid dataGrid, CellEditEventArgs editEventArgs)
        {
            // The row is selected alone before the editor opens, so the view model's selection is
            // the edited row when NotifySelectionChanged publishes it.
            TableViewModel.SelectIndexOnly(editEventArgs.CellIndex.RowIndex);
            // The cast throws if the table view model is not a DistributionFilesTableViewModel.
            var distributionFilesTableViewModel = (DistributionFilesTableViewModel)TableViewModel;
            distributionFilesTableViewModel.NotifySelectionChanged();
            var cell = ScalableConfigurationTable.CreateCell(dataGrid, editEventArgs.CellIndex);
            ScalableConfigurationTable.EditCell(cell);

            // The edit on the first data grid is ended right after EditCell returns, so the grid
            // does not stay in its own edit mode.
            ScalableConfigurationTable.DataGrids.First().EndEdit();
        }

        /// <inheritdoc />
        public override bool CellHasPopup(ICell cell)
        {
            // A cell has a popup exactly when the destination popup reports itself as that cell's
            // editor.
            return DistributionFilesTableDestinationCellPopup.IsEditorFor(cell);
        }

        /// <inheritdoc />
        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Destination cells get the destination popup; every other cell gets whatever the base
            // behavior creates.
            if (DistributionFilesTableDestinationCellPopup.IsEditorFor(cell))
            {
                return new DistributionFilesTableDestinationCellPopup(table, cell);
            }
            return base.CreateCellPopup(table, cell);
        }
    }
}
