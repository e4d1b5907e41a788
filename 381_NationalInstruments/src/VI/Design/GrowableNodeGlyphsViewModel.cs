using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A base class that wraps a SourceModel.Node that can grow vertically.
    /// </summary>
    /// <PublicAPI Messaging="IAmSure" />
    /// <typeparam name="T">The type of the model.</typeparam>
    public class GrowableNodeGlyphsViewModel<T> : GrowNodeViewModel
        where T : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// Set when the chunk count changes, and cleared once the ribbon has been refreshed at the
        /// end of the outermost transaction.
        /// </summary>
        private bool _needToRefreshRibbon;

        /// <summary>
        /// Initializes the new instance of <see cref="GrowableNodeGlyphsViewModel{T}" />.
        /// </summary>
        /// <param name="element">An instance of <see cref="Node" />.</param>
        public GrowableNodeGlyphsViewModel(T element)
            : base(element)
        {
        }

        /// <summary>Gets the model wrapped by this view model.</summary>
        public T Model
        {
            get { return (T)Element; }
        }

        /// <summary>The number of available vertical chunks.</summary>
        public int VerticalChunkCount
        {
            get { return Model.VerticalChunkCount; }
        }

        #region Model Hooks
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == IVerticalGrowNode.VerticalChunkCountPropertyDefinition.Name)
            {
                // Raised under the interface property's name, which matches the VerticalChunkCount
                // property on this class so bindings update.
                NotifyPropertyChanged(IVerticalGrowNode.VerticalChunkCountPropertyDefinition.Name);
                // The ribbon refresh is deferred, so several chunk changes in one transaction
                // cause a single reselect.
                _needToRefreshRibbon = true;
            }
        }

        /// <inheritdoc />
        protected override void OutermostTransactionComplete()
        {
            base.OutermostTransactionComplete();

            if (_needToRefreshRibbon)
            {
                // Reselecting rebuilds the selection-driven command content so it reflects the new
                // chunk count.
                Reselect();
                // Cleared after Reselect; any chunk change raised during the reselect is therefore
                // dropped rather than queued.
                _needToRefreshRibbon = false;
            }
        }
        #endregion
    }
}
