using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An event chainer chains multiple objects the GUI cares about to a single place it's
    /// listening. You would normally have to subscribe and unsubscribe all of these events
    /// to the PresentationElement when one changed. This makes sure that all events will
    /// be delivered to the PresentationElement.
    /// </summary>
    /// <typeparam name="T">The event argument type being chained.</typeparam>
    public class EventChainer<T> where T : EventArgs
    {
        private readonly object _newSource;

        /// <summary>
        /// Event Chainer constructor
        /// </summary>
        /// <param name="newSource">The new source of the event.</param>
        public EventChainer(object newSource)
        {
            _newSource = newSource;
        }

        /// <summary>
        /// Event raised to pass events from the old source to the new source
        /// </summary>
        public event EventHandler<T> ChainedEvent;

        /// <summary>
        /// Raises the chained event
        /// </summary>
        /// <param name="args">The event arguments</param>
        protected virtual void OnChainedEvent(T args)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invoke.
            var handler = ChainedEvent;
            if (handler != null)
                handler(_newSource, args);
        }

        /// <summary>
        /// Relay the event from the source to the destination
        /// </summary>
        public void SourceEventHandler(object source, T args)
        {
            OnChainedEvent(args);
        }
    }
}
