namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Represents a column that hosts a combo box type.
    /// </summary>
    public class DataGridCustomComboBoxColumn : DataGridBoundColumn
    {
        /// <summary>
        /// One combo box is kept per cell, so the display and editing elements are the same control
        /// and the user can pick a value without entering edit mode first.
        /// </summary>
        private readonly IDictionary<DataGridCell, ComboBox> cellMapping;
        private readonly IDictionary<ComboBox, SelectorList> dataMapping;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridCustomComboBoxColumn"/> class.
        /// </summary>
        public DataGridCustomComboBoxColumn()
        {
            this.cellMapping = new Dictionary<DataGridCell, ComboBox>();
            this.dataMapping = new Dictionary<ComboBox, SelectorList>();
        }

        /// <summary>
        /// Generates the element that the cell, which is in edit mode, displays.
        /// </summary>
        /// <param name="cell">The cell to generate the element for.</param>
        /// <param name="dataItem">The object to which the row, which owns the cell, is bound.</param>
        /// <returns>The element that the cell displays.</returns>
        protected override FrameworkElement GenerateEditingElement(
            DataGridCell cell,
            object dataItem)
        {
            // Throws KeyNotFoundException unless GenerateElement has already run for this cell.
            return this.cellMapping[cell];
        }

        /// <summary>
        /// Generates the element that the cell displays.
        /// </summary>
        /// <param name="cell">The cell to generate the element for.</param>
        /// <param name="dataItem">The object to which the row, which owns the cell, is bound.</param>
        /// <returns>The element that the cell displays.</returns>
        protected override FrameworkElement GenerateElement(
            DataGridCell cell,
            object dataItem)
        {
            if (this.cellMapping.ContainsKey(cell))
            {
                return this.cellMapping[cell];
            }

            var comboBox = new ComboBox();
            var binding = this.Binding as Binding;
            var selectorList = (SelectorList)dataItem.GetType().GetProperty(binding.Path.Path).GetValue(dataItem);
            var itemsSource = selectorList.ItemsSource;
            comboBox.ItemsSource = itemsSource;
            comboBox.SelectedIndex = selectorList.SelectedIndex;
            comboBox.SelectionChanged += (s, e) => this.SelectionChanged(cell);
            this.cellMapping[cell] = comboBox;
            this.dataMapping[comboBox] = selectorList;
            cell.Loaded += (s, e) =>
            {
                this.cellMapping[cell] = comboBox;
                this.dataMapping[comboBox] = selectorList;
            };
            cell.Unloaded += (s, e) =>
            {
                this.cellMapping.Remove(cell);
                this.dataMapping.Remove(comboBox);
            };

            return comboBox;
        }

        private void SelectionChanged(DataGridCell cell)
        {
            var comboBox = this.cellMapping[cell];
            // The cell is put into edit mode so CommitEdit raises CellEditEnding, which sends the
            // change to the update and bulk-edit handlers.
            cell.IsEditing = true;
            this.dataMapping[comboBox].SelectedIndex = comboBox.SelectedIndex;
            this.DataGridOwner.CommitEdit();
            // Resetting the current cell raises CurrentCellChanged, which runs any pending bulk
            // edit.
            this.DataGridOwner.CurrentCell = default(DataGridCellInfo);
        }
    }
}
