using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A strongly typed <see cref="TableRowViewModel"/> that associates content with
    /// a row.
    /// </summary>
    /// <typeparam name="T">The row content type.</typeparam>
    public abstract class TableRowViewModel<T> : TableRowViewModel, IQueryService
    {
        /// <summary>
        /// Instantiates a new instance of <see cref="TableRowViewModel{T}"/>
        /// with the given <paramref name="rowContent"/> as its content.
        /// </summary>
        /// <param name="rowContent">The content of the row represented by this view model.</param>
        /// <param name="tableViewModel">The view model to which the row belongs.</param>
        protected TableRowViewModel(T rowContent, TableViewModel<T> tableViewModel)
            : base(tableViewModel)
        {
            // The content is fixed once at construction because the setter is private.
            this.RowContent = rowContent;
        }

        /// <summary>
        /// Gets the content of the row represented by this view model.
        /// </summary>
        public T RowContent { get; private set; }

        /// <inheritdoc />
        public virtual QueryResult<TC> QueryService<TC>() where TC : class
        {
            // Service lookups try the view model itself first and then its row content.
            return QueryResult<TC>.FromPair(this as TC, RowContent);
        }
    }
}
