/*
 * Customizes the distribution files table: it fixes the icon column's width, caps and sizes the
 * name column, and opens popup editors for the Output and Destination columns. Editing flows from
 * BeginCellEdit to ShowCellPopup, which selects the row, builds the cell and opens its editor.
 * CellHasPopup and CreateCellPopup then supply either a non-editable combo box or the destination
 * popup. Columns are identified by comparing against the static descriptors shared with the data
 * source.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionFilesTableBehavior : ShellSctDataViewerBehavior
    {
        /// <summary>
        /// Used as both minimum and maximum width, so the icon column cannot be resized.
        /// </summary>
        public const double IconColumnWidth = 26d;
        public const double NameColumnMaxWidth = 540d;
        /// <summary>
        /// Initial name width; the user may widen it up to NameColumnMaxWidth (284 up to 540).
        /// </summary>
        public const double NameColumnDefaultWidth = 284d;

        public override ISctCellTemplateProvider CellTemplateProvider { get; } = new DistributionFilesTableCellTemplateProvider();

        protected override bool ExtendLastColumnToEdge => true;

        public override double FocusVisualOpacity => 0.0;

        private DistributionFilesTableViewModel DistributionFilesTableViewModel => (DistributionFilesTableViewModel)SctViewModel;

        public DistributionFilesTableBehavior()
        {
            SelectionAdornerManager = null;
        }

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);

            // Equal min and max widths pin the icon column, and the early return skips the
            // name-column check.
            if (columnDescriptor.Column == DistributionFilesTableDataSource.IconColumnDescriptor.Column)
            {
                column.MinWidth = IconColumnWidth;
                column.MaxWidth = IconColumnWidth;
                return;
            }

            if (columnDescriptor.Column == DistributionFilesTableDataSource.NameColumnDescriptor.Column)
            {
                column.MaxWidth = NameColumnMaxWidth;
                column.Width = new System.Windows.Controls.DataGridLength(NameColumnDefaultWidth);
            }
        }

        protected override bool ColumnIsInlineEditable(IDataColumn column)
        {
            // Both columns are declared read-only in the data source, yet they are reported
            // inline-editable here so that editing begins and BeginCellEdit can open their popups.
            if (IsOutputColumn(column) || IsDestinationColumn(column))
            {
                return true;
            }

            return base.ColumnIsInlineEditable(column);
        }

        protected override void BeginCellEdit(DataViewer dataViewer, ColumnDescriptor columnDescriptor,
            CellEditEventArgs editEventArgs)
        {
            if (IsOutputColumn(columnDescriptor.Column))
            {
                // The Output popup is opened as a scheduled UI activity rather than immediately,
                // and the task is not awaited, so BeginCellEdit returns before the popup appears.
                DistributionFilesTableViewModel.DistributionGroupViewModel.Host.GetSharedExportedValue<ScheduledActivityManager>()
                .RunUIActivityAsync("ShowCellPopup", () =>
                {      
                    ShowCellPopup(dataViewer, editEventArgs);
                })
                .IgnoreAwait(nameof(BeginCellEdit));
                return;
            }
            if (IsDestinationColumn(columnDescriptor.Column))
            {
                // Unlike Output, the Destination popup opens synchronously within the edit call.
                ShowCellPopup(dataViewer, editEventArgs);
            }
        }

        /// <summary>
        /// Selects only the edited row and raises the view model's selection notification before
        /// building the cell, so the popup works against that row. It then ends the edit on the
        /// first data viewer, and First throws if the table has no data viewers.
        /// </summary>
        private void ShowCellPopup(DataViewer dataViewer, CellEditEventArgs editEventArgs)
        {
            SctViewModel.SelectIndexOnly(editEventArgs.CellIndex.RowIndex);
            DistributionFilesTableViewModel.NotifySelectionChanged();
            SctDataViewerCell cell = ScalableConfigurationTable.CreateCell(dataViewer, editEventArgs.CellIndex);
            ScalableConfigurationTable.EditCell(cell);
            ScalableConfigurationTable.DataViewers.First().EndEdit();
        }

        public override bool CellHasPopup(ICell cell)
        {
            // A cell has a popup when either editor claims it; otherwise the base behavior
            // decides.
            return ComboBoxPopup.IsEditorFor(cell) || DistributionFilesTableDestinationCellPopup.IsEditorFor(cell) ||
                   base.CellHasPopup(cell);
        }

        public override ICellPopup CreateCellPopup(IScalableConfigurationTable table, ICell cell)
        {
            if (ComboBoxPopup.IsEditorFor(cell))
            {
                // The combo box only lets the user pick from its list; typing a value is not
                // allowed.
                return new ShellSctComboBoxCellPopup(table, cell)
                {
                    IsComboBoxEditable = false,
                };
            }

            if (DistributionFilesTableDestinationCellPopup.IsEditorFor(cell))
            {
                return new DistributionFilesTableDestinationCellPopup(table, cell);
            }

            return base.CreateCellPopup(table, cell);
        }

        private static bool IsDestinationColumn(IDataColumn column)
        {
            return column == DistributionFilesTableDataSource.DestinationDescriptor.Column;
        }

        private static bool IsOutputColumn(IDataColumn column)
        {
            return column == DistributionFilesTableDataSource.OutputColumnDescriptor.Column;
        }
    }
}
