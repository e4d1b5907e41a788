using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// An provider of items for a virtualized collection representing a group in a <see cref="TableViewModel"/> instance.
    /// </summary>
    /// <typeparam name="T">The row content type.</typeparam>
    public class TableGroupViewModelItemsProvider<T> : IVirtualizedItemsProvider<TableRowViewModel<T>>
    {
        private readonly Func<T, TableRowViewModel<T>> _rowViewModelGenerator;

        /// <summary>
        /// The group view model instance.
        /// </summary>
        internal TableGroupViewModel GroupViewModel { get; private set; }

        /// <summary>
        /// The group model instance.
        /// </summary>
        internal GroupDescription GroupDescription => GroupViewModel.GroupDescription;

        /// <summary>
        /// The data source for the items.
        /// </summary>
        internal IDataSource<T> DataSource { get; private set; }

        /// <summary>
        /// Instantiates a new items provider with the given attributes.
        /// </summary>
        public TableGroupViewModelItemsProvider(
            TableGroupViewModel groupViewModel,
            Func<T, TableRowViewModel<T>> rowViewModelGenerator,
            IDataSource<T> dataSource)
        {
            this._rowViewModelGenerator = rowViewModelGenerator;
            this.GroupViewModel = groupViewModel;
            this.DataSource = dataSource;
        }

        /// <inheritdoc />
        public int Count => !GroupViewModel.TableViewModel.IsTree ? this.GroupDescription.RowRange.Length : this.GroupViewModel.GetTreebleExpandedRowCount();

        /// <inheritdoc />
        public IReadOnlyList<TableRowViewModel<T>> GetItems(DataRowRange range)
        {
            int capacity = range.Length;
            // The length is clipped to Count. For example, range 8 to 12 with Count 10 gives 3
            // rows.
            int extraRows = range.EndIndex - (this.Count - 1);
            if (extraRows > 0)
            {
                // The range is disproportionately bigger than the number of rows.
                capacity -= extraRows;
            }

            if (GroupViewModel.TableViewModel.IsTree)
            {
                int index = GroupViewModel.LocalTreebleToLocalIndex(range.StartIndex);
                // Each collapsed row pushes the limit out by one, so capacity visible rows are
                // collected by skipping hidden ones.
                int limit = index + capacity - 1;
                List<TableRowViewModel<T>> newItemList = new List<TableRowViewModel<T>>();
                while (index <= limit)
                {
                    if (GroupViewModel.IsRowExpanded(index))
                    {
                        // Local indices are shifted by the group's start into data source indices.
                        T dataSourceItem = DataSource[this.GroupDescription.RowRange.StartIndex + index];
                        TableRowViewModel<T> newRowViewModel = this._rowViewModelGenerator(dataSourceItem);
                        newItemList.Add(newRowViewModel);
                    }
                    else
                    {
                        limit++;
                    }

                    index++;
                }

                return newItemList;
            }

            // Without a tree this is a linear Skip/Take over the data source, starting at the
            // group's start plus the range start.
            return DataSource
                .Skip(this.GroupDescription.RowRange.StartIndex + range.StartIndex)
                .Take(capacity)
                .Select(this._rowViewModelGenerator)
                .ToList();
        }
    }
}
