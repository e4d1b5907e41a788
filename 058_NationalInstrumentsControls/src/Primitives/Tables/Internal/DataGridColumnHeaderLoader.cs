/*
 * Creates or refreshes the header element for one DataGrid column. The constructor reads the
 * column's selection, sort direction, sortability and frozen state from the grid and the column.
 * ValueKey combines these with the base value in a Tuple, so a change in any of them yields an
 * unequal key. LoadFrameworkElement writes the same values onto a reused or new
 * DataGridColumnHeader.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal class DataGridColumnHeaderLoader : TabularCellLoader
    {
        public DataGridColumnHeaderLoader(DataGrid parentDataGrid, DataGridColumn column) : base(column.HeaderTemplate)
        {
            int columnIndex = column.ColumnIndex;
            IsSelected = parentDataGrid.SelectionManager.IsColumnSelected(columnIndex);
            SortDirection = column.SortDirection;
            // Sorting is offered only when both the column and the grid allow it.
            CanUserSort = column.CanUserSort && parentDataGrid.CanUserSortColumns;
            // Frozen when the column index is below the grid's frozen column count.
            IsFrozen = columnIndex < parentDataGrid.FrozenColumnCount;
            ParentDataGrid = parentDataGrid;
            Column = column;
        }

        protected bool IsSelected { get; private set; }

        private ListSortDirection? SortDirection { get; set; }

        private bool CanUserSort { get; set; }

        private bool IsFrozen { get; set; }

        private DataGrid ParentDataGrid { get; }

        private DataGridColumn Column { get; }

        public override object ValueKey => new Tuple<object, bool, ListSortDirection?, bool, bool>(base.ValueKey, IsSelected, SortDirection, CanUserSort, IsFrozen);

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            var header = existingElement as DataGridColumnHeader;
            if (header == null)
            {
                header = new DataGridColumnHeader();
                // The content template and owning grid are set only on a newly created header. A
                // reused header keeps its own, and a null template leaves ContentTemplate unset.
                if (Template != null)
                {
                    header.ContentTemplate = Template;
                }
                header.OwningDataGrid = ParentDataGrid;
            }

            header.IsSelected = IsSelected;
            header.SortDirection = SortDirection;
            header.CanUserSort = CanUserSort;
            header.IsFrozen = IsFrozen;
            // The owning column is reassigned on every load, so a reused header always points at
            // the column this loader was built for.
            header.OwningColumn = Column;

            return base.LoadFrameworkElement(header);
        }
    }
}
