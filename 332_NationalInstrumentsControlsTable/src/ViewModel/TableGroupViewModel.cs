using System;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Defines a strongly typed <see cref="TableGroupViewModel"/> that associates data content with
    /// the group.
    /// </summary>
    /// <typeparam name="T">The row content type of the group.</typeparam>
    public class TableGroupViewModel<T> : TableGroupViewModel
    {
        private readonly TableRowViewModelCollection<T> _rows;

        /// <summary>
        /// Gets the collection of rows within this group.
        /// </summary>
        public override ITableRowViewModelCollection Rows => this._rows;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableGroupViewModel{T}"/> class.
        /// </summary>
        /// <param name="tableViewModel">The parent table.</param>
        /// <param name="groupDescription">The description of the group.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="rowViewModelGenerator">The method used by which the VM should create rows.</param>
        public TableGroupViewModel(
            TableViewModel tableViewModel,
            GroupDescription groupDescription,
            IDataSource<T> dataSource,
            Func<T, TableRowViewModel<T>> rowViewModelGenerator)
            : this(tableViewModel, groupDescription, dataSource, rowViewModelGenerator, 1000) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableGroupViewModel{T}"/> class.
        /// </summary>
        /// <param name="tableViewModel">The parent table.</param>
        /// <param name="groupDescription">The description of the group.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="rowViewModelGenerator">The method used by which the VM should create rows.</param>
        /// <param name="pageSize">The desired page size.</param>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="pageSize"/> is less than 1.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="tableViewModel"/>,
        ///     <paramref name="groupDescription"/> or <paramref name="dataSource"/> is <c>null</c>.</exception>
        public TableGroupViewModel(
            TableViewModel tableViewModel,
            GroupDescription groupDescription,
            IDataSource<T> dataSource,
            Func<T,TableRowViewModel<T>> rowViewModelGenerator,
            int pageSize)
            : base(tableViewModel, groupDescription, dataSource)
        {
            // The items provider is given this group, so rows are loaded lazily per page from the
            // group's range instead of all at once.
            this._rows = new TableRowViewModelCollection<T>(
                dataSource.AllColumns,
                new TableGroupViewModelItemsProvider<T>(this, rowViewModelGenerator, dataSource),
                pageSize);
        }
    }
}
