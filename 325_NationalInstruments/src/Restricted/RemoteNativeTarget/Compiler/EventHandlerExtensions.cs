using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// The debug mediator raises each of its events to one handler only: the one subscribed last.
    /// </summary>
    internal static class EventHandlerExtensions
    {
        /// <summary>
        /// Gets the handler subscribed last, or null when there is none.
        /// </summary>
        public static EventHandler<T> GetLastSubscriber<T>(this EventHandler<T> handler)
        {
            var subscribers = handler?.GetInvocationList();
            return subscribers == null ? null : (EventHandler<T>)subscribers[subscribers.Length - 1];
        }
    }
}
