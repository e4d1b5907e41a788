using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core.Restricted;

namespace System.Windows
{
    /// <summary>
    /// Manages an application's delegates for handling routed events in the visual tree.
    /// </summary>
    public static class EventManager
    {
        /// <summary>
        /// Event names must be unique; registering the same name a second time throws from
        /// Dictionary.Add.
        /// </summary>
        private static readonly Dictionary<string, RoutedUIEvent> _events = new Dictionary<string, RoutedUIEvent>();

        private static readonly DependencyProperty _handlersProperty =
            DependencyProperty.RegisterAttached("Handlers", typeof(Dictionary<RoutedUIEvent, Collection<RoutedEventHandler>>), typeof(DependencyObject), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Registers a routed event and initializes it.
        /// </summary>
        /// <param name="name">The name of the routed event.</param>
        /// <param name="strategy">The routing strategy used for the event.</param>
        /// <param name="delegateType">The type of event handler delegate to use for this event.</param>
        /// <param name="ownerType">The type that is registering the routed event.</param>
        /// <returns>The identifier used.</returns>
        public static RoutedUIEvent RegisterRoutedEvent(string name, RoutingStrategy strategy, Type delegateType, Type ownerType)
        {
            RoutedUIEvent routedEvent = new RoutedUIEvent(name, strategy, delegateType, ownerType);
            _events.Add(name, routedEvent);
            return routedEvent;
        }

        /// <summary>
        /// Executes handlers for a given event.
        /// </summary>
        /// <param name="element">The element on which the event occurred.</param>
        /// <param name="args">Identifies the event and other event state information.</param>
        public static void CallHandler(DependencyObject element, RoutedUIEventArgs args)
        {
            var handlers = element.GetValue(_handlersProperty) as Dictionary<RoutedUIEvent, Collection<RoutedEventHandler>>;
            if (handlers != null && handlers.ContainsKey(args.Event))
            {
                // The handlers are copied with ToArray so that a handler can add or remove
                // handlers without breaking the loop.
                foreach (var handler in handlers[args.Event].ToArray())
                {
                    handler(element, args);
                }
            }
        }

        /// <summary>
        /// Used to raise a routed event.
        /// </summary>
        /// <param name="source">The element that raises the event.</param>
        /// <param name="args">The data for the event and objects that respond to the event.</param>
        public static void RaiseEvent(this DependencyObject source, RoutedUIEventArgs args)
        {
            switch (args.Event.RoutingStrategy)
            {
                case RoutingStrategy.Bubble:
                    // Raise the bubble event from source to the root of the visual tree.
                    bool hasCalledRoot = false;
                    // Bubbling stops at the first element that marks the event handled.
                    for (var element = source; element != null && !args.Handled; element = VisualTreeWalker.GetParent(element))
                    {
                        // This tracks whether the walk reached the root, so the root's handlers
                        // run once and are not run a second time afterwards.
                        if (element == Application.Current.RootVisual)
                        {
                            hasCalledRoot = true;
                        }
                        CallHandler(element, args);
                    }
                    // In some cases the element's parent may be not in root directly, but the event handler should also run at root.
                    if (!args.Handled && !hasCalledRoot)
                    {
                        CallHandler(Application.Current.RootVisual, args);
                    }
                    break;
                case RoutingStrategy.Tunnel:
                    // Raise the tunnel event from the root of the visual tree down to source.
                    DependencyObject parent = VisualTreeWalker.GetParent(source);
                    if (parent != null)
                    {
                        // The recursion calls the ancestors first, so handlers run in order from
                        // the root down to the source.
                        parent.RaiseEvent(args);
                    }

                    if (!args.Handled)
                    {
                        CallHandler(source, args);
                    }
                    break;
                // Direct events are not routed.
                case RoutingStrategy.Direct:
                // Direct events invoke no handlers at all through RaiseEvent.
                default:
                    break;
            }
        }

        /// <summary>
        /// Binds a handler to one or more attached events.
        /// </summary>
        /// <param name="element">The element that the handler is attached to.</param>
        /// <param name="routedEvent">The identifier of routed event.</param>
        /// <param name="handler">The handler event.</param>
        public static void AddHandler(this UIElement element, RoutedUIEvent routedEvent, RoutedEventHandler handler)
        {
            // The table is created on first use, so elements that never add a handler store
            // nothing.
            if (element.GetValue(_handlersProperty) == null)
            {
                element.SetValue(_handlersProperty, new Dictionary<RoutedUIEvent, Collection<RoutedEventHandler>>());
            }
            var handlers = element.GetValue(_handlersProperty) as Dictionary<RoutedUIEvent, Collection<RoutedEventHandler>>;
            if (!handlers.ContainsKey(routedEvent))
            {
                handlers.Add(routedEvent, new Collection<RoutedEventHandler>());
            }
            handlers[routedEvent].Add(handler);
        }

        /// <summary>
        /// Removes a handler from an attached event they reside in.
        /// </summary>
        /// <param name="element">The element that the handler is attached to.</param>
        /// <param name="routedEvent">The identifier of routed event.</param>
        /// <param name="handler">The handler event.</param>
        public static void RemoveHandler(this UIElement element, RoutedUIEvent routedEvent, RoutedEventHandler handler)
        {
            var handlers = element.GetValue(_handlersProperty) as Dictionary<RoutedUIEvent, Collection<RoutedEventHandler>>;
            if (handlers != null && handlers.ContainsKey(routedEvent))
            {
                // Removing a handler that was never added does nothing; an emptied collection
                // stays in the table.
                handlers[routedEvent].Remove(handler);
            }
        }
    }
}
