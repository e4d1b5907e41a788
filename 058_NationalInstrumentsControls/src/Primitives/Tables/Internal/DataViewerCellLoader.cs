/*
 * Builds or refreshes the cell element for one table index. The constructor captures the cell's
 * state once from the parent viewer and the column: selection, frozen state, read-only state, both
 * templates and the renderer. TemplateKey pairs the display and editing templates. ValueKey adds
 * the selection, frozen and read-only flags to the base value key. Both keys are Tuple subclasses,
 * so they compare equal item by item. LoadFrameworkElement applies the captured state to a cell
 * and then hands it to the base loader.
 */
using NationalInstruments.Restricted;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal sealed class DataViewerCellLoader : TabularCellLoader, IProvideCellRenderer
    {
        public DataViewerCellLoader(DataViewer parentDataViewer, TableIndex index, DataViewerTemplateColumn column)
            : base(column.CellTemplate)
        {
            ParentDataViewer = parentDataViewer;
            Index = index;
            EditingTemplate = column.CellEditingTemplate;
            IsSelected = ParentDataViewer.IsCellSelected(index);
            // A column counts as frozen when its index is below FrozenColumnCount; with a count of
            // 2, columns 0 and 1 are frozen and column 2 is not.
            IsFrozen = index.ColumnIndex < ParentDataViewer.FrozenColumnCount;
            CellRenderer = column.DefaultCellAppearance;
            // The cell is read-only if either its column or the whole viewer is read-only.
            IsReadOnly = column.IsReadOnly || ParentDataViewer.IsReadOnly;
        }

        public DataViewer ParentDataViewer { get; }
        public TableIndex Index { get; }
        public DataTemplate EditingTemplate { get; }
        private bool IsSelected { get; }
        private bool IsFrozen { get; }
        public bool IsReadOnly { get; }

        public override object TemplateKey => new DataViewerCellTemplateKey(Template, EditingTemplate);

        /// <summary>
        /// Because the flags are part of the key, selecting a cell gives a different key even when
        /// its value is unchanged.
        /// </summary>
        public override object ValueKey => new DataViewerCellValueKey(base.ValueKey, IsSelected, IsFrozen, IsReadOnly);

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            // A reused DataViewerCell keeps its existing parent and templates. Only the index and
            // flags set below are reapplied to it.
            var cell = existingElement as DataViewerCell ?? new DataViewerCell
            {
                ParentDataViewer = ParentDataViewer,
                SummaryTemplate = Template,
                EditingTemplate = EditingTemplate,
            };
            cell.Index = Index;
            cell.IsSelected = IsSelected;
            cell.IsFrozen = IsFrozen;
            cell.IsReadOnly = IsReadOnly;
            return base.LoadFrameworkElement(cell);
        }

        private sealed class DataViewerCellTemplateKey : Tuple<DataTemplate, DataTemplate>
        {
            public DataViewerCellTemplateKey(DataTemplate cellTemplate, DataTemplate editingTemplate)
                : base(cellTemplate, editingTemplate)
            {
            }

            public DataTemplate CellTemplate => Item1;
            public DataTemplate EditingTemplate => Item2;
        }

        private sealed class DataViewerCellValueKey : Tuple<object, bool, bool, bool>
        {
            public DataViewerCellValueKey(object value, bool isSelected, bool isFrozen, bool isReadOnly)
                : base(value, isSelected, isFrozen, isReadOnly)
            {
            }

            public object Value => Item1;
            public bool IsSelected => Item2;
            public bool IsFrozen => Item3;
            public bool IsReadOnly => Item4;

            /// <summary>
            /// Gives a readable form of the key, such as "(Selected, Unfrozen, Writeable,
            /// Value=...)".
            /// </summary>
            public override string ToString()
            {
                return "({0}, {1}, {2}, Value={3})".FormatWithCurrentCulture(
                    IsSelected ? "Selected" : "Unselected",
                    IsFrozen ? "Frozen" : "Unfrozen",
                    IsReadOnly ? "Read-Only" : "Writeable",
                    Value);
            }
        }

        /// <inheritdoc/>
        public ICellRenderer CellRenderer { get; }
    }
}
