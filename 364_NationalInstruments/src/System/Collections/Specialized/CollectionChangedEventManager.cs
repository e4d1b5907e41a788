using System.Collections.Specialized;

namespace System.Collections.Specialized
{
    /// <summary> Weak Event Wrapper for INotifyCollectionChanged </summary>
    public class CollectionChangedEventManager : NationalInstruments.WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>
    {
        /// <summary>Start listening to a new source.</summary>
        protected override void StartListening(object source)
        {
            // Sources that do not implement INotifyCollectionChanged are accepted but never raise
            // events.
            INotifyCollectionChanged notifySource = source as INotifyCollectionChanged;
            if (notifySource != null)
            {
                // The manager's handler is attached only once per source, since the base class
                // calls StartListening only for the first listener.
                notifySource.CollectionChanged += DeliverEvent;
            }
        }

        /// <summary>Stop Listening to a given source.</summary>
        protected override void StopListening(object source)
        {
            INotifyCollectionChanged notifySource = source as INotifyCollectionChanged;
            if (notifySource != null)
            {
                notifySource.CollectionChanged -= DeliverEvent;
            }
        }
    }
}
