using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A wrapper class for the standard drag/drop events.
    /// </summary>
    public class DragDropEventHandlerWrapper
    {
        /// <summary>
        /// Holds every registration for one visual, across all event types; at most one entry per
        /// handler delegate and event type.
        /// </summary>
        private readonly List<DragEventHandler> _dragEvents;

        internal DragDropEventHandlerWrapper()
        {
            _dragEvents = new List<DragEventHandler>();
        }

        /// <summary>
        /// Gets the drag/drop event handlers.
        /// </summary>
        /// <param name="eventType">The type of event for which to get handlers.</param>
        /// <returns>Drop event handlers registered for the provided type.</returns>
        internal IEnumerable<EventHandler<DragEventArgs>> GetEventHandlers(DragDropEventType eventType)
        {
            // Stays null until a match is found, so callers get null, not an empty sequence, when
            // no handler is registered for the type.
            List<EventHandler<DragEventArgs>> results = null;

            foreach (DragEventHandler registration in _dragEvents)
            {
                if (registration.Type == eventType)
                {
                    results ??= new List<EventHandler<DragEventArgs>>();
                    results.Add(registration.Handler);
                }
            }

            return results;
        }

        /// <summary>
        /// Adds an event handler to the registered EventHandlers.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="handler">The handler.</param>
        internal void AddEventHandler(DragDropEventType eventType, EventHandler<DragEventArgs> handler)
        {
            bool isRegistered = false;
            foreach (DragEventHandler registration in _dragEvents)
            {
                // The check compares both the type and the delegate, so a handler may be
                // registered once for each event type.
                if (registration.Type == eventType && registration.AreEqual(handler))
                {
                    isRegistered = true;
                    break;
                }
            }

            if (!isRegistered)
            {
                // DragEventHandler rejects a null handler with ArgumentNullException.
                DragEventHandler newRegistration = new DragEventHandler(handler, eventType);
                _dragEvents.Add(newRegistration);
            }
        }

        /// <summary>
        /// Removes a registered event handler from the events.
        /// </summary>
        /// <param name="eventType">The drop event type.</param>
        /// <param name="handler">The drop event handler.</param>
        internal void RemoveEventHandler(DragDropEventType eventType, EventHandler<DragEventArgs> handler)
        {
            // Wrapping the handler makes AreEqual compare both type and delegate, so removal only
            // hits a registration made for this exact event type.
            DragEventHandler dropDataEventHandler = new DragEventHandler(handler, eventType);
            for (int i = 0; i < _dragEvents.Count; i++)
            {
                if (_dragEvents[i].AreEqual(dropDataEventHandler))
                {
                    _dragEvents.RemoveAt(i);
                    // Only the first match is removed; AddEventHandler keeps at most one per
                    // delegate and type.
                    break;
                }
            }
        }

        /// <summary>
        /// Identifies the DragDropHandlerWrapper dependency property.
        /// </summary>
        public static readonly PlatformDependencyProperty DragDropHandlerWrapperProperty =
            PlatformDependencyProperty.RegisterAttached<DragDropEventHandlerWrapper>("DragDropHandlerWrapper", typeof(DragDrop), null, PlatformDependencyPropertyDefaultDataKind.PropertyMetadata);

        /// <summary>
        /// Gets the drag/drop event handlers.
        /// </summary>
        /// <param name="target">The target to query.</param>
        /// <param name="eventType">The event type.</param>
        /// <returns>Drop event handlers registered for the provided type.</returns>
        internal static IEnumerable<EventHandler<DragEventArgs>> GetEventHandlers(PlatformVisual target, DragDropEventType eventType)
        {
            // The empty visual is compared against PlatformVisual.NullVisual rather than null, and
            // is reported as a null argument.
            if (target == PlatformVisual.NullVisual)
            {
                throw new ArgumentNullException(nameof(target));
            }

            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            // Returns null both when the visual has no wrapper yet and when no handler matches the
            // type.
            return wrapper?.GetEventHandlers(eventType);
        }

        /// <summary>
        /// Adds a handler to the wrapper.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="dragEvent">The drag event.</param>
        /// <param name="handler">The event handler.</param>
        internal static void AddEventHandlerToTarget(PlatformVisual target, DragDropEventType dragEvent, EventHandler<DragEventArgs> handler)
        {
            if (target == PlatformVisual.NullVisual)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (handler is null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            // The wrapper is created lazily and stored on the visual, so visuals that never
            // register a handler carry no wrapper.
            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            if (wrapper is null)
            {
                wrapper = new DragDropEventHandlerWrapper();
                target.SetValue(DragDropHandlerWrapperProperty, wrapper);
            }

            wrapper.AddEventHandler(dragEvent, handler);
        }

        /// <summary>
        /// Removes a registered event handler for wrapped events.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="dragEvent">The drag start event</param>
        /// <param name="handler">The event handler.</param>
        internal static void RemoveEventHandlerFromTarget(PlatformVisual target, DragDropEventType dragEvent, EventHandler<DragEventArgs> handler)
        {
            if (target == PlatformVisual.NullVisual)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (handler is null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            // Removing from a visual that never had a handler is a no-op.
            wrapper?.RemoveEventHandler(dragEvent, handler);
        }
    }
}
