using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// An event arguments class used to carry the arguments from the PlacementReleaseEvent.
    /// </summary>
    public class PlacementReleaseEventArgs : NewItemAddedEventArgs
    {
        /// <summary>
        /// Not set by the constructor; stays false unless code in this assembly sets IsPaste after
        /// construction.
        /// </summary>
        private bool _isPaste;
        /// <summary>
        /// Held as given so handlers can inspect or undo exactly the change that produced the
        /// placed items.
        /// </summary>
        private readonly ICompletedTransaction _lastTransaction;
        private readonly PlacementStatus _status;

        /// <summary>
        /// Creates a new instance of the <see cref="PlacementReleaseEventArgs" /> class.
        /// </summary>
        /// <param name="source">The source object. This should ideally be the document being edited.</param>
        /// <param name="newVisuals">The newly created placed visuals.</param>
        /// <param name="status">The final status of the placement tool.</param>
        /// <param name="transaction">The transaction from which the new visuals were created.</param>
        public PlacementReleaseEventArgs(DependencyObject source, IEnumerable<FrameworkElement> newVisuals, PlacementStatus status, ICompletedTransaction transaction) 
            : base(source, newVisuals)
        {
            // Status and transaction are fixed at construction; only IsPaste can change
            // afterwards.
            _status = status;
            _lastTransaction = transaction;
        }

        /// <summary>
        /// Whether or not the items were created from a Copy/Paste operation.
        /// </summary>
        public bool IsPaste
        {
            get { return _isPaste; }
            // Internal so only this assembly can mark a placement as a paste; handlers outside can
            // only read it.
            internal set { _isPaste = value; }
        }

        /// <summary>
        /// The <see cref="ICompletedTransaction"/> containing all the model and visual changes
        /// created when the new items were placed to the shell.
        /// </summary>
        public ICompletedTransaction LastCompletedTransaction
        {
            // Returns the transaction passed to the constructor, which may be null if the caller
            // supplied none.
            get { return _lastTransaction; }
        }

        /// <summary>
        /// The final status of the <see cref="PlacementTool"/>.
        /// </summary>
        public PlacementStatus Status
        {
            get { return _status; }
        }
    }
}
