/*
 * Drives the distribution files table: rows are produced by a factory that wraps each
 * DistributionFileTableRowContent in a DistributionFilesTableRowViewModel, and table selection is
 * mirrored to the group's edit control. Selection changes in the table push the selected member
 * items to the edit control, while document selection changes in the designer may clear the table
 * selection. Row removal keeps a nearby row selected and detaches the removed rows from their view
 * model events. The add and remove document handler methods are meant to be called in pairs.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using System.Windows;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionFilesTableViewModel : ContentSctViewModel
    {
        /// <summary>
        /// The factory is invoked by the base class for each row; it needs this view model and its
        /// row contents to be the file table types, since it casts both.
        /// </summary>
        public DistributionFilesTableViewModel(DistributionFilesTableDataSource dataSource)
            : base(dataSource, (t, c) => GenerateTableRowViewModels(t, c))
        {
        }

        private static DistributionFilesTableRowViewModel GenerateTableRowViewModels(SctViewModel<IRowContent> sctViewModel, IRowContent rowContent)
        {
            var distributionFilesTableViewModel = (DistributionFilesTableViewModel)sctViewModel;
            return new DistributionFilesTableRowViewModel(
                (DistributionFileTableRowContent)rowContent,
                distributionFilesTableViewModel.DataSource,
                distributionFilesTableViewModel);
        }

        public DistributionFilesTableDataSource DataSource => (DistributionFilesTableDataSource)ContentDataSource;

        public DistributionGroupViewModel DistributionGroupViewModel => DataSource.DistributionGroupViewModel;

        /// <summary>
        /// Gets the distribution items of the selected rows (the item each selected file row stands for).
        /// </summary>
        private IEnumerable<DistributionItemViewModel> GetSelectedViewModels() =>
            SelectedRowRanges.Indices().Select(index => ((DistributionFilesTableRowViewModel)GetRowViewModel(index)).RowContent.AssociatedItem);

        public override void RowsRemoved(IRowContent[] removedRows, int[] indices)
        {
            // The last selected index is read before the base removal, which changes the
            // selection; afterwards it is clamped to the new end, so removing rows 3..4 of 5 with
            // row 4 selected selects row 2. Nothing is reselected if the base kept a selection.
            int lastSelectedRowIndex = (SelectedRowRanges.Any()) ? SelectedRowRanges.Indices().Last() : -1;
            base.RowsRemoved(removedRows, indices);
            if (lastSelectedRowIndex >= 0 && TotalRowCount > 0 && !SelectedRowRanges.Any())
            {
                int selectedIndex = Math.Min(lastSelectedRowIndex, TotalRowCount - 1);
                this.SelectIndexOnly(selectedIndex);
            }

            // Detaching runs after the base removal; casting a null row yields null, so the
            // conditional call skips it.
            foreach (var row in removedRows)
            {
                ((DistributionFileTableRowContent)row)?.RowRemoved();
            }
        }

        /// <summary>
        /// The base handler runs first so the selection is already updated when it is forwarded to
        /// the edit control.
        /// </summary>
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            NotifySelectionChanged();
        }

        internal void NotifySelectionChanged()
        {
            var editControl = DistributionGroupViewModel.EditControl;

            // Without an edit control the selection is not forwarded.
            editControl?.NotifySelectionChanged(GetSelectedViewModels());
        }

        /// <summary>
        /// Registers on the edit control's designer; with no edit control yet, nothing is
        /// registered, and a later RemoveDocumentSelectionChangedHandler has nothing to remove.
        /// </summary>
        internal void AddDocumentSelectionChangedHandler()
        {
            var editControl = DistributionGroupViewModel.EditControl;
            if (editControl != null)
            {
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

        /// <summary>
        /// The edit control decides whether the table selection should be dropped; event args of
        /// another type reach it as null, and a null edit control counts as false.
        /// </summary>
        private void HandleDocumentSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var editControl = DistributionGroupViewModel.EditControl;
            if (editControl?.ShouldClearSelection(routedEventArgs as SelectionGroupChangedEventArgs, GetSelectedViewModels()) == true)
            {
                ClearSelection();
            }
        }
    }
}
