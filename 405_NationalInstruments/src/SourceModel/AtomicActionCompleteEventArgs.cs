using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The data of a transaction manager's <see cref="ITransactionManager.AtomicActionComplete"/> event. The event is
    /// raised in passes after an outermost transaction completes (committed, undone or redone): the react, cleanup and
    /// finalize passes, and more while a listener asks for another pass.
    /// </summary>
    public class AtomicActionCompleteEventArgs : EventArgs
    {
        /// <summary>The first pass: listeners react to the changes.</summary>
        public const int StandardPassReact = 0;

        /// <summary>The second pass: listeners clean up after the reactions.</summary>
        public const int StandardPassCleanup = 1;

        /// <summary>The last standard pass.</summary>
        public const int StandardPassFinalize = 2;

        private bool _needsAnotherPass;

        /// <summary>Initializes a new instance of the <see cref="AtomicActionCompleteEventArgs"/> class.</summary>
        /// <param name="pass">The number of the pass.</param>
        public AtomicActionCompleteEventArgs(int pass)
        {
            Pass = pass;
        }

        /// <summary>Gets the number of the pass.</summary>
        public int Pass { get; }

        /// <summary>Gets or sets whether a listener needs another pass; once set by a listener it stays set.</summary>
        public bool NeedsAnotherPass
        {
            get
            {
                return _needsAnotherPass;
            }

            set
            {
                _needsAnotherPass |= value;
            }
        }
    }

    /// <summary>
    /// The weak event manager of <see cref="ITransactionManager.AtomicActionComplete"/>, for listeners (the designer's
    /// adorners) that must not be kept alive by the model.
    /// </summary>
    public class AtomicActionCompleteEventManager : WeakEventManagerBase<ITransactionManager, AtomicActionCompleteEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).AtomicActionComplete += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).AtomicActionComplete -= DeliverEvent;
        }
    }

    /// <summary>
    /// The weak event manager of <see cref="ITransactionManager.TransactionEnded"/>, for listeners (351's unplaced items
    /// palette) that must not be kept alive by the model.
    /// </summary>
    public class TransactionEndedEventManager : WeakEventManagerBase<ITransactionManager, TransactionEndedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).TransactionEnded += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).TransactionEnded -= DeliverEvent;
        }
    }
}
