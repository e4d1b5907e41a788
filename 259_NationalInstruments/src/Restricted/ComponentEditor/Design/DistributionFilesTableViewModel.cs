using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Represents how the collection of distribution items are to appear in a table.
    /// </summary>
    public partial class DistributionFilesTableViewModel : ContentTableViewModel
    {
        /// <summary>
        /// Instantiates a new <see cref="DistributionFilesTableViewModel"/>.
        /// </summary>
        /// <param name="dataSource">The data source for all the distribution items.</param>
        public DistributionFilesTableViewModel(DistributionFilesTableDataSource dataSource)
            : base(dataSource, (tableViewModel, rowContent) =>
                GenerateTableRowViewModels((DistributionFilesTableViewModel)tableViewModel, (DistributionFileTableRowContent)rowContent))
        {
        }

        private static DistributionFilesTableRowViewModel GenerateTableRowViewModels(
            TableViewModel<IRowContent> tableViewModel,
            IRowContent rowContent)
        {
            // The constructor's factory already casts both arguments, so these casts only fail if
            // the method is reused with other table or row types.
            DistributionFilesTableViewModel castedTableViewModel = (DistributionFilesTableViewModel)tableViewModel;
            return new DistributionFilesTableRowViewModel((DistributionFileTableRowContent)rowContent, castedTableViewModel.DataSource, castedTableViewModel);
        }

        /// <summary>
        /// Gets the data source responsible for backing this table view model.
        /// </summary>
        public new DistributionFilesTableDataSource DataSource
        {
            // The cast holds because the constructor only accepts
            // DistributionFilesTableDataSource.
            get { return (DistributionFilesTableDataSource)base.ContentDataSource; }
        }

        /// <summary>
        /// Gets the DistributionGroupViewModel that contains this DistributionFilesTableViewModel.
        /// </summary>
        public DistributionGroupViewModel DistributionGroupViewModel
        {
            get { return DataSource.DistributionGroupViewModel; }
        }

        /// <inheritdoc />
        public override void RowsRemoved(IRowContent[] removedRows, int[] indices)
        {
            // Capture the selection before the rows are removed, because the Table V2 is unaware of this, and won't adjust the selection automatically.
            // Setting selection with LINQ - Any&Last
            var selectedIndex = SelectedRowRanges.Any() ? SelectedRowRanges.Indices().Last() : -1;

            //Base method will clear the selection if selected row no longer exists.
            base.RowsRemoved(removedRows, indices);

            // Nothing is reselected if no row was selected, the base kept a selection, or the table is now empty. The old
            // index is clamped to the last row. Example: with 5 rows, removing selected index 4
            // leaves 4 rows, so index 3 is selected.
            if (selectedIndex >= 0 && TotalRowCount > 0 && !SelectedRowRanges.Any())
            {
                var newIndex = Math.Min(selectedIndex, TotalRowCount - 1);
                this.SelectIndexOnly(newIndex);
            }
        }

        /// <inheritdoc />
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            // The edit control is notified only after base has applied the new selection, so
            // GetSelectedViewModels sees it.
            NotifySelectionChanged();
        }

        internal void NotifySelectionChanged()
        {
            var editControl = DistributionGroupViewModel.EditControl;
            // With no edit control, the selection change is not forwarded anywhere.
            editControl?.NotifySelectionChanged(GetSelectedViewModels());
        }

        internal void AddDocumentSelectionChangedHandler()
        {
            var editControl = DistributionGroupViewModel.EditControl;
            if (editControl != null)
            {
                // Pair every add with RemoveDocumentSelectionChangedHandler on the same designer.
                // Removal only happens while EditControl is non-null.
                DocumentEditControl.AddSelectionChangedHandler(editControl.Designer, HandleDocumentSelectionChanged);
            }
        }

        internal void RemoveDocumentSelectionChangedHandler()
        {
            var editControl = DistributionGroupViewModel.EditControl;
            if (editControl != null)
            {
                DocumentEditControl.RemoveSelectionChangedHandler(editControl.Designer, HandleDocumentSelectionChanged);
            }
        }

        private void HandleDocumentSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // A missing edit control counts as false, and the table selection is kept.
            if (DistributionGroupViewModel.EditControl?.ShouldClearSelection(routedEventArgs as SelectionGroupChangedEventArgs, GetSelectedViewModels()) ?? false)
            {
                // Clear the table selection, even though the selection will later be updated via the event we've received after this method executes
                ClearSelection();
            }
        }
    }
}
