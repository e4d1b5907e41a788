// Written new: the weak event managers of the transaction manager's events that the designer's views
// (DiagramCanvas, ElementViewModel, SelectionAdorner) listen to; no part of the tree declares them.
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Implements a weak event manager for the BindModelElements event of an ITransactionManager.
    /// </summary>
    public class BindModelElementsEventManager : WeakEventManagerBase<ITransactionManager, BindModelElementsEventManager>
    {
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).BindModelElements += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).BindModelElements -= DeliverEvent;
        }
    }

    /// <summary>
    /// Implements a weak event manager for the AtomicActionComplete event of an ITransactionManager.
    /// </summary>
    public class AtomicActionCompleteEventManager : WeakEventManagerBase<ITransactionManager, AtomicActionCompleteEventManager>
    {
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).AtomicActionComplete += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).AtomicActionComplete -= DeliverEvent;
        }
    }

    /// <summary>
    /// Implements a weak event manager for the TransactionStateChanged event of an ITransactionManager.
    /// </summary>
    public class TransactionStateChangedEventManager : WeakEventManagerBase<ITransactionManager, TransactionStateChangedEventManager>
    {
        protected override void StartListening(object source)
        {
            ((ITransactionManager)source).TransactionStateChanged += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((ITransactionManager)source).TransactionStateChanged -= DeliverEvent;
        }
    }
}
