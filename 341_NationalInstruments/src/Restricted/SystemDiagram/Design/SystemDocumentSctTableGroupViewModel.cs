using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Manages the content and behavior of an sct view.
    /// </summary>
    internal class SystemDocumentSctTableGroupViewModel : TableGroupViewModel<IRowContent>
    {
        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel =>
            (SystemDocumentSctTableViewModel)TableViewModel;

        private SystemDocumentSctDataSource SystemDocumentSctDataSource => SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;

        /// <summary>
        /// Initializes a new <see cref="SystemDocumentSctTableGroupViewModel"/>
        /// </summary>
        /// <param name="tableViewModel">The view model that owns this group.</param>
        /// <param name="groupDescription">The description associated with this group.</param>
        /// <param name="dataSource">The data source to use for rows.</param>
        /// <param name="rowViewModelGenerator">A function to generate view models for rows.</param>
        public SystemDocumentSctTableGroupViewModel(
            TableViewModel tableViewModel,
            GroupDescription groupDescription,
            IDataSource<IRowContent> dataSource,
            Func<IRowContent, TableRowViewModel<IRowContent>> rowViewModelGenerator)
            : base(tableViewModel, groupDescription, dataSource, rowViewModelGenerator)
        {
            // Rows styled at construction; callers must call SetRowStyleTypes again when the rows
            // or the tree column visibility change.
            SetRowStyleTypes();
        }

        /// <summary>
        /// Assigns a category of row style to every row in this table group
        /// </summary>
        public void SetRowStyleTypes()
        {
            if (HasTreeColumn)
            {
                SetRowStyleTypesForTree();
            }
            else
            {
                SetRowStyleTypesForFlatTable();
            }
        }

        /// <summary>
        /// True only while a tree column is visible, so hiding it switches styling to the flat
        /// table scheme.
        /// </summary>
        public bool HasTreeColumn => VisibleColumns.Any(c => c.Column is TreeColumn);

        private void SetRowStyleTypesForFlatTable()
        {
            // Throws if any row is not a SystemDocumentSctTableRowViewModel.
            foreach (var rowViewModel in Rows.Cast<SystemDocumentSctTableRowViewModel>())
            {
                rowViewModel.RowStyleType = RowStyleType.Normal;
            }
        }

        /// <summary>
        /// Consecutive child rows sharing a slot share a shading; each slot change flips it, so
        /// slots alternate. A root row resets the flag to true, so the first child after a root
        /// flips to plain unless it has the same slot name as the root.
        /// </summary>
        private void SetRowStyleTypesForTree()
        {
            // Set the tree into alternating row layers for every slot, child modules included.
            var background = false;
            string lastSlotName = null;

            foreach (var rowViewModel in Rows.Cast<SystemDocumentSctTableRowViewModel>())
            {
                var slotName = GetSlotName(rowViewModel);

                // A null slot name always flips, so consecutive rows without a slot alternate one
                // by one.
                if (slotName == null || slotName != lastSlotName)
                {
                    background = !background;
                }

                lastSlotName = slotName;

                // Root rows get their own styles and do not take part in the alternation.
                if (rowViewModel.Parent == null)
                {
                    rowViewModel.RowStyleType = rowViewModel.UnselectedRowStyleType = RowStyleType.TreeRootRow;
                    rowViewModel.SelectedRowStyleType = RowStyleType.SelectedTreeRootRow;
                    background = true;
                    continue;
                }

                rowViewModel.RowStyleType = rowViewModel.UnselectedRowStyleType = background
                    ? RowStyleType.SubtreeBackgroundRow
                    : RowStyleType.SubtreeRow;

                rowViewModel.SelectedRowStyleType = RowStyleType.SelectedSubtreeRow;
            }

            // SelectedRowRanges always gets sorted prior to this function being called.
            SetSelectedRowStyleTypes(Enumerable.Empty<DataRowRange>(), SelectedRowRanges);
        }

        /// <summary>
        /// Updates all the rows matching the old selection to reset to the unselected row
        /// style types. Then updates all the rows matching the new selection to the selected
        /// row style type.
        /// </summary>
        /// <param name="oldSelection">The existing selection.</param>
        /// <param name="newSelection">The new selection to be made.</param>
        public void SetSelectedRowStyleTypes(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            // In a flat table selection styling is left untouched.
            if (HasTreeColumn)
            {
                // Old selection is cleared first so rows in both ranges end up selected.
                UpdateRows(
                    oldSelection.Indices(),
                    row => row.RowStyleType = row.UnselectedRowStyleType);

                UpdateRows(
                    newSelection.Indices(),
                    row => row.RowStyleType = row.SelectedRowStyleType);
            }
        }

        private void UpdateRows(IEnumerable<int> indices, Action<SystemDocumentSctTableRowViewModel> updateRowAction)
        {
            foreach (var index in indices)
            {
                var row = (SystemDocumentSctTableRowViewModel)TableViewModel.GetRowViewModel(index);
                // Rows without a view model are skipped.
                if (row != null)
                    updateRowAction(row);
            }
        }

        /// <summary>
        /// A row without content uses its parent's slot; the innermost slot ancestor wins, and null
        /// means no slot was found.
        /// </summary>
        private string GetSlotName(SystemDocumentSctTableRowViewModel row)
        {
            if (row == null)
            {
                return null;
            }

            if (row.Content == null)
            {
                return GetSlotName(row.Parent as SystemDocumentSctTableRowViewModel);
            }

            return row.Content.AncestorContent
                .OfKind<SlotKind>()
                .LastOrDefault()?.Name;
        }

        /// <summary>Filters the table columns.</summary>
        protected override bool FilterColumn(IDataColumn column)
        {
            // A column is shown only if every filter with a column filter accepts it.
            return ((TableViewModel)TableViewModel).FilterDescriptions.All(
                fd => fd.ColumnFilter == null || fd.ColumnFilter(column));
        }

        /// <inheritdoc />
        public override void RowsSorted()
        {
            base.RowsSorted();

            if (IsFilteredInTreeMode())
            {
                ShowTreeColumn();
            }
        }

        private bool IsFilteredInTreeMode()
        {
            // Only a single filter that is one of the data source's own filter options, applied in
            // tree mode outside flat filter mode, forces the tree column back.
            if (!(TableViewModel.IsFiltered && !SystemDocumentSctDataSource.IsFlatFilterMode
                  && TableViewModel.IsTree && TableViewModel.FilterDescriptions.HasExactly(1)))
            {
                return false;
            }

            var firstFilterDescription = TableViewModel.FilterDescriptions.First();
            return SystemDocumentSctDataSource.FilterOptions.Any(
                f => ReferenceEquals(f.FilterDescription, firstFilterDescription));
        }

        private void ShowTreeColumn()
        {
            // Inserts only when the tree column is not already first, so repeated sorts do not add
            // it twice.
            if (VisibleColumns.FirstOrDefault() != TreeColumnDescriptor)
            {
                VisibleColumns.Insert(0, TreeColumnDescriptor);
                // The path column is dropped while the tree column is shown in its place.
                HidePathColumn();
                // Update metadata and presentation that relies on TableColumnOrder and VisibleColumns
                OnSortDirectionChanged();
            }
        }

        private void HidePathColumn()
        {
            VisibleColumns.Remove(SystemDocumentSctColumnManager.PathColumnDescriptor);
        }
    }
}
