using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Event Argument for listening to <see cref="LazyInitializedEventSubscriberList{TEventArgsType}.OnlySubscriberAddedOrRemoved"/>.
    /// </summary>
    /// <typeparam name="TEventArgsType">Type of event arguments.</typeparam>
    public class OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType> : EventArgs where TEventArgsType: EventArgs
    {
        /// <summary>
        /// Indicates if the first subscriber was added or last subscriber removed from the <see cref="LazyInitializedEventSubscriberList{TEventArgsType}"/>.
        /// </summary>
        public AddedOrRemoved SubscriberAddedOrRemoved { get; set; }

        /// <summary>
        /// Subscriber which triggered the first subscriber add or last subscriber removed action.
        /// </summary>
        public EventHandler<TEventArgsType>? Subscriber { get; set; }
    }

    /// <summary>
    /// Maintains a subscriber list. 
    /// Provides notification when any subscriber is added or removed, and
    /// if the first subscriber was added or last subscriber was removed.
    /// </summary>
    /// <typeparam name="TEventArgsType">Type of event arguments.</typeparam>
    public class LazyInitializedEventSubscriberList<TEventArgsType> where TEventArgsType: EventArgs
    {
        private EventHandler<TEventArgsType>? _eventSubscribers;

        /// <summary>
        /// Raised when the first subscriber is added or the last subscriber is removed.
        /// </summary>
        public event EventHandler<OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType>>? OnlySubscriberAddedOrRemoved;

        /// <summary>
        /// Add a subscriber.
        /// </summary>
        public void AddSubscriber(EventHandler<TEventArgsType>? newSubscriber)
        {
            // These are null checks on the combined delegate. Adding a null subscriber leaves the
            // list empty and raises no notice.
            var subscribersListWasEmptyBeforeAddition = _eventSubscribers == null;
            _eventSubscribers += newSubscriber;

            var subscribersListIsEmptyAfterAddition = _eventSubscribers == null;
            if (subscribersListWasEmptyBeforeAddition && !subscribersListIsEmptyAfterAddition)
            {
                OnOnlySubscriberAddedOrRemoved(newSubscriber, AddedOrRemoved.FirstSubscriberAdded);
            }
        }

        /// <summary>
        /// Raises <see cref="OnlySubscriberAddedOrRemoved"/> with the given subscriber
        /// and the <see cref="AddedOrRemoved"/> event to indicate
        /// if that subscriber is the FirstSubscriberAdded or
        /// LastSubscriberRemoved.
        /// </summary>
        /// <param name="pivotalSubscriber">subscriber that triggered event</param>
        /// <param name="addedOrRemoved">indicates reason for notification</param>
        protected virtual void OnOnlySubscriberAddedOrRemoved(EventHandler<TEventArgsType>? pivotalSubscriber, AddedOrRemoved addedOrRemoved)
        {
            // A local copy is taken so a handler removed during the call cannot cause a null
            // invoke.
            var handler = OnlySubscriberAddedOrRemoved;
            if (handler != null)
            {
                var args = new OnlySubscriberAddedOrRemovedEventArgs<TEventArgsType>()
                {
                    Subscriber = pivotalSubscriber,
                    SubscriberAddedOrRemoved = addedOrRemoved
                };
                handler(this, args);
            }
        }

        /// <summary>
        /// Removes a subscriber.
        /// </summary>
        public void RemoveSubscriber(EventHandler<TEventArgsType>? unwantedSubscriber)
        {
            var subscribersListWasNotEmptyBeforeRemoval = _eventSubscribers != null;
            // Removing a handler that is not in the list leaves it unchanged, and no notice is
            // raised.
            _eventSubscribers -= unwantedSubscriber;
            
            var subscribersListIsEmptyAfterRemoval = _eventSubscribers == null;
            // The notice is raised only when this removal empties a list that was not empty
            // before.
            if (subscribersListWasNotEmptyBeforeRemoval && subscribersListIsEmptyAfterRemoval)
            {
                OnOnlySubscriberAddedOrRemoved(unwantedSubscriber, AddedOrRemoved.LastSubscriberRemoved);
            }
        }

        /// <summary>
        /// The event handler for notifying subscribers.
        /// </summary>
        public EventHandler<TEventArgsType>? EventHandler => _eventSubscribers;

        /// Gets the invocation list of the EventSubscribers.
        public Delegate[]? GetInvocationList()
        {
            if (_eventSubscribers != null)
            {
                return _eventSubscribers.GetInvocationList();
            }
            // Returns null rather than an empty array when there are no subscribers.
            return null;
        }

        /// <summary>
        /// Indicates if there are subscribers in the subscriber list.
        /// </summary>
        public bool HasAnySubscribers => _eventSubscribers != null;
    }
}
