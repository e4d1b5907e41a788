namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Represents a custom <see cref="DataGrid"/> for a DAQ device configuration.
    /// </summary>
    internal class CustomDataGrid : DataGrid
    {
        private readonly Dictionary<Type, ICustomColumnStrategy> customColumnStrategies;
        private readonly List<string> columnHeaders;

        private SortedSet<int> highlightIndexes;
        private bool editCommitted;
        private BulkEditArgs bulkEditArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDataGrid"/> class.
        /// </summary>
        /// <param name="strategies">List of custom column strategies.</param>
        public CustomDataGrid(params ICustomColumnStrategy[] strategies)
        {
            // Using a dynamic resource reference lets the grid pick up the themed DataGrid style
            // even though it is a subclass.
            this.SetResourceReference(StyleProperty, typeof(DataGrid));

            this.customColumnStrategies = new Dictionary<Type, ICustomColumnStrategy>();
            foreach (var strategy in strategies)
            {
                // If two strategies report the same DataType, the later one replaces the earlier
                // one.
                this.customColumnStrategies[strategy.DataType] = strategy;
            }

            this.columnHeaders = new List<string>();
            this.AutoGeneratingColumn += this.AutoGeneratingColumnEventHandler;
            this.CellEditEnding += this.CellEditEndingEventHandler;
            this.CurrentCellChanged += this.CurrentCellChangedEventHandler;
            this.Loaded += (sender, e) => this.HighlightItems();
        }

        /// <summary>
        /// Occurs when data in the grid is updated by the user.
        /// </summary>
        public event EventHandler<DataGridItemChangedEventArgs> OnDataUpdate;

        /// <summary>
        /// Specifies the headers, if any, to display for each column.
        /// </summary>
        /// <param name="newColumnHeaders">List of column headers. First item is header for first column.</param>
        public void SetColumnHeaders(IList<string> newColumnHeaders)
        {
            this.columnHeaders.Clear();
            if (newColumnHeaders == null)
            {
                return;
            }

            for (var i = 0; i < newColumnHeaders.Count; i++)
            {
                var columnHeader = newColumnHeaders[i];
                this.columnHeaders.Add(columnHeader);
                // Headers for columns that do not exist yet are stored and applied when
                // AutoGeneratingColumnEventHandler runs for those columns.
                if (i < this.Columns.Count)
                {
                    this.Columns[i].Header = columnHeader;
                }
            }
        }

        /// <summary>
        /// Specifies indexes of items to highlight.
        /// </summary>
        /// <param name="highlightIndexes">Sorted list of indexes to specify items to highlight.</param>
        public void SetHighlightedItems(SortedSet<int> highlightIndexes)
        {
            this.highlightIndexes = highlightIndexes;
            // Before the grid loads, row containers do not exist, so highlighting is left to the
            // Loaded handler.
            if (this.IsLoaded)
            {
                this.HighlightItems();
            }
        }

        /// <summary>
        /// Pushes updates of an item in the data source to the view.
        /// </summary>
        /// <param name="dataItem">Object in the data source that has been updated.</param>
        public void RefreshItem(object dataItem)
        {
            var itemsSource = (ObservableCollection<object>)this.ItemsSource;
            var dataItemIndex = itemsSource.IndexOf(dataItem);
            // Removing and reinserting the item makes the grid regenerate its row, so values
            // changed in place on the item show up. The item must be in the collection; IndexOf
            // returns -1 otherwise and RemoveAt throws.
            itemsSource.RemoveAt(dataItemIndex);
            itemsSource.Insert(dataItemIndex, dataItem);
        }

        /// <summary>
        /// Highlight items specified by <see cref="highlightIndexes"/>.
        /// </summary>
        private void HighlightItems()
        {
            if (this.highlightIndexes == null)
            {
                return;
            }

            for (var i = 0; i < this.Items.Count; i++)
            {
                var isHighlighted = this.highlightIndexes.Contains(i);
                // Only rows whose container has been generated can be highlighted; the cast passes
                // null for others.
                HighlightExtension.SetIsHighlighted((DataGridRow)this.ItemContainerGenerator.ContainerFromIndex(i), isHighlighted);
            }
        }

        private void AutoGeneratingColumnEventHandler(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            var type = ((PropertyDescriptor)e.PropertyDescriptor).PropertyType;
            if (this.customColumnStrategies.ContainsKey(type))
            {
                e.Column = this.customColumnStrategies[type].CreateColumn((DataGridBoundColumn)e.Column);
            }

            // The column count before this column is added is the index of the column being
            // generated.
            var currentColumnIndex = this.Columns.Count;
            if (currentColumnIndex < this.columnHeaders.Count)
            {
                e.Column.Header = this.columnHeaders[currentColumnIndex];
            }
        }

        private void ExecuteBulkEdit(DataGrid dataGrid, BulkEditArgs bulkEditArgs)
        {
            if (bulkEditArgs.Column == null)
            {
                return;
            }

            var columnPath = ((Binding)bulkEditArgs.Column.Binding).Path;

            // Bulk editing is only supported on properties with no parameters.
            if (columnPath.PathParameters.Any())
            {
                return;
            }

            object dataGridValue = this.GetObjectProperty(bulkEditArgs.EditedItem, columnPath);
            foreach (var item in bulkEditArgs.SelectedItems)
            {
                object dataItemValue = this.GetObjectProperty(item, columnPath);
                // Throws if a selected item's property value is null.
                var dataItemValueType = dataItemValue.GetType();

                // Strategy types copy into the existing value object; any other type is written
                // through the property setter, and read-only properties are skipped.
                if (this.customColumnStrategies.ContainsKey(dataItemValueType))
                {
                    this.customColumnStrategies[dataItemValueType].CopyValue(dataItemValue, dataGridValue);
                }
                else
                {
                    var property = item.GetType().GetProperty(columnPath.Path);
                    if (property.CanWrite)
                    {
                        property.SetValue(item, dataGridValue);
                    }
                }

                this.OnDataUpdate?.Invoke(this, new DataGridItemChangedEventArgs(dataGrid, item));
                this.RefreshItem(item);
            }
        }

        private object GetObjectProperty(object item, PropertyPath path)
        {
            return item.GetType().GetProperty(path.Path).GetValue(item);
        }

        private void CurrentCellChangedEventHandler(object sender, EventArgs e)
        {
            // The current cell event is gotten after the cell edit ending event.
            if (!this.editCommitted)
            {
                return;
            }

            this.editCommitted = false;
            if (this.bulkEditArgs != null)
            {
                this.ExecuteBulkEdit((DataGrid)sender, this.bulkEditArgs);
            }
        }

        private void CellEditEndingEventHandler(object sender, DataGridCellEditEndingEventArgs e)
        {
            this.editCommitted = e.EditAction == DataGridEditAction.Commit;
            var dataGrid = (DataGrid)sender;
            var editedItem = e.EditingElement.DataContext;
            // With fewer than two selected rows, a committed edit raises the update event once written
            // back; with more, the edit is saved and applied to every selected row after the commit.
            if (dataGrid.SelectedItems.Count < 2)
            {
                this.bulkEditArgs = null;
                if (this.editCommitted)
                {
                    // Deferred so the edited value is written back before the row is refreshed.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.OnDataUpdate?.Invoke(this, new DataGridItemChangedEventArgs(dataGrid, editedItem));
                        this.RefreshItem(editedItem);
                    }));
                }
            }
            else
            {
                this.bulkEditArgs = new BulkEditArgs
                {
                    Column = e.Column as DataGridBoundColumn,
                    EditedItem = editedItem,
                    SelectedItems = ListHelper.Clone(dataGrid.SelectedItems).Cast<object>().ToList()
                };
            }
        }
    }
}
