using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments;

/// <summary>
/// A base class for weak event managers.
/// </summary>
/// <typeparam name="TEventSource">The type providing the event.</typeparam>
/// <typeparam name="TEventArgs">The type of arguments delivered by the event.</typeparam>
/// <typeparam name="TEventManager">The type of the event manager.</typeparam>
/// <remarks>
/// <para>Although this class is declared public for technical reasons,
/// it should be considered internal.  It is not intended to be called
/// by your code.</para>
/// </remarks>
[StableApi]
public abstract class WeakEventManagerBase<TEventSource, TEventArgs, TEventManager> : WeakEventManager
    where TEventArgs : EventArgs
    where TEventManager : WeakEventManagerBase<TEventSource, TEventArgs, TEventManager>, new()
{
    /// <summary>
    /// PublicationOnly lets concurrent first accesses each build an instance, but only one is ever
    /// returned.
    /// </summary>
    private static readonly Lazy<TEventManager> _lazyManager =
        new(LazyThreadSafetyMode.PublicationOnly);

    private readonly object _lock = new();
    private readonly List<KeyValuePair<TEventSource, IWeakEventListener>> _delayedListenersToAdd = new();
    private readonly List<KeyValuePair<TEventSource, IWeakEventListener>> _delayedListenersToRemove = new();
    /// <summary>
    /// One delegate is kept so StartListening and StopListening pass the same handler to the
    /// source.
    /// </summary>
    private readonly EventHandler<TEventArgs> _deliverEvent;
    private bool _notifying;
    private int _notifyingDepth;

    /// <summary>
    /// Initializes a new instance of the <see cref="WeakEventManagerBase{TEventSource, TEventArgs, TEventManager}"/> class.
    /// </summary>
    protected WeakEventManagerBase() => _deliverEvent = DeliverEvent;

    /// <summary>
    /// Registers an Action with the WeakEventManager for receiving the event.
    /// </summary>
    /// <param name="source">The event source.</param>
    /// <param name="listener">The <see cref="IWeakEventListener"/> implementation.</param>
    /// <remarks>
    /// This method can be used if the IWeakEventListener called receives the event.
    /// This method will resolve the current WeakEventManager for the calling class and add the
    /// listener to receive the event.
    /// </remarks>
    public static void AddListener(TEventSource source, IWeakEventListener listener)
    {
        lock (Current._lock)
        {
            Current.AddListenerLocked(source, listener);
        }
    }

    /// <summary>
    /// Un-registers the listener for receiving the event.
    /// </summary>
    /// <param name="source">The event Source.</param>
    /// <param name="listener">The <see cref="IWeakEventListener"/> implementation.</param>
    /// <remarks>
    /// This method can be used to remove a listener registered through <see cref="AddListener"/>.
    /// This method will resolve the current WeakEventManager for the calling type and remove the
    /// listener to stop receiving the event.
    /// </remarks>
    public static void RemoveListener(TEventSource source, IWeakEventListener listener)
    {
        lock (Current._lock)
        {
            Current.RemoveListenerLocked(source, listener);
        }
    }

    /// <summary>
    /// Gets a value indicating that events should only be delivered on the dispatcher.
    /// </summary>
    protected virtual bool NotifyOnDispatcherOnly { get => false; }

    /// <summary>
    /// Add a handler to an eventsource.
    /// </summary>
    protected abstract void AddEventHandler(TEventSource source, EventHandler<TEventArgs> handler);

    /// <summary>
    /// Remove a handler from an eventsource.
    /// </summary>
    protected abstract void RemoveEventHandler(TEventSource source, EventHandler<TEventArgs> handler);

    /// <inheritdoc />
    protected override bool Purge(object source, object data, bool purgeAll) => PurgeCore(source, data, purgeAll);

    /// <inheritdoc />
    protected sealed override void StartListening(object source) => AddEventHandler((TEventSource)source, _deliverEvent);

    /// <inheritdoc />
    protected sealed override void StopListening(object source) => RemoveEventHandler((TEventSource)source, _deliverEvent);

    private static TEventManager Current
    {
        get
        {
            var manager = _lazyManager.Value;
            // The shared instance is registered as the current manager only when none is
            // registered for this type.
            if (GetCurrentManager(typeof(TEventManager)) == null)
            {
                SetCurrentManager(typeof(TEventManager), manager);
            }

            return manager;
        }
    }

    private void AddListenerLocked(TEventSource source, IWeakEventListener listener)
    {
        if (_notifying)
        {
            _delayedListenersToAdd.Add(new KeyValuePair<TEventSource, IWeakEventListener>(source, listener));
        }
        else
        {
            var table = (WeakListenerTable)this[source];
            AddListenerLocked(table, source, listener);
        }
    }

    private void AddListenerLocked(WeakListenerTable table, TEventSource source,
        IWeakEventListener listener)
    {
        // The first listener for a source creates its table and hooks the source event once. Later
        // listeners reuse it.
        if (table == null)
        {
            this[source] = table = new WeakListenerTable();
            StartListening(source);
        }

        table.AddListener(listener);
        // Lets the base class purge listeners that have been collected.
        ScheduleCleanup();
    }

    private void RemoveListenerLocked(TEventSource source, IWeakEventListener listener)
    {
        if (_notifying)
        {
            _delayedListenersToRemove.Add(new KeyValuePair<TEventSource, IWeakEventListener>(source, listener));
        }
        else
        {
            var table = (WeakListenerTable)this[source];
            RemoveListenerLocked(table, listener);
        }
    }

    private void RemoveListenerLocked(WeakListenerTable table, IWeakEventListener listener)
    {
        if (table == null)
        {
            return;
        }

        table.RemoveListener(listener);
        ScheduleCleanup();
    }

    private void DeliverEvent(object sender, TEventArgs args) => DeliverEventCore(sender, args);

    private void DeliverEventCore(object sender, EventArgs args)
    {
        // Delivery off the dispatcher thread is re-posted asynchronously, so the raising thread
        // returns before any listener runs.
        if (NotifyOnDispatcherOnly && !CheckAccess())
        {
            Dispatcher.BeginInvoke(new Action<object, EventArgs>(DeliverEventCore), sender, args).IgnoreAwait();
            return;
        }

        WeakListenerTable list;
        lock (_lock)
        {
            var eventSource = sender;
            // The sender is the key, so listeners only get events from the source they subscribed
            // to.
            list = (WeakListenerTable)this[eventSource];
            if (list == null)
            {
                // No table means nobody listens to this source, and the event is dropped.
                return;
            }

            // Set under the lock but the listeners are called outside it, so adds and removes made
            // meanwhile are queued instead of changing the table while it is being enumerated.
            _notifyingDepth++;
            _notifying = true;
        }

        try
        {
            var managerType = typeof(TEventManager);
            foreach (var entry in list)
            {
                var listener = entry.Key;
                // A listener registered several times for one source receives the event that many
                // times. For example, two AddListener calls give Count 2 and two calls per event.
                var count = entry.Value.Count;
                for (var i = 0; i < count; i++)
                {
                    listener.ReceiveWeakEvent(managerType, sender, args);
                }
            }
        }
        finally
        {
            // Queued changes are replayed once delivery ends. Adds run before removes, so a
            // listener both added and removed during delivery ends with its count unchanged.
            lock (_lock)
            {
                _notifying = --_notifyingDepth > 0;
                if (!_notifying && _delayedListenersToAdd.Count > 0)
                {
                    foreach (var listenerPair in _delayedListenersToAdd)
                    {
                        AddListenerLocked(listenerPair.Key, listenerPair.Value);
                    }

                    _delayedListenersToAdd.Clear();
                }

                if (!_notifying && _delayedListenersToRemove.Count > 0)
                {
                    foreach (var listenerPair in _delayedListenersToRemove)
                    {
                        RemoveListenerLocked(listenerPair.Key, listenerPair.Value);
                    }

                    _delayedListenersToRemove.Clear();
                }
            }
        }
    }

    private bool PurgeCore(object source, object data, bool purgeAll)
    {
        var table = (WeakListenerTable)data;

        lock (_lock)
        {
            if (purgeAll)
            {
                // Clearing first forces the count to zero, so the source event is always unhooked
                // on a purgeAll.
                table.Clear();
            }

            var purged = table.Purge(out var count);
            // The source event is unhooked only once no live listener remains.
            if (count == 0 && source != null)
            {
                StopListening(source);

                // if this is not a purgeAll, then we need to remove the table entry as well as the underlying event. Otherwise,
                // all of our cleanup occurs at once below
                if (!purgeAll)
                {
                    Remove(source);
                }
            }

            return purged;
        }
    }

    private sealed class WeakListenerTable : WeakPairCollection<IWeakEventListener, ReferenceCount>
    {
        public void AddListener(IWeakEventListener listener)
        {
            // A missing listener leaves count null, which Increment treats as zero, giving 1.
            TryGetValue(listener, out var count);
            count = ReferenceCount.Increment(count);
            AddCore(listener, count);
        }

        public void RemoveListener(IWeakEventListener listener)
        {
            // Removing a listener that was never added does nothing.
            if (!TryGetValue(listener, out var count)) return;
            count = count.Decrement();
            // Null means the last registration was removed, so the entry is dropped rather than
            // stored with zero.
            if (count == null)
            {
                RemoveCore(listener);
            }
            else
            {
                // ReferenceCount is immutable, so the new instance must be stored again.
                AddCore(listener, count);
            }
        }
    }

    /// <summary>
    /// Immutable count of registrations, always at least 1. Null stands for zero.
    /// </summary>
    private sealed class ReferenceCount
    {
        private ReferenceCount(int count) => Count = count;

        public int Count { get; }

        public static ReferenceCount Increment(ReferenceCount count)
        {
            return new ReferenceCount(count?.IncrementCount() ?? 1);
        }

        public ReferenceCount Decrement()
        {
            if (Count == 1)
            {
                return null;
            }

            return new ReferenceCount(Count - 1);
        }

        private int IncrementCount()
        {
            return Count + 1;
        }
    }
}
