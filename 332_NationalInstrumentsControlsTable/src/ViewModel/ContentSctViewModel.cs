using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Container for ModelContent, IRowContent, used for storing data to look into.
    /// Converts a DataSource of IRowContent and provides ContentSctRowViewModels in it's list of SctRowViewModels.
    /// Provides SctCellViewModels for specialized columns.
    /// Typically only used in convenience.
    /// </summary>
    public class ContentSctViewModel : SctViewModel<IRowContent>
    {
        /// <summary>
        /// Gets the underlying <see cref="ContentDataSource"/> as a concrete type.
        /// </summary>
        protected DataSource<IRowContent> ContentDataSource => DataSource as DataSource<IRowContent>;

        /// <summary>
        /// Gets the number of underlying rows in the tree (if this SCT has a ContentDataSource). Otherwise, returns 
        /// TotalRowCount.
        /// </summary>
        internal int UnderlyingRowCount => (DataSource as ContentDataSource)?.UnderlyingRows.Count ?? TotalRowCount;

        /// <summary>
        /// Gets the <see cref="TreeManager{TContent}"/> of the <see cref="Model.DataSource{TContent}"/>, if the
        /// <see cref="Model.DataSource{TContent}"/> is a <see cref="Model.ContentDataSource"/>. Otherwise, returns null.
        /// </summary>
        internal TreeManager<IRowContent> TreeManager => (DataSource as ContentDataSource)?.TreeManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSctViewModel"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TContent}"/> instance.</param>
        public ContentSctViewModel(DataSource<IRowContent> dataSource) : 
            base(dataSource, GenerateRowViewModel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSctViewModel"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TContent}"/> instance.</param>
        /// <param name="createAllRowViewModels">
        /// True to immediately generate view models for all rows in the specified data source; otherwise, false.
        /// </param>
        public ContentSctViewModel(DataSource<IRowContent> dataSource, bool createAllRowViewModels) :
            base(dataSource, GenerateRowViewModel, createAllRowViewModels, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSctViewModel"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TContent}"/> instance.</param>
        /// <param name="rowViewModelGenerator">An action that takes a ModelContent and returns a ContentSctViewModel.</param>
        public ContentSctViewModel(DataSource<IRowContent> dataSource,
            System.Func<SctViewModel<IRowContent>, IRowContent, ContentSctRowViewModel> rowViewModelGenerator) :
            base(dataSource, rowViewModelGenerator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSctViewModel"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TContent}"/> instance.</param>
        /// <param name="rowViewModelGenerator">An action that takes a ModelContent and returns a ContentSctViewModel.</param>
        /// <param name="treeColumnIndex">The initial tree column index.</param>
        public ContentSctViewModel(DataSource<IRowContent> dataSource,
            System.Func<SctViewModel<IRowContent>, IRowContent, ContentSctRowViewModel> rowViewModelGenerator, int treeColumnIndex) :
            base(dataSource, rowViewModelGenerator, true, treeColumnIndex)
        {
        }

        /// <summary>
        /// Generates a view model for a specified model and view model pair.
        /// </summary>
        /// <param name="sctViewModel">
        /// The <see cref="SctViewModel{TContent}"/> in which the row view model will be placed.
        /// </param>
        /// <param name="content">The model object to generate a view model for.</param>
        /// <returns>A <see cref="SctRowViewModel{TContent}"/>.</returns>
        private static SctRowViewModel<IRowContent> GenerateRowViewModel(
            SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            // A hard cast, so this generator only works with ContentSctViewModel instances. Any
            // other SctViewModel type throws InvalidCastException.
            var viewModel = (ContentSctViewModel)sctViewModel;

            // ContentDataSource uses "as" and is null unless DataSource is a
            // DataSource<IRowContent>. The row keeps that reference for its tree column values and
            // property descriptors.
            return new ContentSctRowViewModel(content, viewModel.ContentDataSource, viewModel);
        }
    }
}
