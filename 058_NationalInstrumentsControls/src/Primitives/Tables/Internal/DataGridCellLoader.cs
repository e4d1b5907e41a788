/*
 * Builds or refreshes the DataGridCell element for one table position from a template column. The
 * constructor takes a snapshot of the column's templates and renderer, plus the cell's selected,
 * frozen and read-only state from the grid. LoadFrameworkElement reuses an existing DataGridCell
 * or creates one, copies that state onto it, and then hands it to the base loader. TemplateKey and
 * ValueKey wrap these values in Tuple subclasses, whose item-by-item equality makes two loaders
 * with the same templates, or the same value and flags, produce equal keys.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal class DataGridCellLoader : TabularCellLoader, IProvideCellRenderer
    {
        public DataGridCellLoader(DataGrid parentDataGrid, TableIndex index, DataGridTemplateColumn column) : base(column.CellTemplate)
        {
            ParentDataGrid = parentDataGrid;
            Index = index;
            EditingTemplate = column.CellEditingTemplate;
            IsSelected = ParentDataGrid.IsCellSelected(index);
            // A cell is frozen when its column index is below the grid's frozen count. For
            // example, a count of 2 freezes columns 0 and 1.
            IsFrozen = index.ColumnIndex < ParentDataGrid.FrozenColumnCount;
            CellRenderer = column.DefaultCellAppearance;
            // The cell is read-only if either the column or the whole grid is.
            IsReadOnly = column.IsReadOnly || ParentDataGrid.IsReadOnly;
        }

        public DataGrid ParentDataGrid { get; }

        public TableIndex Index { get; }

        public DataTemplate EditingTemplate { get; }

        protected bool IsSelected { get; }

        protected bool IsFrozen { get; }

        public bool IsReadOnly { get; }

        /// <summary>
        /// A new key is built on each read. Tuple equality compares the two templates, so two such
        /// keys are equal when they hold the same cell and editing templates.
        /// </summary>
        public override object TemplateKey => new DataGridCellTemplateKey(Template, EditingTemplate);

        /// <summary>
        /// Selection, frozen and read-only flags are part of the value key, so a change in any of
        /// them makes the key differ even when the base value is equal.
        /// </summary>
        public override object ValueKey => new DataGridCellValueKey(base.ValueKey, IsSelected, IsFrozen, IsReadOnly);

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            var dataGridCell = existingElement as DataGridCell;
            // Only a newly created cell receives the parent grid and both templates. A reused cell
            // keeps the ones it was created with, and only its index and state flags are
            // overwritten below.
            if (dataGridCell == null)
            {
                dataGridCell = new DataGridCell
                {
                    ParentDataGrid = ParentDataGrid,
                    SummaryTemplate = Template,
                    EditingTemplate = EditingTemplate
                };
            }

            dataGridCell.Index = Index;
            dataGridCell.IsSelected = IsSelected;
            dataGridCell.IsFrozen = IsFrozen;
            dataGridCell.IsReadOnly = IsReadOnly;
            return base.LoadFrameworkElement(dataGridCell);
        }

        public ICellRenderer CellRenderer { get; }

        /// <summary>
        /// Tuple subclass that pairs the cell template with the editing template, for value-based
        /// key comparison.
        /// </summary>
        private class DataGridCellTemplateKey : Tuple<DataTemplate, DataTemplate>
        {
            public DataGridCellTemplateKey(DataTemplate cellTemplate, DataTemplate editingTemplate) : base(cellTemplate, editingTemplate)
            {
            }

            public DataTemplate CellTemplate => Item1;

            public DataTemplate EditingTemplate => Item2;
        }

        /// <summary>
        /// Tuple subclass combining the base value key with the three state flags.
        /// </summary>
        private class DataGridCellValueKey : Tuple<object, bool, bool, bool>
        {
            public DataGridCellValueKey(object value, bool isSelected, bool isFrozen, bool isReadOnly) : base(value, isSelected, isFrozen, isReadOnly)
            {
            }

            public object Value => Item1;

            public bool IsSelected => Item2;

            public bool IsFrozen => Item3;

            public bool IsReadOnly => Item4;
        }
    }
}
