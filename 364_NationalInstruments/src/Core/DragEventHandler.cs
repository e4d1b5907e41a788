/*
 * Holds one drag/drop registration, a non-null handler delegate and its event type. AreEqual
 * treats another registration as equal only when type and delegate both match, but a bare delegate
 * as equal when the delegate alone matches.
 */
using System;

namespace NationalInstruments.Core
{
    internal class DragEventHandler
    {
        internal EventHandler<DragEventArgs> Handler { get; private set; }

        internal DragDropEventType Type { get; private set; }

        internal DragEventHandler(EventHandler<DragEventArgs> handler, DragDropEventType type)
        {
            if (handler is null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            Handler = handler;
            Type = type;
        }

        internal bool AreEqual(object obj)
        {
            if (obj is DragEventHandler registration)
            {
                return registration.Type == Type && registration.Handler.Equals(Handler);
            }

            EventHandler<DragEventArgs> newHandler = obj as EventHandler<DragEventArgs>;
            // Any other object, including null, yields false.
            return !(newHandler is null) && newHandler.Equals(Handler);
        }
    }
}
