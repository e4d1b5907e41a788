using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Shades tree rows by slot and brings the tree column back when filtering in tree mode.
    /// </summary>
    internal sealed class SystemDocumentSctGroupViewModel : SctGroupViewModel<IRowContent>
    {
        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)SctViewModel;

        private NationalInstruments.SystemDiagram.SourceModel.SystemDocumentSctDataSource SystemDocumentSctDataSource => SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;

        public SystemDocumentSctGroupViewModel(
            SctViewModel sctViewModel,
            GroupDescription groupDescription,
            IDataSource<IRowContent> dataSource,
            Func<IRowContent, SctRowViewModel<IRowContent>> rowViewModelGenerator) : base(sctViewModel, groupDescription, dataSource, rowViewModelGenerator)
        {
            SetRowStyleTypes();
        }

        public void SetRowStyleTypes()
        {
            // Tree mode shades rows by slot; a flat table gives every row the standard style.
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
            foreach (var row in Rows.Cast<SystemDocumentSctRowViewModel>())
            {
                row.RowStyleType = RowStyleType.Default;
            }
        }

        private void SetRowStyleTypesForTree()
        {
            bool isDarkerColor = false;
            string previousSlot = null;
            foreach (var row in Rows.Cast<SystemDocumentSctRowViewModel>())
            {
                string currentSlot = GetSlotName(row);
                // A change of slot flips the shade, so neighbouring slot groups alternate. A null
                // slot always flips, so consecutive rows without a slot also alternate.
                if (currentSlot == null || currentSlot != previousSlot)
                {
                    isDarkerColor = !isDarkerColor;
                }

                previousSlot = currentSlot;

                //We need to update these two properites in case slots are not selected or not filtered.
                //We also need to keep track of it because, the rows will onlt be updated on
                //Selection changed/ Filtering.
                if (row.Parent == null)
                {
                    // Top-level rows get the out-of-group style and reset the toggle, so the first
                    // slot under them flips to the odd shade.
                    row.RowStyleType = row.UnselectedRowStyleType = RowStyleType.Root;
                    row.SelectedRowStyleType = RowStyleType.RootSelected;
                    isDarkerColor = true;
                }
                else
                {
                    if (isDarkerColor)
                    {
                        row.RowStyleType = row.UnselectedRowStyleType = RowStyleType.ChildBlue;
                    }
                    else
                    {
                        row.RowStyleType = row.UnselectedRowStyleType = RowStyleType.ChildWhite;
                    }
                    row.SelectedRowStyleType = RowStyleType.ChildSelected;
                }
            }
            // Reapplies the selected style to the current selection, since the loop above
            // overwrote RowStyleType on every row.
            SetSelectedRowStyleTypes(Enumerable.Empty<DataRowRange>(), this.SelectedRowRanges);
        }

        public void SetSelectedRowStyleTypes(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            if (HasTreeColumn)
            {
                // Deselected rows are restored before selected rows are styled, so a row in both
                // sets ends up with the selected style.
                UpdateRows(oldSelection.Indices(), (row) => row.RowStyleType = row.UnselectedRowStyleType);
                UpdateRows(newSelection.Indices(), (row) => row.RowStyleType = row.SelectedRowStyleType);
            }
        }

        private void UpdateRows(IEnumerable<int> indices, Action<SystemDocumentSctRowViewModel> updateRowAction)
        {
            foreach (var rowIndex in indices)
            {
                var row = (SystemDocumentSctRowViewModel)SctViewModel.GetRowViewModel(rowIndex);
                // Indices with no row view model are skipped.
                if (row != null)
                {
                    updateRowAction(row);
                }
            }
        }

        private string GetSlotName(SystemDocumentSctRowViewModel row)
        {
            // The last row that has null content would always be parent-most. (Ex: DesktopHost) Hence, if we encounter a null content then return that parent content.
            if (row == null)
            {
                return null;
            }
            if(row.Content is null)
            {
                // Recurses up through parents until a row has content; a null parent ends the walk
                // with no slot.
                return GetSlotName(row.Parent as SystemDocumentSctRowViewModel);
            }
            // The last slot ancestor is used when several exist; no slot ancestor gives null.
            return row.Content.AncestorContent.OfKind<SlotKind>().LastOrDefault()?.Name;
        }

        protected override bool FilterColumn(IDataColumn column)
        {
            //The filter check is done on the column but this doesnt break because this will always be called
            //after filter option is selected and hence will evaluate all column descriptors.
            return SctViewModel.FilterDescriptions.All(fd => fd.ColumnFilter == null || fd.ColumnFilter(column));
        }

        public override void RowsSorted()
        {
            base.RowsSorted();

            // On a filter of Name/Parameter/Value, show the Tree column 
            if (IsFilteredInTreeMode())
            {
                ShowTreeColumn();
            }
        }

        private bool IsFilteredInTreeMode()
        {
            // True only for a single filter in tree mode that is one of the data source's own
            // filter options.
            return SctViewModel.IsFiltered && 
                    //Check if any filter option is selected.
                    !SystemDocumentSctDataSource.IsFlatFilterMode &&
                   //Not flat filter mode (i.e Tree mode) so check if filter options is either name, value or parameter and no other filter option is selected.
                   SctViewModel.IsTree && 
                   SctViewModel.FilterDescriptions.HasExactly(1) &&
                   SystemDocumentSctDataSource.FilterOptions.Any(f => f.FilterDescription == SctViewModel.FilterDescriptions.First());
        }

        private void ShowTreeColumn()
        {
            //Note that only one column descriptor is there because IsTree = true.
            if (VisibleColumns.FirstOrDefault() != TreeColumnDescriptor)
            {
                VisibleColumns.Insert(0, TreeColumnDescriptor);
                //Insert the tree column first.
                HidePathColumn();
                // Re-raises the sort change so rows are laid out again for the new column set.
                this.OnSortDirectionChanged();
            }
        }

        private void HidePathColumn()
        {
            VisibleColumns.Remove(NationalInstruments.SystemDiagram.SourceModel.SystemDocumentSctColumnManager.PathColumnDescriptor);
        }
    }
}
