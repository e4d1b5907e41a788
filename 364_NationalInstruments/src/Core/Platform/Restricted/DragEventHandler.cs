using System;
using System.Windows;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
    /// Pairs a drag handler with the event type it was registered for.
    /// </summary>
    internal class DragEventHandler
    {
        /// <summary>
        /// Gets the event handler.
        /// </summary>
        /// <value>The event handler.</value>
        internal System.EventHandler<DragEventArgs> Handler { get; private set; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        internal DragDropEventType Type { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragEventHandler"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <param name="type">The type of event.</param>
        internal DragEventHandler(System.EventHandler<DragEventArgs> handler, DragDropEventType type)
        {
            if (handler == null)
            {
                // A null handler is rejected here, so Handler is never null and AreEqual can call
                // Equals on it.
                throw new ArgumentNullException("handler");
            }

            Handler = handler;
            Type = type;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns><c>true</c> if equal; otherwise false.</returns>
        internal bool AreEqual(object obj)
        {
            if (obj is DragEventHandler)
            {
                DragEventHandler handler = obj as DragEventHandler;
                // Both type and delegate must match; the same delegate under another event type is
                // a separate entry.
                return handler.Type.Equals(Type) && handler.Handler.Equals(Handler);
            }
            else if (obj is System.EventHandler<DragEventArgs>)
            {
                System.EventHandler<DragEventArgs> handler = obj as System.EventHandler<DragEventArgs>;
                // A bare delegate matches regardless of event type.
                return handler.Equals(Handler);
            }

            // Any other object, including null, is never equal.
            return false;
        }
    }
}
