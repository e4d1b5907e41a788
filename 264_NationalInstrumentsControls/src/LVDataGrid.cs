using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using DataGridColumn = NationalInstruments.Controls.Primitives.Tables.DataGridColumn;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a table of LabVIEW values organized into columns and rows.
    /// </summary>
    public class LVDataGrid : DataGrid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LVDataGrid" />,
        /// </summary>
        static LVDataGrid()
        {
            // Columns are declared explicitly and ordered by ItemValueIndex, so generation from
            // the items is switched off for this control by default.
            AutoGenerateColumnsProperty.AddOwner(typeof(LVDataGrid), new PropertyMetadata(false));
        }

        /// <summary>
        /// Called before a new value is applied to <see cref="DataGrid.SortedColumnProperty" />.
        /// </summary>
        /// <param name="sortColumn">Column to use for sort.</param>
        /// <remarks>See <see cref="NationalInstruments.Controls.DataGrid.PerformSort"/> for an explanation of how sorting works in the <see cref="LVDataGrid"/>.</remarks>
        protected override void PrepareForSort(DataGridColumn sortColumn)
        {
            base.PrepareForSort(sortColumn);
            var lvSortColumn = sortColumn as LVDataGridColumn;
            if (ItemsSourceView != null && lvSortColumn != null)
            {
                // The custom comparer replaces any property-based sort on the view; it orders
                // whole rows by the value at the column's ItemValueIndex.
                ItemsSourceView.CustomSort = new LVDataGridComparer(lvSortColumn);
            }
        }

        /// <summary>
        /// Test only structure. Returns the items in sort order if a sort is in progress,
        /// or ItemSource if no sort is in progress. Empty if ItemsSourceView is null.
        /// </summary>
        internal IEnumerable SortedItemsForTesting
        {
            get
            {
                if (ItemsSourceView != null)
                {
                    foreach (var item in ItemsSourceView)
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the first column that has a sort direction, or null if no column is sorted.
        /// </summary>
        private LVDataGridColumn SortedColumn
        {
            // The cast assumes every column is an LVDataGridColumn; any other column type with a
            // sort direction throws here.
            get { return (LVDataGridColumn)Columns.FirstOrDefault(c => c.SortDirection.HasValue); }
        }

        private void SetFirstColumnSortDirectionIfNeeded()
        {
            // Sorting always needs one column with a direction, so the first column becomes
            // ascending when none is set. With no columns, PerformSort is still called with null.
            if (SortedColumn == null)
            {
                var firstColumn = Columns.FirstOrDefault();
                if (firstColumn != null)
                {
                    firstColumn.SortDirection = ListSortDirection.Ascending;
                }
            }

            PerformSort(SortedColumn);
        }

        /// <summary>
        /// Called to prepare the cells in a given row for editing.
        /// Sets the focus on the text box, if the cell element is TextBox.
        /// On space button on KeyDown event, the boolean button is toggle.
        /// </summary>
        /// <param name="e">Data for the <see cref="CellEditingTemplateBuilderBase.PrepareForEdit"/> event.</param>
        protected override void OnPrepareCellForEdit(CellEditEventArgs e)
        {
            base.OnPrepareCellForEdit(e);
            var keyEventArgs = e.SourceEventArgs as KeyEventArgs;
            if (keyEventArgs == null)
            {
                return;
            }

            // The cell element is assumed to be a ContentControl; the as-cast yields null
            // otherwise and the extension call then receives null.
            var editBox = (e.CellElement as ContentControl).FindVisualChild<TextBox>();
            if (editBox != null)
            {
                // Selecting all text lets the first typed key replace the old value instead of
                // being appended to it.
                editBox.Focus();
                editBox.SelectAll();
            }
            else if (keyEventArgs.Key == Key.Space)
            {
                // LV-23013: boolean button should be easy to edit from the keyboard
                var cell = (e.CellElement as ContentControl).FindVisualChild<ContentControl>();
                if (cell is BooleanButton booleanButton)
                {
                    // Marking the key handled stops the space from reaching other handlers after
                    // it has already toggled the button.
                    booleanButton.ToggleValue();
                    keyEventArgs.Handled = true;
                }
                else
                {
                    cell?.Focus();
                }
            }
        }

        /// <summary>
        /// Performs reordering of a changed <see cref="DataGrid.Columns"/> into
        /// the pre-determined if the collection had changed.  It uses the
        /// <see cref="LVDataGridColumn.ItemValueIndex"/> for getting the index position.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected override void OnColumnsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            base.OnColumnsCollectionChanging(sender, e);

            // The reorder runs once the collection change is complete, so the new set of columns
            // is sorted by ItemValueIndex and the visual order always follows the cluster field
            // order. Every column must be an LVDataGridColumn or the cast throws.
            e.AddChangeCompleteCallback(() =>
            {
                var sortedColumns = Columns
                    .Cast<LVDataGridColumn>()
                    .OrderBy(c => c.ItemValueIndex);
                Columns.ReplaceAll(sortedColumns);
            });
        }

        /// <summary>
        /// Called when the value of <see cref="DataGrid.ItemsSource"/> property changes and the <see cref="DataGrid.ItemsSource" />
        /// is no longer null.
        /// </summary>
        protected override void OnPostItemSourceChanged()
        {
            // With sorting enabled, the new source is sorted by the current column instead of
            // going through the base handling.
            if (CanUserSortColumns)
            {
                PerformSort(SortedColumn);
            }
            else
            {
                base.OnPostItemSourceChanged();
            }
        }

        /// <summary>
        /// Called when the value of <see cref="DataGrid.ItemsSource"/> collection changes and the
        /// <see cref="DataGrid.ItemsSource" /> is no longer null.
        /// </summary>
        /// <param name="sender"><see cref="DataGrid.ItemsSource"/> collection which is changing.</param>
        /// <param name="e">Notify collection changed event arguments.</param>
        protected override void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsSourceCollectionChanged(sender, e);
            // Any change to the source collection re-sorts, so rows keep their position relative
            // to the sorted column.
            PerformSort(SortedColumn);
        }

        /// <summary>
        /// Called when the value of <see cref="DataGrid.ItemsSource"/> property has changed.
        /// This will wrap <see cref="ItemsSource"/> in an instance of <see cref="ClusterFieldCollection"/>
        /// if newValue is an <see cref="IList"/> of <see cref="ICluster"/>s which is not a <see cref="ClusterFieldCollection"/>.
        /// </summary>
        /// <param name="oldValue">Old value of ItemsSource.</param>
        /// <param name="newValue">New value of ItemsSource.</param>
        protected override void OnItemsSourceChanged(IList oldValue, IList newValue)
        {
            var clusterCollection = newValue as ClusterFieldCollection;
            // A ClusterFieldCollection, or null, is passed straight to the base. Any other list of
            // clusters is copied into one, and assigning it re-enters this method down that first
            // branch.
            if (clusterCollection != null || newValue == null)
            {
                base.OnItemsSourceChanged(oldValue, newValue);
            }
            else if (ListHelper.GetElementType(newValue).IsAssignableTo<ICluster>())
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                clusterCollection = new ClusterFieldCollection(newValue.Count);
                // Elements that are not ICluster are stored as null.
                for (int i = 0; i < newValue.Count; i++)
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    clusterCollection.SetCluster(i, newValue[i] as ICluster);
                }
                // The base handler is not called for the raw list; the nested assignment handles
                // the wrapped collection.
                ItemsSource = clusterCollection;
            }
            else
            {
                throw ExceptionBuilderBase.InvalidArgument("newValue", "LVDataGrid ItemsSource must be a list of clusters");
            }
        }

        /// <summary>
        /// Called when the Value of <see cref="DataGrid.CanUserSortColumnsProperty" />
        /// has changed.
        /// </summary>
        protected override void OnCanUserSortColumnsChanged()
        {
            base.OnCanUserSortColumnsChanged();
            if (CanUserSortColumns)
            {
                SetFirstColumnSortDirectionIfNeeded();
            }
            else if (ItemsSourceView != null)
            {
                // Clearing CustomSort returns the view to source order.
                ItemsSourceView.CustomSort = null;
            }

            InternalOnInvalidateViewportRender();
        }

        private IndexingCluster _defaultRowValue;
        /// <summary>
        /// Gets or sets the default value of a row of this DataGrid.  Defaults to a <see cref="DynamicCluster"/>
        /// fully initialized according to the columns present when this property is first accessed,
        /// or null if no columns exist.  This is used for adding new rows to the grid, or wherever the grid
        /// may need to construct a missing value.
        /// </summary>
        /// <returns>
        /// The default value for a nonexistent row in this data grid.  If important details of that default
        /// change, the user should explicitly set this property rather than rely on the default behavior.
        /// </returns>
        public IndexingCluster DefaultRowValue
        {
            get
            {
                if (_defaultRowValue == null)
                {
                    // The value is built lazily from the columns present at first access. It stays
                    // null and is rebuilt on a later access while there are no columns.
                    UpdateDefaultRowValue();
                }

                return _defaultRowValue;
            }

            set
            {
                _defaultRowValue = value;
            }
        }

        /// <summary>
        /// Sets a row item at this index, enlarging the underlying collection if necessary.
        /// </summary>
        /// <param name="index">The index to set the item at.</param>
        /// <param name="item">The new item to store at that index.</param>
        public void SetRowItem(int index, object item)
        {
            int row = index;
            // The collection only grows: a row past the end enlarges it, and a row inside it keeps
            // the current count. For example, index 5 on 3 rows gives 6 rows, with rows 3 and 4
            // filled from DefaultRowValue.
            int requestedRows = (ItemsSource == null) ? row + 1 : Math.Max(ItemsSource.Count, row + 1);
            ClusterFieldCollection resizedItemsSource = CreateResizedItemsSource(requestedRows);
            // CreateResizedItemsSource returns null when DefaultRowValue is null, so this line
            // throws in that case.
            resizedItemsSource.SetCluster(row, (ICluster)item);
            // A fresh collection is assigned instead of mutating the old one, so the ItemsSource
            // change handling, including re-sort, always runs.
            ItemsSource = resizedItemsSource;
            // The current position is looked up by ClusterIndex, because after sorting the view
            // position can differ from the source index.
            ItemsSourceView.MoveCurrentToPosition(ItemsSourceView.IndexOf(x => ((IndexingCluster)x).ClusterIndex == index));
        }

        /// <summary>
        /// Deletes the row at this index. No-op if ItemsSource is null or empty, or if there is no
        /// row at this index.
        /// </summary>
        /// <param name="rowIndex">Index of the doomed row.</param>
        public void DeleteRow(int rowIndex)
        {
            // Negative indexes are not rejected here. With one, no row matches the skip, and the
            // loop writes one item past the smaller capacity.
            if (ItemsSource == null || rowIndex >= ItemsSource.Count)
            {
                return;
            }

            // A source that is not an IList<ICluster> is treated as empty, so the count would
            // become -1.
            IList<ICluster> previousItemsSource = ItemsSource as IList<ICluster> ?? new ClusterFieldCollection(0);
            var resizedItemsSource = new ClusterFieldCollection(previousItemsSource.Count - 1);
            // j only advances for kept rows, so rows after the deleted one shift down by one
            // index.
            for (int i = 0, j = 0; i < previousItemsSource.Count; i++)
            {
                if (i != rowIndex)
                {
                    resizedItemsSource.SetCluster(j, previousItemsSource[i]);
                    j += 1;
                }
            }

            ItemsSource = resizedItemsSource;
        }

        /// <summary>
        /// Inserts a row at this index. The row already at this index, as well as all subsequent rows,
        /// will be moved up one index.
        /// </summary>
        /// <exception cref="InvalidOperationException">DefaultRowValue is null, so no row can be inserted.</exception>
        /// <param name="rowIndex">Index of the new row.</param>
        public void InsertRow(int rowIndex)
        {
            if (DefaultRowValue == null)
            {
                throw ExceptionBuilderBase.InvalidOperation("DefaultRowValue must not be null in order to insert a row.");
            }

            IList<ICluster> previousItemsSource = ItemsSource as IList<ICluster> ?? new ClusterFieldCollection(0);
            var resizedItemsSource = new ClusterFieldCollection(previousItemsSource.Count + 1);
            // Slots at rowIndex get a fresh default copy and j does not advance there, so later
            // rows shift up by one. An index past the end falls through to the j >= Count branch,
            // which appends a default row at the end.
            for (int i = 0, j = 0; i < resizedItemsSource.ClusterCapacity; i++)
            {
                // Each inserted row is a deep copy, so edits to it never change DefaultRowValue.
                var cluster = i == rowIndex || j >= previousItemsSource.Count
                    ? DefaultRowValue.DeepCopyTyped()
                    : previousItemsSource[j];
                resizedItemsSource.SetCluster(i, cluster);
                if (i != rowIndex)
                {
                    j++;
                }
            }

            ItemsSource = resizedItemsSource;
        }

        /// <summary>
        /// Gets the item at the specified index. If the item is null, returns the default row value.
        /// </summary>
        /// <param name="index">Index of the item.</param>
        /// <returns>The item at the specified index.</returns>
        protected override object GetItem(int index)
        {
            // Null slots display as the default row, so an unallocated row still shows values.
            return base.GetItem(index) ?? DefaultRowValue;
        }

        /// <summary>
        /// Expands ItemsSource to the requested capacity.
        /// </summary>
        /// <param name="newCapacity">Requested ItemsSource capacity.</param>
        /// <returns>Resized clusters array, or null if DefaultRowValue is null.</returns>
        public ClusterFieldCollection CreateResizedItemsSource(int newCapacity)
        {
            if (DefaultRowValue == null)
            {
                return null;
            }

            var resizedItemsSource = new ClusterFieldCollection(newCapacity);
            IList<ICluster> previousItemsSource = ItemsSource as IList<ICluster> ?? new ClusterFieldCollection(0);
            // Existing rows are reused by reference. Only new slots receive deep copies of the
            // default. A smaller capacity truncates the rows.
            for (int i = 0; i < resizedItemsSource.ClusterCapacity; i++)
            {
                var cluster = (i < previousItemsSource.Count)
                    ? previousItemsSource[i]
                    : DefaultRowValue.DeepCopyTyped();
                resizedItemsSource.SetCluster(i, cluster);
            }

            return resizedItemsSource;
        }

        /// <summary>
        /// Gets the value of LVDataGridColumn.PropertyDescriptor, which is a IndexingCluster[TableIndex.ColumnIndex].
        /// </summary>
        /// <param name="index">Parameter passed to PropertyDescriptor.GetValue().</param>
        /// <returns>IndexingCluster[TableIndex.ColumnIndex] if the
        /// (TableIndex.ColumnIndex, TableIndex.RowIndex) specifies a cell, or
        /// DefaultRowValue[TableIndex.ColumnIndex] if the index specifies an
        /// empty cell space.</returns>
        internal object GetCellValue(TableIndex index)
        {
            // The row index is a view position, so sorted order is honoured. Cells outside the
            // data read from DefaultRowValue, which must be non-null here.
            return
                ItemsSourceView != null
                && index.ColumnIndex < Columns.Count
                && index.RowIndex < ItemsSourceView.Count
                    ? ((ICluster)ItemsSourceView.GetItemAt(index.RowIndex))[index.ColumnIndex]
                    : DefaultRowValue[index.ColumnIndex];
        }

        /// <summary>
        /// Sets the value of LVDataGridColumn.PropertyDescriptor, which is a IndexingCluster[TableIndex.ColumnIndex].
        /// </summary>
        /// <param name="index">Parameter passed to PropertyDescriptor.SetValue().</param>
        /// <param name="value">New value at specified index.</param>
        internal void SetCellValue(TableIndex index, object value)
        {
            IndexingCluster cluster;
            if (ItemsSourceView != null && index.ColumnIndex < Columns.Count && index.RowIndex < ItemsSourceView.Count)
            {
                // The view position is mapped to the source index through ClusterIndex, because
                // the view may be sorted.
                int row = ((IndexingCluster)ItemsSourceView.GetItemAt(index.RowIndex)).ClusterIndex;
                index = new TableIndex(row, index.ColumnIndex);
                // The row is copied before editing so that the assignment through SetRowItem
                // replaces it and raises change handling.
                cluster = ((IndexingCluster)ItemsSource[index.RowIndex]).DeepCopyTyped();
            }
            else
            {
                // Editing an unallocated cell starts from a copy of the default row; SetRowItem
                // then grows the source up to that row.
                cluster = (IndexingCluster)DefaultRowValue.DeepCopy();
            }

            cluster[index.ColumnIndex] = value;
            SetRowItem(index.RowIndex, cluster);
        }

        /// <summary>
        /// Generates a new <see cref="DefaultRowValue"/> for this DataGrid. This happens if the new values
        /// of key LVDataGrid properties could cause the old value of <see cref="DefaultRowValue"/> to be
        /// invalid.  The user may always overwrite the value of <see cref="DefaultRowValue"/> after
        /// these changes.
        /// </summary>
        private void UpdateDefaultRowValue()
        {
            // Fields are ordered by ItemValueIndex to match the order that columns and the
            // comparer use to index clusters.
            var columns = Columns
                .OfType<LVDataGridColumn>()
                .OrderBy(c => c.ItemValueIndex).ToList();
            if (!columns.Any())
            {
                return;
            }

            int numColumns = columns.Count;
            var names = new string[numColumns];
            var values = new object[numColumns];
            for (int i = 0; i < columns.Count; i++)
            {
                var column = columns[i];
                names[i] = column.Header;
                values[i] = column.DefaultColumnTypeValueProvider.GetValueInstance();
            }
            // The cluster is stored in a one-slot collection and read back, so the default is the
            // IndexingCluster form that the rows use.
            var cfc = new ClusterFieldCollection(1);
            cfc.SetCluster(0, new DynamicCluster(names, values));
            _defaultRowValue = cfc.GetCluster(0) as IndexingCluster;
        }

        /// <summary>
        /// Gets or sets a custom row length exception list. The index of each
        /// <see cref="CellLength" /> specified in the dictionary is the row index.
        /// </summary>
        /// <returns>
        /// A custom row length exception list.
        /// </returns>
        [TypeConverter(typeof(IndexedDictionaryConverter<CellLength>))]
        public Dictionary<int, CellLength> RowHeightExceptions
        {
            get
            {
                // Before the template is applied there is no view, so the stored dictionary is
                // returned as is.
                if (TabularView == null)
                {
                    return _rowHeightExceptions;
                }

                return TabularView.RowHeightManager.GetCellLengthExceptions();
            }

            set
            {
                if (TabularView != null)
                {
                    var updatedCellLengthExceptions = value ?? new Dictionary<int, CellLength>();

                    var cellLengthExceptions = TabularView.RowHeightManager.GetCellLengthExceptions();

                    // Values are compared exactly, and the manager is only updated on a real
                    // change, which avoids redundant relayout when the same set is assigned again.
                    bool exceptionsChanged = updatedCellLengthExceptions.Count != cellLengthExceptions.Count ||
                        updatedCellLengthExceptions.Any(exception => !cellLengthExceptions.ContainsKey(exception.Key) || !MathUtility.IsExactly(cellLengthExceptions[exception.Key].Value, exception.Value.Value));

                    if (exceptionsChanged)
                    {
                        TabularView.RowHeightManager.SetCellLengthExceptions(updatedCellLengthExceptions);
                    }
                }

                // The value is always stored, so OnApplyTemplate can push it to a view created
                // later.
                _rowHeightExceptions = value;
            }
        }

        private Dictionary<int, CellLength> _rowHeightExceptions;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Exceptions set before the template existed are applied once the view is available.
            TabularView?.RowHeightManager.SetCellLengthExceptions(_rowHeightExceptions);
        }

        private class LVDataGridComparer : IComparer
        {
            private readonly LVDataGridColumn _sortColumn;
            private readonly int _index;

            public LVDataGridComparer(LVDataGridColumn sortColumn)
            {
                _sortColumn = sortColumn;
                // The field index is captured at construction, so a later change to ItemValueIndex
                // needs a new comparer. The direction, however, is read on every comparison.
                _index = sortColumn.ItemValueIndex;
            }

            public int Compare(object x, object y)
            {
                var clusterX = (IndexingCluster)x;
                var clusterY = (IndexingCluster)y;
                int indexX = clusterX.ClusterIndex;
                int indexY = clusterY.ClusterIndex;
                // Swapping the operands reverses the value order for descending sorts. The
                // original indexes are read before the swap, so ties stay in ascending source
                // order.
                if (_sortColumn.SortDirection == ListSortDirection.Descending)
                {
                    Pair.Swap(ref clusterX, ref clusterY);
                }

                object valueX = clusterX != null ? clusterX[_index] : null;
                object valueY = clusterY != null ? clusterY[_index] : null;

                // Null values come first in ascending order and last in descending order, because
                // the operands were swapped.
                if ((valueX == null) ^ (valueY == null))
                {
                    // If one value is null and the other isn't, sort the null one as less
                    return (valueX == null) ? -1 : 1;
                }

                if (valueX == null)
                {
                    return 0;
                }

                int valueResult;

                if (_sortColumn.ColumnComparer != null)
                {
                    valueResult = _sortColumn.ColumnComparer.Compare(valueX, valueY);
                }
                else
                {
                    // If the types are string, do a string comparison with value's semantics
                    string stringValueX = valueX as string;
                    string stringValueY = valueY as string;
                    if ((stringValueX != null) && (stringValueY != null))
                    {
                        // String comparison isn't ordinal so that sorting is more natural
                        valueResult = string.Compare(stringValueX, stringValueY, StringComparison.CurrentCulture);
                    }
                    else
                    {
                        // Complex types do not implement IComparable, so they are compared by the real part of the value.
                        var compareA = valueX as IComparable;
                        var compareB = valueY as IComparable;
                        if (compareA != null && compareB != null)
                        {
                            valueResult = compareA.CompareTo(compareB);
                        }
                        else
                        {
                            valueResult = TryCompareComplexValue(valueX, valueY);
                        }
                    }
                }

                if (valueResult != 0)
                {
                    return valueResult;
                }

                // The sorting is ignoring ties and using the original indices for comparison operations
                return indexX.CompareTo(indexY);
            }

            private static int TryCompareComplexValue(object valueX, object valueY)
            {
                var complexRight = GetRealPartOfComplexValue(valueX);
                var complexLeft = GetRealPartOfComplexValue(valueY);
                // If either value is not a recognised complex type, the result is null and this
                // call throws. A null argument paired with a real part also throws, because
                // CompareTo fails on the mismatched type.
                return complexRight.CompareTo(complexLeft);
            }

            private static IComparable GetRealPartOfComplexValue(object value)
            {
                if (value is DataValues.ComplexNumber complexNumber)
                {
                    return complexNumber.Real;
                }
                if (value is ComplexDouble complexDouble)
                {
                    return complexDouble.Real;
                }
                if (value is ComplexSingle complexSingle)
                {
                    return complexSingle.Real;
                }
                return null;
            }
        }
    }
}
