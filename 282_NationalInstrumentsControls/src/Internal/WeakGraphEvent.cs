/*
 * Creates weak event listeners for four graph-related events, so subscribers do not keep event
 * sources alive. Each factory method passes a handler and the matching WPF WeakEventManager
 * subclass to the WeakEvent base helpers. Each manager exposes a lazily registered Current
 * instance and typed AddListener and RemoveListener calls, and attaches DeliverEvent to the real
 * event in StartListening. Three managers listen to an event on a given source object; the fourth
 * listens to a static event on RawPixelDirect3DRenderer, so its listener is created with no
 * source.
 */
using System;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class WeakGraphEvent : WeakEvent
    {
        /// <summary>
        /// Listens to IRenderable.Invalidated.
        /// </summary>
        public static IWeakEventListener<IRenderable> CreateRenderableInvalidatedListener(EventHandler<RenderInvalidatedEventArgs> handler)
        {
            return CreateListener<IRenderable, RenderInvalidatedEventArgs>(RenderableInvalidatedEventManager.Current, handler);
        }

        /// <summary>
        /// Listens to IGraphComponentObserver.Change.
        /// </summary>
        public static IWeakEventListener<IGraphComponentObserver> CreateGraphComponentObserverChangeListener(EventHandler<ObservedChangeEventArgs> handler)
        {
            return CreateListener<IGraphComponentObserver, ObservedChangeEventArgs>(GraphComponentObserverChangeEventManager.Current, handler);
        }

        /// <summary>
        /// Listens to IInteractiveGraph.SupportedInteractionsChanged.
        /// </summary>
        public static IWeakEventListener<IInteractiveGraph> CreateInteractiveGraphSupportedInteractionsChangedListener(EventHandler<EventArgs> handler)
        {
            return CreateListener<IInteractiveGraph, EventArgs>(InteractiveGraphSupportedInteractionsChangedEventManager.Current, handler);
        }

        /// <summary>
        /// The event is static, so there is no source object; the result is an IDisposable instead
        /// of a typed listener.
        /// </summary>
        public static IDisposable CreateRawPixelDirect3DRendererIsHardwareAvailableChangedListener(EventHandler<EventArgs> handler)
        {
            // Typed as object so the call resolves to the overload that takes a source.
            object noSource = null;
            return CreateStaticListener<EventArgs>(RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager.Current, handler, noSource);
        }

        #region Event Managers

        /// <summary>
        /// The private constructor leaves Current as the only way to get an instance, so one
        /// manager is registered per weak event table.
        /// </summary>
        private sealed class RenderableInvalidatedEventManager : System.Windows.WeakEventManager, IWeakEventManager<IRenderable>
        {
            private RenderableInvalidatedEventManager() { }

            public static RenderableInvalidatedEventManager Current
            {
                get
                {
                    // WeakEventManager.GetCurrentManager looks up the instance registered for the
                    // current thread's weak event table; the first call creates and registers one,
                    // then reads it back so later calls get the same instance.
                    var manager = GetCurrentManager(typeof(RenderableInvalidatedEventManager));
                    if (manager == null)
                    {
                        SetCurrentManager(typeof(RenderableInvalidatedEventManager), new RenderableInvalidatedEventManager());
                        manager = GetCurrentManager(typeof(RenderableInvalidatedEventManager));
                    }
                    return (RenderableInvalidatedEventManager)manager;
                }
            }

            public void AddListener(IRenderable sender, System.Windows.IWeakEventListener listener)
            {
                // Passes the sender and listener to WPF's weak listener table; StartListening runs
                // when a source gets its first listener.
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(IRenderable sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            /// <summary>
            /// DeliverEvent forwards each raised event to the live listeners registered for this
            /// source.
            /// </summary>
            protected override void StartListening(object source)
            {
                source.AssertType<IRenderable>().Invalidated += DeliverEvent;
            }

            /// <summary>
            /// Called when a source has no listeners left or has been collected, so the manager
            /// stops holding its handler on the source.
            /// </summary>
            protected override void StopListening(object source)
            {
                source.AssertType<IRenderable>().Invalidated -= DeliverEvent;
            }
        }

        /// <summary>
        /// Same singleton and add or remove pattern as the renderable manager, for the observer's
        /// Change event.
        /// </summary>
        private sealed class GraphComponentObserverChangeEventManager : System.Windows.WeakEventManager, IWeakEventManager<IGraphComponentObserver>
        {
            private GraphComponentObserverChangeEventManager() { }

            public static GraphComponentObserverChangeEventManager Current
            {
                get
                {
                    var manager = GetCurrentManager(typeof(GraphComponentObserverChangeEventManager));
                    if (manager == null)
                    {
                        SetCurrentManager(typeof(GraphComponentObserverChangeEventManager), new GraphComponentObserverChangeEventManager());
                        manager = GetCurrentManager(typeof(GraphComponentObserverChangeEventManager));
                    }
                    return (GraphComponentObserverChangeEventManager)manager;
                }
            }

            public void AddListener(IGraphComponentObserver sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(IGraphComponentObserver sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            protected override void StartListening(object source)
            {
                // The source is asserted to be an IGraphComponentObserver, matching the sender
                // type accepted by AddListener.
                source.AssertType<IGraphComponentObserver>().Change += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<IGraphComponentObserver>().Change -= DeliverEvent;
            }
        }

        /// <summary>
        /// Same pattern again, for an interactive graph's SupportedInteractionsChanged event.
        /// </summary>
        private sealed class InteractiveGraphSupportedInteractionsChangedEventManager : System.Windows.WeakEventManager, IWeakEventManager<IInteractiveGraph>
        {
            private InteractiveGraphSupportedInteractionsChangedEventManager() { }

            public static InteractiveGraphSupportedInteractionsChangedEventManager Current
            {
                get
                {
                    var manager = GetCurrentManager(typeof(InteractiveGraphSupportedInteractionsChangedEventManager));
                    if (manager == null)
                    {
                        SetCurrentManager(typeof(InteractiveGraphSupportedInteractionsChangedEventManager), new InteractiveGraphSupportedInteractionsChangedEventManager());
                        manager = GetCurrentManager(typeof(InteractiveGraphSupportedInteractionsChangedEventManager));
                    }
                    return (InteractiveGraphSupportedInteractionsChangedEventManager)manager;
                }
            }

            public void AddListener(IInteractiveGraph sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(IInteractiveGraph sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            protected override void StartListening(object source)
            {
                // The source is asserted to be an IInteractiveGraph before the handler is
                // attached.
                source.AssertType<IInteractiveGraph>().SupportedInteractionsChanged += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<IInteractiveGraph>().SupportedInteractionsChanged -= DeliverEvent;
            }
        }

        /// <summary>
        /// Uses object as the sender type because the event it relays is static and the listener
        /// passes a null source.
        /// </summary>
        private sealed class RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager : System.Windows.WeakEventManager, IWeakEventManager<object>
        {
            private RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager() { }

            public static RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager Current
            {
                get
                {
                    var manager = GetCurrentManager(typeof(RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager));
                    if (manager == null)
                    {
                        SetCurrentManager(typeof(RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager), new RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager());
                        manager = GetCurrentManager(typeof(RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager));
                    }
                    return (RawPixelDirect3DRendererIsHardwareAvailableChangedEventManager)manager;
                }
            }

            public void AddListener(object sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(object sender, System.Windows.IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            protected override void StartListening(object source)
            {
                // The source argument is ignored; the handler is attached to the static event
                // itself.
                RawPixelDirect3DRenderer.IsHardwareAvailableChanged += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                // Detaching the static handler stops delivery to every listener of this manager.
                RawPixelDirect3DRenderer.IsHardwareAvailableChanged -= DeliverEvent;
            }
        }

        #endregion
    }
}
