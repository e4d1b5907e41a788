using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Class to support WPF weak events.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Nested types are defined for the weak event listeners.")]
    internal abstract class WeakEvent
    {
        #region Public Static Methods

        /// <summary>
        /// Binds the given listener to the given source.
        /// </summary>
        /// <typeparam name="TSource">
        /// The type of the source. Must be a class so that references are compared with ReferenceEquals.
        /// </typeparam>
        /// <param name="listener">The listener.</param>
        /// <param name="source">The source.</param>
        /// <returns>An IDisposable that unbind the listener.</returns>
        public static IDisposable BindToSource<TSource>(IWeakEventListener<TSource> listener, TSource source) where TSource : class
        {
            // The returned object has already called Add on the listener; disposing it calls
            // Remove with the same source, so the source is held strongly only until Dispose.
            return new BoundWeakEventListener<TSource>(listener, source);
        }

        /// <summary>
        /// Creates a weak event listener for WeakEventManager{TSource,TEventArgs}.
        /// You should wrap the resulting IWeakEventListener in calls to BindToSource.
        /// </summary>
        /// <typeparam name="TSource">The type of the source of the events.</typeparam>
        /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
        /// <param name="manager">The manager that explicitly implements AddListener and RemoveListener.</param>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        protected static IWeakEventListener<TSource> CreateListener<TSource, TEventArgs>(IWeakEventManager<TSource> manager, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs
        {
            // The listener is created non-static, so Add and Remove skip a null source instead of
            // passing it to the manager. Nothing is subscribed until the listener is bound to a
            // source.
            return new WeakEventListener<TSource, TEventArgs>(manager, handler, false);
        }

        /// <summary>
        /// Creates a weak event listener for WeakEventManager{TSource,TEventArgs}.
        /// You should wrap the resulting IWeakEventListener in calls to BindToSource.
        /// </summary>
        /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
        /// <param name="manager">The manager that explicitly implements AddListener and RemoveListener.</param>
        /// <param name="handler">The handler for event notifications.</param>
        /// <param name="source">The source of the weak event.</param>
        /// <returns>An IDisposable for use in bind / unbind calls.</returns>
        protected static IDisposable CreateStaticListener<TEventArgs>(IWeakEventManager<object> manager, EventHandler<TEventArgs> handler, object source) where TEventArgs : EventArgs
        {
            // Static events have no real sender, so the listener is marked static and always
            // registers, even with a null source. The returned disposable is already bound.
            return BindToSource(new WeakEventListener<object, TEventArgs>(manager, handler, true), source);
        }

        /// <summary>
        /// Creates a weak event listener for ScaleInvalidatedEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<Primitives.IScale> CreateScaleInvalidatedListener(EventHandler<EventArgs> handler)
        {
            return CreateListener(ScaleInvalidatedEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for DataMapperChangedEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<IDataMapper> CreateDataMapperChangedListener(EventHandler<DataMapperChangedEventArgs> handler)
        {
            return CreateListener(DataMapperChangedEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for CollectionChangedEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<INotifyCollectionChanged> CreateCollectionChangedListener(EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            return CreateListener(CollectionChangedEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for CollectionChangingEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<Primitives.INotifyCollectionChanging> CreateCollectionChangingListener(EventHandler<Primitives.NotifyCollectionChangingEventArgs> handler)
        {
            return CreateListener(CollectionChangingEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for DispatcherTimerTickEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<DispatcherTimer> CreateDispatcherTimerTickListener(EventHandler<EventArgs> handler)
        {
            return CreateListener(DispatcherTimerTickEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for FrameworkElementSizeChangedEventManager.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IWeakEventManager for use in Bind/Unbind calls.</returns>
        public static IWeakEventListener<FrameworkElement> CreateFrameworkElementSizeChangedListener(EventHandler<SizeChangedEventArgs> handler)
        {
            return CreateListener(FrameworkElementSizeChangedEventManager.Current, handler);
        }

        /// <summary>
        /// Creates a weak event listener for CompositionTargetRenderingEventManager, bound to the current dispatcher.
        /// </summary>
        /// <param name="handler">The handler for event notifications.</param>
        /// <returns>An IDisposable that unbinds the listener.</returns>
        public static IDisposable CreateCompositionTargetRenderingListener(EventHandler<EventArgs> handler)
        {
            // The current dispatcher acts only as the source key for the manager's listener list.
            // Calling this from another thread keys the listener to that thread's dispatcher, not
            // to the UI thread.
            var source = Dispatcher.CurrentDispatcher;
            // The Rendering manager's StartListening ignores the source and hooks
            // CompositionTarget.Rendering itself, so the source only tells registrations apart.
            return CreateStaticListener(CompositionTargetRenderingEventManager.Current, handler, source);
        }

        #endregion Public Static Methods

        #region Protected Interfaces

        /// <summary>
        /// An interface for defining the weak event manager for a given source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        protected interface IWeakEventManager<in TSource>
        {
            /// <summary>
            /// Adds the listener to the given sender.
            /// </summary>
            /// <param name="source">The source object.</param>
            /// <param name="listener">The listener.</param>
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
            void AddListener(TSource source, IWeakEventListener listener);

            /// <summary>
            /// Removes the listener from the given sender.
            /// </summary>
            /// <param name="source">The source object.</param>
            /// <param name="listener">The listener.</param>
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
            void RemoveListener(TSource source, IWeakEventListener listener);
        }

        #endregion Protected Interfaces

        #region Private Types

        /// <summary>
        /// A weak event listener that you can use to connect an event handler to an event source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TEventArgs">The type of the event args.</typeparam>
        private sealed class WeakEventListener<TSource, TEventArgs> : IWeakEventListener, IWeakEventListener<TSource> where TEventArgs : EventArgs
        {
            #region Private Fields

            /// <summary>
            /// The manager instance is kept so that ReceiveWeakEvent can reject deliveries from
            /// other manager types.
            /// </summary>
            private readonly IWeakEventManager<TSource> _manager;
            private readonly EventHandler<TEventArgs> _handler;
            /// <summary>
            /// When true, Add and Remove forward a null source. The static Rendering manager needs
            /// this because its source is only a key.
            /// </summary>
            private readonly bool _isStatic;

            #endregion Private Fields

            #region Public Constructor

            public WeakEventListener(IWeakEventManager<TSource> manager, EventHandler<TEventArgs> handler, bool isStatic)
            {
                _manager = manager;
                _handler = handler;
                _isStatic = isStatic;
            }

            #endregion Public Constructor

            #region Public Methods

            public void Add(TSource source)
            {
                // A null source is skipped for instance events, so binding to null or replacing a
                // source with null is a no-op and not an error.
                if (_isStatic || source != null)
                {
                    _manager.AddListener(source, this);
                }
            }

            /// <summary>
            /// Uses the same null rule as Add, so a Remove for a source that Add skipped is also
            /// skipped.
            /// </summary>
            public void Remove(TSource source)
            {
                if (_isStatic || source != null)
                {
                    _manager.RemoveListener(source, this);
                }
            }

            /// <summary>
            /// Remove runs before Add so that replacing a source with itself ends with one
            /// registration, not none.
            /// </summary>
            public void Replace(TSource oldSource, TSource newSource)
            {
                Remove(oldSource);
                Add(newSource);
            }

            /// <summary>
            /// Returning true tells WeakEventManager that the event was handled, even when the
            /// manager type did not match and the handler was not called.
            /// </summary>
            public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
            {
                // The handler runs only for events from a manager of the same type as the one this
                // listener was created with.
                if (managerType.IsInstanceOfType(_manager))
                {
                    // AssertType casts the arguments to the handler's expected type. The handler's
                    // own type fixes which argument type is valid.
                    _handler(sender, e.AssertType<TEventArgs>());
                }

                return true;
            }

            #endregion Public Methods
        }

        /// <summary>
        /// A disposable object that stores a weak event listener and its corresponding source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        private class BoundWeakEventListener<TSource> : IDisposable where TSource : class
        {
            #region Private Fields

            /// <summary>
            /// The listener is the only object that knows which manager to use. This class just
            /// pairs it with its source for disposal.
            /// </summary>
            private readonly IWeakEventListener<TSource> _listener;
            private TSource _source;

            #endregion Private Fields

            #region Public Constructor

            /// <summary>
            /// Subscribes at once, so the event can fire before the constructor returns to the
            /// caller.
            /// </summary>
            public BoundWeakEventListener(IWeakEventListener<TSource> listener, TSource source)
            {
                _listener = listener;
                _source = source;
                // Add must come after _source is stored, so Dispose later removes exactly the
                // source that was added.
                _listener.Add(_source);
            }

            #endregion Public Constructor

            #region Public Methods

            /// <summary>
            /// Calling Dispose a second time passes a null source to Remove. Non-static listeners
            /// skip a null source, so nothing more is removed.
            /// </summary>
            public void Dispose()
            {
                _listener.Remove(_source);
                _source = null; // Let go of the source so that the source can be garbage collected.
            }

            #endregion Public Methods
        }

        /// <summary>
        /// A weak event manager for the ScaleInvalidated event.
        /// </summary>
        private sealed class ScaleInvalidatedEventManager : WeakEventManager, IWeakEventManager<Primitives.IScale>
        {
            #region Private Constructor

            private ScaleInvalidatedEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            /// <summary>
            /// A manager is created on first use and stored with SetCurrentManager. Reading it back
            /// through GetCurrentManager returns the registered instance. Every manager below uses
            /// this same pattern.
            /// </summary>
            public static ScaleInvalidatedEventManager Current
            {
                get
                {
                    var manager = (ScaleInvalidatedEventManager)GetCurrentManager(typeof(ScaleInvalidatedEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(ScaleInvalidatedEventManager), new ScaleInvalidatedEventManager());
                        manager = (ScaleInvalidatedEventManager)GetCurrentManager(typeof(ScaleInvalidatedEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            /// <summary>
            /// This exposes the protected ProtectedAddListener through IWeakEventManager, so the
            /// generic listener can register without knowing the concrete manager.
            /// </summary>
            public void AddListener(Primitives.IScale sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(Primitives.IScale sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            /// <summary>
            /// WeakEventManager calls this once per source, when the first listener for that source
            /// is added. DeliverEvent then forwards events to the weakly held listeners.
            /// </summary>
            protected override void StartListening(object source)
            {
                source.AssertType<Primitives.IScale>().Invalidated += DeliverEvent;
            }

            /// <summary>
            /// WeakEventManager calls this when no listeners remain for the source. It must undo
            /// exactly the subscription made in StartListening.
            /// </summary>
            protected override void StopListening(object source)
            {
                source.AssertType<Primitives.IScale>().Invalidated -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the DataMapperChanged event.
        /// </summary>
        private sealed class DataMapperChangedEventManager : WeakEventManager, IWeakEventManager<IDataMapper>
        {
            #region Private Constructor

            private DataMapperChangedEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static DataMapperChangedEventManager Current
            {
                get
                {
                    var manager = (DataMapperChangedEventManager)GetCurrentManager(typeof(DataMapperChangedEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(DataMapperChangedEventManager), new DataMapperChangedEventManager());
                        manager = (DataMapperChangedEventManager)GetCurrentManager(typeof(DataMapperChangedEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            public void AddListener(IDataMapper sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(IDataMapper sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            protected override void StartListening(object source)
            {
                source.AssertType<IDataMapper>().DataMapperChanged += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<IDataMapper>().DataMapperChanged -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the CollectionChanged event.
        /// </summary>
        private sealed class CollectionChangedEventManager : WeakEventManager, IWeakEventManager<INotifyCollectionChanged>
        {
            #region Private Constructor

            private CollectionChangedEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static CollectionChangedEventManager Current
            {
                get
                {
                    var manager = (CollectionChangedEventManager)GetCurrentManager(typeof(CollectionChangedEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(CollectionChangedEventManager), new CollectionChangedEventManager());
                        manager = (CollectionChangedEventManager)GetCurrentManager(typeof(CollectionChangedEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            public void AddListener(INotifyCollectionChanged sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(INotifyCollectionChanged sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            protected override void StartListening(object source)
            {
                source.AssertType<INotifyCollectionChanged>().CollectionChanged += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<INotifyCollectionChanged>().CollectionChanged -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the CollectionChanging event.
        /// </summary>
        private sealed class CollectionChangingEventManager : WeakEventManager, IWeakEventManager<Primitives.INotifyCollectionChanging>
        {
            #region Private Constructor

            private CollectionChangingEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static CollectionChangingEventManager Current
            {
                get
                {
                    var manager = (CollectionChangingEventManager)GetCurrentManager(typeof(CollectionChangingEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(CollectionChangingEventManager), new CollectionChangingEventManager());
                        manager = (CollectionChangingEventManager)GetCurrentManager(typeof(CollectionChangingEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            public void AddListener(Primitives.INotifyCollectionChanging sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(Primitives.INotifyCollectionChanging sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            protected override void StartListening(object source)
            {
                source.AssertType<Primitives.INotifyCollectionChanging>().CollectionChanging += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<Primitives.INotifyCollectionChanging>().CollectionChanging -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the DispatcherTimer.Tick event.
        /// </summary>
        private sealed class DispatcherTimerTickEventManager : WeakEventManager, IWeakEventManager<DispatcherTimer>
        {
            #region Private Constructor

            private DispatcherTimerTickEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static DispatcherTimerTickEventManager Current
            {
                get
                {
                    var manager = (DispatcherTimerTickEventManager)GetCurrentManager(typeof(DispatcherTimerTickEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(DispatcherTimerTickEventManager), new DispatcherTimerTickEventManager());
                        manager = (DispatcherTimerTickEventManager)GetCurrentManager(typeof(DispatcherTimerTickEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            public void AddListener(DispatcherTimer sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(DispatcherTimer sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            protected override void StartListening(object source)
            {
                source.AssertType<DispatcherTimer>().Tick += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<DispatcherTimer>().Tick -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the FrameworkElement.SizeChanged event.
        /// </summary>
        private sealed class FrameworkElementSizeChangedEventManager : WeakEventManager, IWeakEventManager<FrameworkElement>
        {
            #region Private Constructor

            private FrameworkElementSizeChangedEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static FrameworkElementSizeChangedEventManager Current
            {
                get
                {
                    var manager = (FrameworkElementSizeChangedEventManager)GetCurrentManager(typeof(FrameworkElementSizeChangedEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(FrameworkElementSizeChangedEventManager), new FrameworkElementSizeChangedEventManager());
                        manager = (FrameworkElementSizeChangedEventManager)GetCurrentManager(typeof(FrameworkElementSizeChangedEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            public void AddListener(FrameworkElement sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(FrameworkElement sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            protected override void StartListening(object source)
            {
                source.AssertType<FrameworkElement>().SizeChanged += DeliverEvent;
            }

            protected override void StopListening(object source)
            {
                source.AssertType<FrameworkElement>().SizeChanged -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        /// <summary>
        /// A weak event manager for the CompositionTarget.Rendering static event.
        /// </summary>
        private sealed class CompositionTargetRenderingEventManager : WeakEventManager, IWeakEventManager<object>
        {
            #region Private Constructor

            private CompositionTargetRenderingEventManager()
            {
            }

            #endregion Private Constructor

            #region Public Static Properties

            public static CompositionTargetRenderingEventManager Current
            {
                get
                {
                    var manager = (CompositionTargetRenderingEventManager)GetCurrentManager(typeof(CompositionTargetRenderingEventManager));

                    if (manager == null)
                    {
                        SetCurrentManager(typeof(CompositionTargetRenderingEventManager), new CompositionTargetRenderingEventManager());
                        manager = (CompositionTargetRenderingEventManager)GetCurrentManager(typeof(CompositionTargetRenderingEventManager));
                    }

                    return manager;
                }
            }

            #endregion Public Static Properties

            #region Public Methods

            /// <summary>
            /// The source is an arbitrary key, often a dispatcher, because
            /// CompositionTarget.Rendering has no instance sender.
            /// </summary>
            public void AddListener(object sender, IWeakEventListener listener)
            {
                ProtectedAddListener(sender, listener);
            }

            public void RemoveListener(object sender, IWeakEventListener listener)
            {
                ProtectedRemoveListener(sender, listener);
            }

            #endregion Public Methods

            #region Protected Methods

            /// <summary>
            /// This subscribes to the static event once per distinct source key. Each key that has
            /// listeners adds its own handler to CompositionTarget.Rendering.
            /// </summary>
            protected override void StartListening(object source)
            {
                CompositionTarget.Rendering += DeliverEvent;
            }

            /// <summary>
            /// This removes one handler for this key, which balances the matching StartListening
            /// call.
            /// </summary>
            protected override void StopListening(object source)
            {
                CompositionTarget.Rendering -= DeliverEvent;
            }

            #endregion Protected Methods
        }

        #endregion Private Types
    }
}
