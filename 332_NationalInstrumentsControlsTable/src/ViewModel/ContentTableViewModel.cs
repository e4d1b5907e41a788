using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A ViewModel for a table of content.
    /// </summary>
    public class ContentTableViewModel : TableViewModel<IRowContent>
    {
        /// <summary>
        /// Gets a <see cref="DataSource{TRowContent}"/> from the underlying <see cref="TableViewModel{TRowContent}.DataSource" />
        /// </summary>
        protected DataSource<IRowContent> ContentDataSource
        {
            // Null when the data source is not a DataSource of IRowContent, so callers such as the
            // row generator must tolerate a null content source.
            get { return DataSource as DataSource<IRowContent>; }
        }

        /// <summary>
        /// Gets count of underlying rows (not consolidated by tree)
        /// </summary>
        internal int UnderlyingRowCount
        {
            get
            {
                var contentDataSource = DataSource as ContentDataSource;
                // A ContentDataSource may consolidate rows into a tree, so its underlying list can
                // hold more rows than TotalRowCount; any other source falls back to TotalRowCount.
                return contentDataSource == null ? TotalRowCount : contentDataSource.UnderlyingRows.Count;
            }
        }

        /// <summary>
        /// Gets the TreeManager
        /// </summary>
        internal TreeManager<IRowContent> TreeManager
        {
            get
            {
                var contentDataSource = DataSource as ContentDataSource;
                // Only a ContentDataSource carries a tree manager; for any other data source this
                // is null, so callers must check before use.
                return contentDataSource == null ? null : contentDataSource.TreeManager;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTableViewModel"/>
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TRowContent}"/> for this <see cref="ContentTableViewModel"/></param>
        public ContentTableViewModel(DataSource<IRowContent> dataSource) : base(dataSource, GenerateRowViewModel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTableViewModel"/>
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TRowContent}"/> for this <see cref="ContentTableViewModel"/></param>
        /// <param name="createAllRowViewModels">
        /// When false, this viewmodel will attempt to create row viewmodels on demand rather than up front.
        /// When true, this viewmodek will buiild all row viewmodels up front.
        /// </param> 
        /// <remarks>
        /// Setting createAllRowViewModel to false is more memory efficient but it will slow down the initial load.
        /// Setting createAllRowViewModel to false is more suited for use cases like paging data grids, where the rows to create are limited.
        /// Setting createAllRowViewModel to true is more suited for use cases like trees, where the rows expanded by default are limited, and the rows are accessed sequentially after the intial load.
        /// </remarks>
        public ContentTableViewModel(DataSource<IRowContent> dataSource, bool createAllRowViewModels)
            : base(dataSource, GenerateRowViewModel, createAllRowViewModels)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTableViewModel"/>
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TRowContent}"/> for this <see cref="ContentTableViewModel"/></param>
        /// <param name="rowViewModelGenerator">A method that generates <see cref="ContentTableRowViewModel"/>s</param>
        public ContentTableViewModel(DataSource<IRowContent> dataSource, System.Func<TableViewModel<IRowContent>, IRowContent, ContentTableRowViewModel> rowViewModelGenerator)
            : base(dataSource, rowViewModelGenerator)
        {
        }

        /// <summary>
        /// Used as the default generator by the first two constructors; the cast holds because
        /// those constructors only hand this method to their own base call.
        /// </summary>
        private static TableRowViewModel<IRowContent> GenerateRowViewModel(TableViewModel<IRowContent> tableViewModel, IRowContent content)
        {
            var vm = ((ContentTableViewModel) tableViewModel);
            // Each row gets this view model's content data source, which may be null when the data
            // source is not a DataSource of IRowContent.
            return new ContentTableRowViewModel(content, vm.ContentDataSource, vm);
        }
    }
}
