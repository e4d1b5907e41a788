using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Tracks subscribers to generic events. Used to share the lazy subscription mechanism across various mechanisms.
    /// </summary>
    /// <typeparam name="TEventArgsType">Specifies the type of EventArgs that this class 
    /// manages lazy subscription for.</typeparam>
    public class LazyInitEventSubscriberList<TEventArgsType> where TEventArgsType : EventArgs
    {
        /// <summary>
        /// A null value means there are no subscribers. The add and remove notifications depend on
        /// this.
        /// </summary>
        private EventHandler<TEventArgsType> _eventSubscribers;

        /// <summary>
        /// Notifies when the first subscriber is added to the LazyInitEventSubscriberList or when the last 
        /// subscriber is removed.
        /// </summary>
        public event EventHandler<OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType>> OnlySubscriberAddedOrRemoved;
 
        /// <summary>
        /// Adds the specified EventHandler as a subscriber.
        /// </summary>
        /// <param name="newSubscriber">The EventHandler to add to the subscriber list.</param>
        public void AddSubscriber(EventHandler<TEventArgsType> newSubscriber)
        {
            // A notification fires only on the change from none to some. Adding a null handler
            // leaves the list null, so it never fires.
            bool noPriorSubscribers = _eventSubscribers == null;
            _eventSubscribers += newSubscriber;
            bool someSubscribers = _eventSubscribers != null;

            if (noPriorSubscribers && someSubscribers)
            {
                OnOnlySubscriberAddedOrRemoved(newSubscriber, AddedOrRemoved.FirstSubscriberAdded);
            }
        }

        /// <summary>
        /// Raises the OnlySubscriberAddedOrRemoved event.
        /// </summary>
        /// <param name="pivotalSubscriber">
        /// The new subscriber if the subscriber number has just changed from 0 to 1 or the 
        /// subscriber that has just unsubscribed if the subscriber number has just changed from 1 to 0.
        /// </param>
        /// <param name="addedOrRemoved">Whether the subscriber has just subscribed or unsubscribed.</param>
        protected virtual void OnOnlySubscriberAddedOrRemoved(EventHandler<TEventArgsType> pivotalSubscriber, AddedOrRemoved addedOrRemoved)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the check and the call cannot cause a null invocation.
            EventHandler<OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType>> subscriberAddedOrRemovedHandler = this.OnlySubscriberAddedOrRemoved;

            if (subscriberAddedOrRemovedHandler != null)
            {
                OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType> e = new OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType>
                { 
                    Subscriber = pivotalSubscriber, 
                    SubscriberAddedOrRemoved = addedOrRemoved, 
                };
                subscriberAddedOrRemovedHandler(this, e);
            }
        }

        /// <summary>
        /// Removes the specified EventHandler as a subscriber.
        /// </summary>
        /// <param name="unwantedSubscriber">The EventHandler to remove from the subscriber list.</param>
        public void RemoveSubscriber(EventHandler<TEventArgsType> unwantedSubscriber)
        {
            // Removing a handler that was never added changes nothing and raises no event. The
            // event fires only when the last handler is removed.
            bool hadSubscribers = _eventSubscribers != null;
            _eventSubscribers -= unwantedSubscriber;
            // Delegate subtraction removes only the last matching entry, so a handler added twice
            // must be removed twice before the list becomes null.
            bool noSubscribers = _eventSubscribers == null;

            if (hadSubscribers && noSubscribers)
            {
                OnOnlySubscriberAddedOrRemoved(unwantedSubscriber, AddedOrRemoved.LastSubscriberRemoved);
            }
        }

        /// <summary>
        /// Gets the EventHandler that wraps all subscribed EventHandlers.
        /// </summary>
        public EventHandler<TEventArgsType> EventHandler { get { return _eventSubscribers; } }

        /// <summary>
        /// Gets an invocation list consisting of all subscribers (or null if there are none).
        /// </summary>
        /// <returns>An array of delegates that represents the invocation list.</returns>
        public Delegate[] GetInvocationList()
        {
            // In the .Net framework after version 2 (3, 3.5, and 4); multicast delegates are based on immutable 
            // invocation lists. As subscribers add and remove themselves to the event, a new invocation list is
            // generated. This allows for us to not reregister if a subscriber subscribes/unsubscribes during
            // the call of another subscriber.
            if (_eventSubscribers != null)
            {
                return _eventSubscribers.GetInvocationList();
            }

            // This returns null instead of an empty array when there are no subscribers, so
            // callers must check for null.
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether the LazyInitEventSubscriberList has any subscribers.
        /// </summary>
        public bool HasAnySubscribers
        {
            get { return _eventSubscribers != null; }
        }
    }
}
