/*
 * Drives a data grid for a system document table. The behavior supplies cell templates and
 * tree-column text popups, sets up drag-drop on the tree column when the table view model supports
 * it, and listens to the bound group view model's rows through a weak event. A row change only
 * raises a flag; the next periodic Update on the UI thread asks the group view model to recompute
 * row style types and then clears the grid's virtualization cache. The group view model gives flat
 * tables default styles, and gives trees family styles for top-level rows and alternating bands
 * for child rows, switching band whenever the slot name changes or is missing. It also lets
 * FilterColumn accept a column only when no filter description's column filter rejects it, and
 * after sorting a single-filter tree view it moves the tree column to the front and hides the path
 * column.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class SystemDocumentSctDataGridBehavior : ShellSctDataGridBehavior
    {
        private ITableCellTemplateProvider _templateProvider;
        /// <summary>
        /// Stays null unless OnAttached finds drag-drop support, and EnableDragDrop reports exactly
        /// that null check.
        /// </summary>
        private IEnumerable<DragDropColumn> _dragDropColumns;
        /// <summary>
        /// Set by ReceiveWeakEvent when the bound rows change, and cleared by Update only after the
        /// restyle has run.
        /// </summary>
        private bool _needsToUpdateRowStyleTypes;

        public override ITableCellTemplateProvider CellTemplateProvider
        {
            get
            {
                // Built once on first request and then reused, so it stays bound to the table view
                // model that existed at that moment.
                if (_templateProvider == null)
                {
                    _templateProvider = new SystemDiagramTableCellTemplateProvider(SystemDocumentSctTableViewModel);
                }
                return _templateProvider;
            }
        }

        /// <summary>
        /// Assigned only in OnAttached when drag-drop is supported; otherwise it stays null, and
        /// CreateDragDropHandler returns that null.
        /// </summary>
        public IDragDropHandler SystemDocumentSctDragDropHandler { get; private set; }

        protected override bool EnableDragDrop => _dragDropColumns != null;

        /// <summary>
        /// Falls back to an empty sequence so callers can enumerate even when drag-drop was never
        /// set up.
        /// </summary>
        protected override IEnumerable<DragDropColumn> DragDropColumns => _dragDropColumns ?? Enumerable.Empty<DragDropColumn>();

        protected override bool ExtendLastColumnToEdge => true;

        /// <summary>
        /// These are hard casts, so they throw InvalidCastException if the base properties hold a
        /// different view model type.
        /// </summary>
        private SystemDocumentSctTableGroupViewModel SystemDocumentSctTableGroupViewModel => (SystemDocumentSctTableGroupViewModel)TableGroupViewModel;
        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)TableViewModel;

        private SystemDocumentSctDataSource SystemDocumentSctDataSource =>
            SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;

        protected override void OnAttached()
        {
            // The drag-drop fields are filled before base.OnAttached runs, so EnableDragDrop and
            // CreateDragDropHandler already report them during the base attach.
            if (SystemDocumentSctTableViewModel.SupportsDragDrop)
            {
                var systemDocumentSctColumnManager = SystemDocumentSctDataSource.ColumnManager;
                // Only the tree column of the data source's column manager is registered for
                // drag-drop.
                _dragDropColumns = new []
                {
                    new DragDropColumn(systemDocumentSctColumnManager.TreeColumn)
                };

                SystemDocumentSctDragDropHandler = new SystemDocumentSctDragDropHandler(this);
            }

            base.OnAttached();
        }

        protected override void BindToGroupViewModel(TableGroupViewModel newViewModel, TableGroupViewModel oldViewModel)
        {
            // Unhooks the old rows before rebinding so a replaced group view model no longer
            // raises the restyle flag, then hooks the new rows after the base binding.
            if (oldViewModel != null)
            {
                CollectionChangedEventManager.RemoveListener(oldViewModel.Rows, this);
            }

            base.BindToGroupViewModel(newViewModel, oldViewModel);

            if (newViewModel != null)
            {
                CollectionChangedEventManager.AddListener(newViewModel.Rows, this);
            }
        }

        // We need to update the row styles when rows are added.
        // We could make a radically more complicated process that would compare rows and
        // only update style of moved, deleted, and added rows but that would be a lot of complexity.
        // Unfortunately we also can't take the insert or remove and say no need to check every other row
        // because the user could have expanded a row and be inserting its children.
        // So instead I decided to batch updates to row styles. This takes less than a millisecond and
        // provides much better feedback to the user when mutating many rows at once.
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only changes from the currently bound group's Rows set the flag; every event,
            // matching or not, is still passed on to the base handler.
            if (
                managerType == typeof(CollectionChangedEventManager)
                && Equals(sender, TableGroupViewModel.Rows)
            )
            {
                _needsToUpdateRowStyleTypes = true;
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        public override void Update(PeriodicUpdateCondition condition)
        {
            base.Update(condition);
            // Off the UI thread the flag stays set, and the restyle waits for a later Update on
            // the dispatcher thread. Because the flag is reset only after the work succeeds, a
            // throw in SetRowStyleTypes leaves it set, so the next Update retries.
            if (_needsToUpdateRowStyleTypes && UIDispatcher.CheckAccess())
            {
                SystemDocumentSctTableGroupViewModel.SetRowStyleTypes();
                DataGrid.ClearVirtualizationCache();
                _needsToUpdateRowStyleTypes = false;
            }
        }

        protected override IDragDropHandler CreateDragDropHandler()
        {
            return SystemDocumentSctDragDropHandler;
        }

        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Editable tree-column cells get the tree text box popup; every other cell uses the
            // base popup.
            if (IsEditableTreeColumnCell(cell))
            {
                return new SystemDocumentSctTreeTextBoxPopup(table, cell);
            }
            return base.CreateCellPopup(table, cell);
        }
    }

    internal class SystemDocumentSctTableGroupViewModel : TableGroupViewModel<IRowContent>
    {
        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)TableViewModel;

        private SystemDocumentSctDataSource SystemDocumentSctDataSource =>
            SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;

        public SystemDocumentSctTableGroupViewModel(
            TableViewModel tableViewModel,
            GroupDescription groupDescription,
            IDataSource<IRowContent> dataSource,
            Func<IRowContent, TableRowViewModel<IRowContent>> rowViewModelGenerator)
            : base(tableViewModel, groupDescription, dataSource, rowViewModelGenerator)
        {
            // Styles are computed at construction, so rows have style types before the behavior's
            // first batched update.
            SetRowStyleTypes();
        }

        public void SetRowStyleTypes()
        {
            // A table counts as a tree when any visible column wraps a TreeColumn.
            if (HasTreeColumn)
            {
                SetRowStyleTypesForTree();
            }
            else
            {
                SetRowStyleTypesForFlatTable();
            }
        }

        public bool HasTreeColumn => VisibleColumns.Any(c => c.Column is TreeColumn);

        private void SetRowStyleTypesForFlatTable()
        {
            // Only RowStyleType is reset here, and SetSelectedRowStyleTypes does nothing without a
            // tree column, so flat rows show no selected style from this class.
            foreach (SystemDocumentSctTableRowViewModel tableRowViewModel in Rows.Cast<SystemDocumentSctTableRowViewModel>())
            {
                tableRowViewModel.RowStyleType = RowStyleType.Default;
            }
        }

        /// <summary>
        /// Consider rows P (top level), A (slot X), B (X), C (Y), D (no slot). A top-level row
        /// forces the flag to true, so A toggles it to false (Even), B keeps false (Even), C
        /// toggles to true (Odd), and D toggles to false (Even).
        /// </summary>
        private void SetRowStyleTypesForTree()
        {
            bool isWhiteLoadSlot = false;
            string lastSlotName = null;

            foreach (SystemDocumentSctTableRowViewModel tableRowViewModel in Rows.Cast<SystemDocumentSctTableRowViewModel>())
            {
                var slotName = GetSlotName(tableRowViewModel);
                if (slotName == null || slotName != lastSlotName)
                {
                    isWhiteLoadSlot = !isWhiteLoadSlot;
                }
                lastSlotName = slotName;

                if (tableRowViewModel.Parent == null)
                {
                    tableRowViewModel.RowStyleType = tableRowViewModel.UnselectedRowStyleType = RowStyleType.Family;
                    tableRowViewModel.SelectedRowStyleType = RowStyleType.FamilySelection;
                    isWhiteLoadSlot = true; // Since the default is white, it must be made gray.
                }
                else
                {
                    if (isWhiteLoadSlot)
                    {
                        tableRowViewModel.RowStyleType = tableRowViewModel.UnselectedRowStyleType = RowStyleType.RelatedChildOdd;
                    }
                    else
                    {
                        tableRowViewModel.RowStyleType = tableRowViewModel.UnselectedRowStyleType = RowStyleType.RelatedChildEven;
                    }
                    tableRowViewModel.SelectedRowStyleType = RowStyleType.ChildSelection;
                }
            }
            // Every row was just reset to its unselected style, so the old selection is passed as
            // empty and only the current selection gets the selected style.
            SetSelectedRowStyleTypes(Enumerable.Empty<DataRowRange>(), SelectedRowRanges);
        }

        public void SetSelectedRowStyleTypes(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            if (HasTreeColumn)
            {
                // Old rows revert first and new rows are styled second, so a row that is in both
                // selections ends with the selected style.
                UpdateRows(oldSelection.Indices(), (SystemDocumentSctTableRowViewModel row) => row.RowStyleType = row.UnselectedRowStyleType);
                UpdateRows(newSelection.Indices(), (SystemDocumentSctTableRowViewModel row) => row.RowStyleType = row.SelectedRowStyleType);
            }
        }

        private void UpdateRows(IEnumerable<int> indices, Action<SystemDocumentSctTableRowViewModel> updateRowAction)
        {
            foreach (int index in indices)
            {
                // Indices are resolved through the table view model, and indices with no row view
                // model are skipped.
                var rowViewModel = (SystemDocumentSctTableRowViewModel)TableViewModel.GetRowViewModel(index);
                if (rowViewModel != null)
                {
                    updateRowAction(rowViewModel);
                }
            }
        }

        private string GetSlotName(SystemDocumentSctTableRowViewModel row)
        {
            if (row == null)
            {
                return null;
            }

            // A row without content takes its parent's slot name, climbing until a row has
            // content; a missing parent, or a parent of another type, yields null.
            var systemModelContent = row.Content;
            if (systemModelContent == null)
            {
                return GetSlotName(row.Parent as SystemDocumentSctTableRowViewModel);
            }

            // Returns the last SlotKind item in AncestorContent's order, or null when there is
            // none.
            var slotContents = row.Content.AncestorContent.OfKind<SlotKind>();
            var lastSlot = slotContents.LastOrDefault();
            return lastSlot?.Name;
        }

        protected override bool FilterColumn(IDataColumn column)
        {
            // With no filter descriptions, every column passes.
            return TableViewModel.FilterDescriptions.All(fd =>
                fd.ColumnFilter == null || fd.ColumnFilter(column));
        }

        public override void RowsSorted()
        {
            base.RowsSorted();

            if (IsFilteredInTreeMode())
            {
                ShowTreeColumn();
            }
        }

        /// <summary>
        /// Requires a filtered tree view that is not in flat filter mode, with exactly one filter
        /// description that belongs to one of the data source's filter options.
        /// </summary>
        private bool IsFilteredInTreeMode() => TableViewModel.IsFiltered
                                               && !SystemDocumentSctDataSource.IsFlatFilterMode
                                               && TableViewModel.IsTree
                                               && TableViewModel.FilterDescriptions.HasExactly(1)
                                               && SystemDocumentSctDataSource.FilterOptions.Any(
                                                   f => f.FilterDescription == TableViewModel.FilterDescriptions.First());

        private void ShowTreeColumn()
        {
            // Nothing happens when the tree column descriptor is already first; otherwise it is
            // inserted at the front, the path column is removed, and the sort direction change is
            // raised.
            if (VisibleColumns.FirstOrDefault() != TreeColumnDescriptor)
            {
                VisibleColumns.Insert(0, TreeColumnDescriptor);

                HidePathColumn();

                OnSortDirectionChanged();
            }
        }

        private void HidePathColumn()
        {
            VisibleColumns.Remove(SystemDocumentSctColumnManager.PathColumnDescriptor);
        }
    }
}
