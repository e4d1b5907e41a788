namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using System.Collections.Generic;
    using NationalInstruments.PlatformFramework;

    /// <summary>
    /// From SourceModel that supports changes to the node's VerticalChunkCount
    /// </summary>
    /// <typeparam name="T">An instance of GrowableGlyphsNode with a VerticalGrowGlyph property</typeparam>
    public class GrowableNodeGlyphsViewModel<T> : GrowNodeViewModel where T : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// Set when VerticalChunkCount changes and cleared after the next outermost transaction
        /// reselects the node.
        /// </summary>
        private bool _needToRefreshRibbon;

        /// <summary>
        /// Creates the <see cref="GrowableNodeGlyphsViewModel{T}" /> for the given element.
        /// </summary>
        /// <param name="element">The T element.</param>
        public GrowableNodeGlyphsViewModel(T element)
            : base(element)
        {
        }

        /// <summary>
        /// The model view model
        /// </summary>
        public T Model => (T)Element;

        /// <summary>
        /// Gets the VerticalChunkCount for the item
        /// </summary>
        public int VerticalChunkCount => Model.VerticalChunkCount;

        /// <summary>
        /// Called when a property changes on a model element.
        /// </summary>
        /// <param name="modelElement">The model element whose property has changed.</param>
        /// <param name="propertyName">Name of the property which has changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "VerticalChunkCount")
            {
                NotifyPropertyChanged("VerticalChunkCount");
                // The reselect is deferred to the end of the transaction so the refresh happens
                // after the model has settled.
                _needToRefreshRibbon = true;
            }
        }

        /// <summary>
        /// Gets the icon data.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // The background is yielded before the foreground, so the operation glyph draws on
                // top of the shared grow-node frame.
                yield return new ViewModelIconData(this) { ImageUri = BackgroundUri };
                yield return new ViewModelIconData(this) { ImageUri = ForegroundUri };
            }
        }

        /// <summary>
        /// Gets the background uri.
        /// </summary>
        protected override ResourceUri BackgroundUri => new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode");

        /// <summary>
        /// Called after the element has been processed during an outermost transaction.
        /// </summary>
        protected override void OutermostTransactionComplete()
        {
            base.OutermostTransactionComplete();

            // Reselecting once the outermost transaction completes refreshes the selection a
            // single time per edit, however many chunk-count changes the transaction held.
            if (_needToRefreshRibbon)
            {
                Reselect();
                // The flag is cleared afterwards so later transactions that leave
                // VerticalChunkCount alone do not reselect.
                _needToRefreshRibbon = false;
            }
        }
    }
}
