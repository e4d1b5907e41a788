namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The weak event manager of <see cref="ITransactionManager.TransactionStateChanged"/>, for listeners (the data pane's
    /// observer) that must not be kept alive by the model (written new, as the atomic-action one beside it).
    /// </summary>
    public class TransactionStateChangedEventManager : WeakEventManagerBase<ITransactionManager, TransactionStateChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).TransactionStateChanged += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).TransactionStateChanged -= DeliverEvent;
        }
    }
}
