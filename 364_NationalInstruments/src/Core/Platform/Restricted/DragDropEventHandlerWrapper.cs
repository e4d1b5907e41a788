using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
    /// Wrapper class for drag and drop events.
    /// Implemnation in Microsoft's RTM bits does not work. This class emulates the 
    /// multicast delegate functionality.
    /// </summary>
    public class DragDropEventHandlerWrapper
    {
        /// <summary>
        /// Identifies the DragDropHandlerWrapper dependency property.
        /// </summary>
        public static readonly DependencyProperty DragDropHandlerWrapperProperty =
            DependencyProperty.RegisterAttached("DragDropHandlerWrapper", typeof(DragDropEventHandlerWrapper), typeof(DragDrop), new PropertyMetadata(null));

        /// <summary>
        /// Each entry pairs one handler with one event type, so a single delegate can be registered
        /// once per event type.
        /// </summary>
        private Collection<DragEventHandler> _dragEvents;

        /// <summary>
        /// Constructor for the DragDropEventHandlerWrapper. This class stores the event
        /// handlers that have been added to a Visual for DragDrop.
        /// </summary>
        internal DragDropEventHandlerWrapper()
        {
            _dragEvents = new Collection<DragEventHandler>();
        }

        /// <summary>
        /// Read-only access to the List event Handlers for a give Event Type.
        /// </summary>
        /// <param name="eventType">The DragDropEventType to get the registered event handlers for.</param>
        /// <returns>A list the event handlers that have been registered with the dependency object for the event type</returns>
        internal IEnumerable<System.EventHandler<DragEventArgs>> GetEventHandlers(DragDropEventType eventType)
        {
            // The query is lazy, so a caller that enumerates it later sees handlers added or
            // removed since the call.
            return _dragEvents.Where(s => s.Type.Equals(eventType)).Select(s => s.Handler);
        }

        /// <summary>
        /// Adds the given event handler to the given DragDrop EventType.
        /// </summary>
        /// <param name="eventType">The event type to register this handler with.</param>
        /// <param name="handler">The event handler that will be invoked on the event.</param>
        internal void AddEventHandler(DragDropEventType eventType, System.EventHandler<DragEventArgs> handler)
        {
            DragEventHandler wrappedHandler = new DragEventHandler(handler, eventType);
            // Equality is by event type and delegate equality, so adding the same handler twice
            // for one type keeps one entry.
            IEnumerable<DragEventHandler> dragDrops = _dragEvents.Where(s => s.AreEqual(wrappedHandler));
            if (!dragDrops.Any())
            {
                // Entries keep insertion order, which is the order GetEventHandlers yields them.
                _dragEvents.Add(wrappedHandler);
            }
        }

        /// <summary>
        /// Removes the given event handler from the event list for the event type.
        /// </summary>
        /// <param name="eventType">The event type for the event handler.</param>
        /// <param name="handler">The event handler to remove from the event type.</param>
        internal void RemoveEventHandler(DragDropEventType eventType, System.EventHandler<DragEventArgs> handler)
        {
            DragEventHandler wrappedHandler = new DragEventHandler(handler, eventType);
            IEnumerable<DragEventHandler> dragDrops = _dragEvents.Where(s => s.AreEqual(wrappedHandler));
            if (dragDrops.Any())
            {
                // Only the first match is removed; AddEventHandler keeps at most one per type and
                // handler.
                _dragEvents.Remove(dragDrops.First()); 
            }
        }

        /// <summary>
        /// Read-only access to the List event Handlers for a give Event Type.
        /// </summary>
        /// <param name="target">The target event source.</param>
        /// <param name="eventType">The DragDropEventType to get the registered event handlers for.</param>
        /// <returns>A list the event handlers that have been registered with the dependency object for the event type</returns>
        internal static IEnumerable<System.EventHandler<DragEventArgs>> GetEventHandlers(DependencyObject target, DragDropEventType eventType)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            if (wrapper == null)
            {
                // Null, not an empty sequence, means nothing was ever registered on this target,
                // so callers must check for null.
                return null;
            }

            return wrapper.GetEventHandlers(eventType);
        }

        /// <summary>
        /// Given an object, retrieves the DragDropEventHandlerWrapper and adds the given event handler.
        /// </summary>
        /// <param name="target">The target event source.</param>
        /// <param name="dragEvent">The type of drag event to add the handler to.</param>
        /// <param name="handler">The event handler to register with the source.</param>
        internal static void AddEventHandlerToTarget(DependencyObject target, DragDropEventType dragEvent, System.EventHandler<DragEventArgs> handler)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            if (wrapper == null)
            {
                // The wrapper is created lazily on the first add and stays attached to the target
                // from then on.
                wrapper = new DragDropEventHandlerWrapper();
                target.SetValue(DragDropHandlerWrapperProperty, wrapper);
            }

            wrapper.AddEventHandler(dragEvent, handler);
        }

        /// <summary>
        /// Given an object, retrieves the DragDropEventHandlerWrapper and removes the given event handler.
        /// </summary>
        /// <param name="target">The target event source.</param>
        /// <param name="dragEvent">The type of drag event to remove the handler from.</param>
        /// <param name="handler">The event handler to remove from the source.</param>
        internal static void RemoveEventHandlerFromTarget(DependencyObject target, DragDropEventType dragEvent, System.EventHandler<DragEventArgs> handler)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            DragDropEventHandlerWrapper wrapper = target.GetValue(DragDropHandlerWrapperProperty) as DragDropEventHandlerWrapper;
            if (wrapper == null)
            {
                // Removing from a target that never had a handler added does nothing and does not
                // throw.
                return;
            }

            wrapper.RemoveEventHandler(dragEvent, handler);
        }
    }
}
