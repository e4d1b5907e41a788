/*
 * Supplies the header element for one DataViewer column. The constructor captures the header's
 * state once: selection, sort direction, whether sorting is allowed, and frozen state. ValueKey
 * carries these values, so any change in them produces a new key. LoadFrameworkElement reuses an
 * existing DataViewerColumnHeader if one is passed in, or creates a new one, then applies the
 * captured state and hands it to the base loader.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal sealed class DataViewerColumnHeaderLoader : TabularCellLoader
    {
        public DataViewerColumnHeaderLoader(DataViewer parentDataViewer, DataViewerColumn column)
            : base(column.HeaderTemplate)
        {
            var columnIndex = column.ColumnIndex;
            IsSelected = parentDataViewer.SelectionManager.IsColumnSelected(columnIndex);
            SortDirection = column.SortDirection;
            // Clicking to sort is allowed only when both the column and the viewer permit sorting.
            CanUserSort = column.CanUserSort && parentDataViewer.CanUserSortColumns;
            // Columns with an index below FrozenColumnCount are frozen.
            IsFrozen = columnIndex < parentDataViewer.FrozenColumnCount;
            ParentDataViewer = parentDataViewer;
            Column = column;
        }

        private bool IsSelected { get; }
        private ListSortDirection? SortDirection { get; }
        private bool CanUserSort { get; }
        private bool IsFrozen { get; }
        private DataViewer ParentDataViewer { get; }
        private DataViewerColumn Column { get; }

        /// <summary>
        /// Selection, sort direction, sort permission and frozen state are part of the key, so a
        /// change in any of them yields a different key.
        /// </summary>
        public override object ValueKey => new Tuple<object, bool, ListSortDirection?, bool, bool>(base.ValueKey, IsSelected, SortDirection, CanUserSort, IsFrozen);

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            var header = existingElement as DataViewerColumnHeader;
            if (header == null)
            {
                header = new DataViewerColumnHeader();
                // If no header template is given, the new header keeps its default
                // ContentTemplate.
                if (Template != null)
                {
                    header.ContentTemplate = Template;
                }
                header.OwningDataViewer = ParentDataViewer;
            }
            // These values and OwningColumn are set on every load, so a reused header is pointed
            // at this column's current state.
            header.IsSelected = IsSelected;
            header.SortDirection = SortDirection;
            header.CanUserSort = CanUserSort;
            header.IsFrozen = IsFrozen;
            header.OwningColumn = Column;
            return base.LoadFrameworkElement(header);
        }
    }
}
