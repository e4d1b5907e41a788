/*
 * Defines a fixed set of shared objects, each standing for one FrameworkElement event, so a
 * renderer can attach and detach a plain EventHandler without knowing the event's own delegate
 * type. Each nested subclass subscribes handler.Invoke, which converts to the event's handler type
 * because EventHandler's EventArgs parameter accepts the more specific event args. Removal works
 * because a delegate made from the same handler's Invoke compares equal to the one added, so
 * UnregisterEventHandler must receive the same handler instance that was passed to
 * RegisterEventHandler. Each public static property returns its nested class's Instance field.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Represents an event on a <see cref="FrameworkElement"/> that a renderer can register
    /// for in order to be notified. This is necessary for certain rendering properties.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<RenderTargetOptionsEvent>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.",
        Justification = "Implemented by EnumObject.")]
    public abstract class RenderTargetOptionsEvent : EnumObject
    {
        /// <summary>
        /// Registers a handler for the underlying event.
        /// </summary>
        /// <param name="element">The element, passed from Renderer.RegisterForEvents.</param>
        /// <param name="handler">The handler that should be invoked when the event occurs.</param>
        public abstract void RegisterEventHandler(FrameworkElement element, EventHandler handler);

        /// <summary>
        /// Unregisters a handler for the underlying event.
        /// </summary>
        /// <param name="element">The element, passed from Renderer.RegisterForEvents.</param>
        /// <param name="handler">The handler that should be invoked when the event occurs.</param>
        public abstract void UnregisterEventHandler(FrameworkElement element, EventHandler handler);

        /// <inheritdoc/>
        public sealed override Type UnderlyingType => typeof(RenderTargetOptionsEvent);

        /// <summary>
        /// Gets the <see cref="Loaded"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent Loaded => LoadedImplementation.Instance;

        // Implementation of Loaded

        private sealed class LoadedImplementation : RenderTargetOptionsEvent
        {
            /// <summary>
            /// This is the name of the wrapped event; each subclass below follows the same pattern
            /// with its own event.
            /// </summary>
            public override string Name => "Loaded";

            /// <summary>
            /// The subscription is strong, so element keeps handler and everything it references
            /// alive until UnregisterEventHandler runs.
            /// </summary>
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // Loaded is a routed event, and the handler receives its RoutedEventArgs typed as
                // EventArgs.
                element.Loaded += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // A new delegate built from handler.Invoke equals the one added, so this removes
                // it.
                element.Loaded -= handler.Invoke;
            }

            /// <summary>
            /// Created once when the nested class is initialized, so Loaded always returns this
            /// same object.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new LoadedImplementation();
        }

        /// <summary>
        /// Gets the <see cref="Unloaded"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent Unloaded => UnloadedImplementation.Instance;

        // Implementation of Unloaded

        private sealed class UnloadedImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "Unloaded";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // Unloaded also delivers RoutedEventArgs, seen by the handler as EventArgs.
                element.Unloaded += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // This must be the same handler instance used when registering, or nothing is
                // removed.
                element.Unloaded -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the Unloaded property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new UnloadedImplementation();
        }

        /// <summary>
        /// Gets the <see cref="LostMouseCapture"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent LostMouseCapture => LostMouseCaptureImplementation.Instance;

        // Implementation of LostMouseCapture

        private sealed class LostMouseCaptureImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "LostMouseCapture";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // LostMouseCapture passes MouseEventArgs, which the handler can cast back from
                // EventArgs.
                element.LostMouseCapture += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // This removes the delegate added by RegisterEventHandler for the same handler.
                element.LostMouseCapture -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the LostMouseCapture property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new LostMouseCaptureImplementation();
        }

        /// <summary>
        /// Gets the <see cref="MouseEnter"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent MouseEnter => MouseEnterImplementation.Instance;

        // Implementation of MouseEnter

        private sealed class MouseEnterImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "MouseEnter";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // MouseEnter delivers MouseEventArgs, so a handler can cast to it to read the
                // pointer position.
                element.MouseEnter += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // As with the other events, the handler instance must match the registered one.
                element.MouseEnter -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the MouseEnter property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new MouseEnterImplementation();
        }

        /// <summary>
        /// Gets the <see cref="MouseLeave"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent MouseLeave => MouseLeaveImplementation.Instance;

        // Implementation of MouseLeave

        private sealed class MouseLeaveImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "MouseLeave";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // MouseLeave also delivers MouseEventArgs.
                element.MouseLeave += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                element.MouseLeave -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the MouseLeave property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new MouseLeaveImplementation();
        }

        /// <summary>
        /// Gets the <see cref="MouseLeftButtonDown"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent MouseLeftButtonDown => MouseLeftButtonDownImplementation.Instance;

        // Implementation of MouseLeftButtonDown

        private sealed class MouseLeftButtonDownImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "MouseLeftButtonDown";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // MouseLeftButtonDown delivers MouseButtonEventArgs, which carries the button
                // state and click count.
                element.MouseLeftButtonDown += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                element.MouseLeftButtonDown -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the MouseLeftButtonDown property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new MouseLeftButtonDownImplementation();
        }

        /// <summary>
        /// Gets the <see cref="MouseLeftButtonUp"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent MouseLeftButtonUp => MouseLeftButtonUpImplementation.Instance;

        // Implementation of MouseLeftButtonUp

        private sealed class MouseLeftButtonUpImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "MouseLeftButtonUp";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // MouseLeftButtonUp delivers MouseButtonEventArgs as well.
                element.MouseLeftButtonUp += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                element.MouseLeftButtonUp -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the MouseLeftButtonUp property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new MouseLeftButtonUpImplementation();
        }

        /// <summary>
        /// Gets the <see cref="MouseMove"/> enum object.
        /// </summary>
        public static RenderTargetOptionsEvent MouseMove => MouseMoveImplementation.Instance;

        // Implementation of MouseMove

        private sealed class MouseMoveImplementation : RenderTargetOptionsEvent
        {
            public override string Name => "MouseMove";

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
                Justification = "This event is unregistered by the UnregisterEventHandler method.")]
            public override void RegisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // MouseMove fires for each pointer movement over the element, so the handler runs
                // often while the mouse moves.
                element.MouseMove += handler.Invoke;
            }

            public override void UnregisterEventHandler(FrameworkElement element, EventHandler handler)
            {
                // Removing the handler stops those frequent calls.
                element.MouseMove -= handler.Invoke;
            }

            /// <summary>
            /// This is the single object behind the MouseMove property.
            /// </summary>
            internal static readonly RenderTargetOptionsEvent Instance = new MouseMoveImplementation();
        }
    }
}
