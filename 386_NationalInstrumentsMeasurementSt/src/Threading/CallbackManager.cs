using System;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;

using NationalInstruments.MeasurementStudio.Collections;

namespace NationalInstruments.MeasurementStudio.Threading
{
    /// <summary>
    /// Represents the method that handles a synchronized callback.
    /// </summary>
    /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
    public delegate void EventSynchronizationCallback<TEventArgs>(TEventArgs e)
        where TEventArgs : EventArgs;

    /// <summary>
    /// Manages an event list whose callback methods are executed between
    /// a specified <see cref="SynchronizationContext"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By using this class, you are spared the task of having to check if
    /// a callback should be executed between a given thread affinity or not.
    /// </para>
    /// </remarks>
    public class CallbackManager : IDisposable
    {
        #region Private Instance Member Variables

        // events
        private EventHandlerList _events;
        /// <summary>
        /// True only when this manager created the list, so Dispose frees only lists it owns.
        /// </summary>
        private bool _ownEvents;

        // A map from the event keys to the event delegates to their synchronization data.
        private MultiKeyDictionary<object, Delegate, EventSynchronization> _synchronizationMap;

        // flag for synchronization of callbacks
        private bool _synchronizeCallbacks;

        /// <summary>
        /// Not read by the shown code; the constructor sets the flag to true directly.
        /// </summary>
        private const bool DefaultSynchronizeCallbacks = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public CallbackManager()
            : this(new EventHandlerList(), true)
        {
        }

        /// <summary>
        /// Creates a new instance of this class with the specified event list.
        /// </summary>
        public CallbackManager(EventHandlerList events) : this(events, false)
        {
            // The chained constructor has already checked events before this line runs.
            ParameterCheck.ValidateNotNull(events, "events");
        }

        /// <summary>
        /// Creates a new instance of this class with the specified event list.
        /// </summary>
        /// <param name="ownEvents">
        /// A value indicating if the specified event list is owned by this manager.
        /// If true, the events are disposed when the manager is disposed.
        /// </param>
        private CallbackManager(EventHandlerList events, bool ownEvents)
        {
            ParameterCheck.ValidateNotNull(events, "events");
            ParameterCheck.ValidateBool(ownEvents, "ownEvents");

            _events = events;
            _ownEvents = ownEvents;
            _synchronizationMap = new MultiKeyDictionary<object, Delegate, EventSynchronization>();
            _synchronizeCallbacks = true;
        }

        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Free the resources used by this manager.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free the resources used by this manager.
        /// </summary>
        /// <param name="disposing">
        /// True if Dispose has been called from user code. False otherwise.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            ParameterCheck.ValidateBool(disposing, "disposing");
            // An event list passed in by a caller is left for that caller to dispose.
            if (disposing && _ownEvents && _events != null)
            {
                _events.Dispose();
                _events = null;
            }
        }

        #endregion

        #region Public Instance Properties
        /// <summary>
        /// Gets or sets a value indicating if the callbacks are synchronized to their
        /// synchronization context.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get { return _synchronizeCallbacks; }
            set { _synchronizeCallbacks = value; }
        }
        #endregion
        #region Event Registration

        /// <summary>
        /// Adds a delegate to the list of delegates invoked when the event with the specified
        /// eventKey is raised. The synchronization context is determined by the context of
        /// the current thread.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event under which the handler should be invoked.
        /// </param>
        /// <param name="value">
        /// The event delegate to register.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="eventKey"/> is a null reference.</para>
        /// <para>-or-</para>
        /// <para><paramref name="value"/> is a null reference.</para>
        /// </exception>
        public void AddEventHandler(object eventKey, Delegate value)
        {
            ParameterCheck.ValidateNotNull(eventKey, "eventKey");
            ParameterCheck.ValidateNotNull(value, "value");

            // The handler is added to the list once per call, so adding it twice makes it run
            // twice per raise.
            _events.AddHandler(eventKey, value);

            // A repeat registration only bumps the count and keeps the context captured the first
            // time, even if this call comes from another thread.
            if (_synchronizationMap.ContainsKey(eventKey, value))
            {
                _synchronizationMap[eventKey, value].AddReference();
            }
            else
            {
                // Captures the current thread's context; AsyncOperationManager supplies a default
                // free-threaded context when the thread has none, so the entry is never null.
                EventSynchronization eventSynchronization = new EventSynchronization(AsyncOperationManager.SynchronizationContext);
                _synchronizationMap.Add(eventKey, value, eventSynchronization);
            }
        }

        /// <summary>
        /// Removes a delegate from the list of delegates invoked when the event with the specified
        /// eventKey is raised.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event under which the handler should be removed.
        /// </param>
        /// <param name="value">
        /// The event delegate to remove.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="eventKey"/> is a null reference.</para>
        /// <para>-or-</para>
        /// <para><paramref name="value"/> is a null reference.</para>
        /// </exception>
        public void RemoveEventHandler(object eventKey, Delegate value)
        {
            ParameterCheck.ValidateNotNull(eventKey, "eventKey");
            ParameterCheck.ValidateNotNull(value, "value");
            // Removal from the list happens even when the pair was never registered here.
            _events.RemoveHandler(eventKey, value);

            if (_synchronizationMap.ContainsKey(eventKey, value))
            {
                EventSynchronization eventSynchronization = _synchronizationMap[eventKey, value];
                eventSynchronization.RemoveReference();
                // The map entry is dropped only when every matching add has been undone, keeping
                // the map in step with the list.
                if (!eventSynchronization.IsReferenced)
                {
                    _synchronizationMap.Remove(eventKey, value);
                }
            }
        }

        /// <summary>
        /// Returns the number of handlers of the given event.
        /// </summary>
        /// <param name="eventKey">
        /// The event key whose handlers are counted.
        /// </param>
        /// <returns>The number of handlers for the event.</returns>
        public int GetHandlerCount(object eventKey)
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");

            int handlerCount = 0;
            // An event key with no handlers yields null here and a count of zero.
            MulticastDelegate invocationList = _events[eventKey] as MulticastDelegate;
            if (invocationList != null)
            {
                Delegate[] invokableList = invocationList.GetInvocationList();
                if (invokableList != null)
                {
                    handlerCount = invokableList.Length;
                }
            }

            return handlerCount;
        }

        #endregion

        #region Invocation Methods

        #region Async Callback Invocation

        /// <summary>
        /// Invokes the async callback given the specified operation, callback and result.
        /// </summary>
        /// <param name="operation">
        /// The operation used to specify the synchronization context.
        /// </param>
        /// <param name="callback">
        /// The callback to invoke.
        /// </param>
        /// <param name="result">
        /// The result to send to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback synchronously if the
        /// <paramref name="operation"/> determines that the callback must be
        /// executed in a specific <see cref="SynchronizationContext"/>. When
        /// the operation determines that the callback may be executed without regard to
        /// the context, the callback is executed directly from this method.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public static void InvokeAsyncCallback(AsyncOperation operation, AsyncCallback callback, IAsyncResult result)
        {
            ParameterCheck.NoValidation(operation, "operation");
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(result, "result");

            // A null operation gives a null context, and the callback then runs on the calling
            // thread.
            SynchronizationContext context = GetSynchronizationContext(operation);
            if (context != null)
            {
                // Send blocks until the callback has run on the operation's context.
                context.Send(e => TryInvokeAsyncCallbackDirect(callback, result), null);
            }
            else
            {
                TryInvokeAsyncCallbackDirect(callback, result);
            }
        }

        /// <summary>
        /// Invokes the async callback given the specified operation, callback and result.
        /// </summary>
        /// <param name="operation">
        /// The operation used to specify the synchronization context.
        /// </param>
        /// <param name="callback">
        /// The callback to invoke.
        /// </param>
        /// <param name="result">
        /// The result to send to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback asynchronously if the
        /// <paramref name="operation"/> determines that the callback must be
        /// executed in a specific <see cref="SynchronizationContext"/>. When
        /// the operation determines that the callback may be executed without regard to
        /// the context, the callback is executed in a worker thread.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public static void InvokeAsyncCallbackAsync(AsyncOperation operation, AsyncCallback callback, IAsyncResult result)
        {
            ParameterCheck.NoValidation(operation, "operation");
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(result, "result");

            SynchronizationContext context = GetSynchronizationContext(operation);
            if (context != null)
            {
                // Post returns at once; the callback runs later on the operation's context.
                context.Post(e => TryInvokeAsyncCallbackDirect(callback, result), null);
            }
            else
            {
                // With no context the callback is queued to the thread pool so this call still
                // never blocks.
                ThreadPool.QueueUserWorkItem(e => TryInvokeAsyncCallbackDirect(callback, result));
            }
        }

        /// <summary>
        /// Invokes the callback safely.
        /// </summary>
        /// <param name="callback">
        /// The callback to invoke safely.
        /// </param>
        /// <param name="result">
        /// The result to pass to the callback.
        /// </param>
        private static void TryInvokeAsyncCallbackDirect(AsyncCallback callback, IAsyncResult result)
        {
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(result, "result");
            // Each target in a multicast callback runs separately, so one that throws does not
            // stop the rest.
            foreach (AsyncCallback callbackToInvoke in GetCallbacks<AsyncCallback>(callback))
            {
                try
                {
                    callbackToInvoke(result);
                }
                catch
                {
                    //swallow the exception.  Callback exceptions should not affect our state
                }
            }
        }
        #endregion

        #region Generic Event Invocation

        /// <summary>
        /// Invokes the event callback given the specified operation, callback and result.
        /// </summary>
        /// <param name="operation">
        /// The operation used to specify the synchronization context.
        /// </param>
        /// <param name="callback">
        /// The callback to invoke.
        /// </param>
        /// <param name="e">
        /// The event args to send to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback synchronously if the
        /// <paramref name="operation"/> determines that the callback must be
        /// executed in a specific <see cref="SynchronizationContext"/>. When
        /// the operation determines that the callback may be executed without regard to
        /// the context, the callback is executed directly from this method.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public static void RaiseGenericEvent<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
            where TEventArgs : EventArgs
        {
            ParameterCheck.NoValidation(operation, "operation");
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(e, "e");

            SynchronizationContext context = GetSynchronizationContext(operation);
            if (context != null)
            {
                context.Send(f => TryInvokeCallbackDirect<TEventArgs>(callback, e), null);
            }
            else
            {
                TryInvokeCallbackDirect<TEventArgs>(callback, e);
            }
        }

        /// <summary>
        /// Invokes the event callback given the specified operation, callback and result.
        /// </summary>
        /// <param name="operation">
        /// The operation used to specify the synchronization context.
        /// </param>
        /// <param name="callback">
        /// The callback to invoke.
        /// </param>
        /// <param name="e">
        /// The event args to send to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback asynchronously if the
        /// <paramref name="operation"/> determines that the callback must be
        /// executed in a specific <see cref="SynchronizationContext"/>. When
        /// the operation determines that the callback may be executed without regard to
        /// the context, the callback is executed in a worker thread.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public static void RaiseGenericEventAsync<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
           where TEventArgs : EventArgs

        {
            ParameterCheck.NoValidation(operation, "operation");
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(e, "e");

            SynchronizationContext context = GetSynchronizationContext(operation);
            if (context != null)
            {
                context.Post(f => TryInvokeCallbackDirect<TEventArgs>(callback, e), null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(f => TryInvokeCallbackDirect<TEventArgs>(callback, e));
            }
        }

        /// <summary>
        /// Invokes the callback safely.
        /// </summary>
        /// <param name="callback">
        /// The callback to invoke safely.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        private static void TryInvokeCallbackDirect<TEventArgs>(EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
           where TEventArgs : EventArgs
        {
            ParameterCheck.NoValidation(callback, "callback");
            ParameterCheck.NoValidation(e, "e");
            // Splitting the invocation list lets every target run even after an earlier one
            // throws.
            foreach (EventSynchronizationCallback<TEventArgs> callbackToInvoke in GetCallbacks<EventSynchronizationCallback<TEventArgs>>(callback))
            {
                try
                {
                    callbackToInvoke(e);
                }
                catch
                {
                    //swallow the exception.  Callback exceptions should not affect our state
                }
            }
        }

        #endregion

        #region System.EventHandler Invocation
        /// <summary>
        /// Invokes all of the System.EventHandler callbacks for the specified eventkey.
        /// See <see cref="System.EventHandler"/>.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// The operation invokes the callback directly on the thread that calls
        /// this method in a synchronous fashion.
        /// </remarks>
        public void RaiseEventDirect(object eventKey, object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            Delegate eventCast = _events[eventKey];
            if (eventCast != null)
                CallbackDispatcher.Synchronous.Invoke(eventCast, sender, e);
        }
        /// <summary>
        /// Invokes all of the System.EventHandler&lt;TEventArgs&gt; callbacks for the specified eventkey.
        /// "See System.EventHandler&lt;TEventArgs&gt;".
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// The operation invokes the callback directly on the thread that calls
        /// this method in a synchronous fashion.
        /// </remarks>
        public void RaiseGenericEventDirect<TEventArgs>(object eventKey, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            // Handlers registered under another delegate type make the cast fail, and then nothing
            // is raised.
            System.EventHandler<TEventArgs> eventCast = _events[eventKey] as System.EventHandler<TEventArgs>;
            if (eventCast != null)
                CallbackDispatcher.Synchronous.Invoke(eventCast, sender, e);
        }

        /// <summary>
        /// Invokes the event callbacks using the synchronization context
        /// determined by the thread affinity of the callbacks and the call to
        /// this method.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The callback is executed synchronously.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public void RaiseEvent(object eventKey, object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            RaiseEventCore(CallbackDispatcher.Synchronous, eventKey, sender, e);
        }

        /// <summary>
        /// Invokes the event callbacks asynchronously using the synchronization context
        /// determined by the thread affinity of the callbacks and the call to
        /// this method.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The callback is executed asynchronously.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public void RaiseEventAsync(object eventKey, object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            RaiseEventCore(CallbackDispatcher.Asynchronous, eventKey, sender, e);
        }

        /// <summary>
        /// Invokes the given eventkey callbacks using the specified callback dispatcher.
        /// </summary>
        /// <param name="dispatcher">
        /// The callback dispatcher used to invoke the callback.
        /// </param>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback synchronously or asynchronously
        /// depending on the type of callback dispatcher.  See <see cref="CallbackDispatcher"/> 
        /// for more details.
        /// </para>
        /// </remarks>
        private void RaiseEventCore(CallbackDispatcher dispatcher, object eventKey, object sender, EventArgs e)
        {
            ParameterCheck.ValidateNotNull(dispatcher, "dispatcher");
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            // Handlers of any delegate type are taken, and each is invoked through DynamicInvoke
            // with (sender, e).
            foreach (Delegate callbackToInvoke in GetEventHandlers<Delegate>(eventKey))
            {
                if (SynchronizeCallbacks)
                {
                    SynchronizationContext context = null;
                    // A handler added straight to a caller-owned list has no map entry and gets a
                    // null context, so it runs without marshalling.
                    if (_synchronizationMap.ContainsKey(eventKey, callbackToInvoke))
                    {
                        context = _synchronizationMap[eventKey, callbackToInvoke].Context;
                    }
                    dispatcher.InvokeWithContext(callbackToInvoke, sender, e, context, null);

                }
                else
                {
                    // With synchronization off, every handler runs on the caller or a pool thread
                    // whatever context it was registered from.
                    dispatcher.Invoke(callbackToInvoke, sender, e);
                }
            }
        }

        /// <summary>
        /// Invokes the event callbacks using the synchronization context
        /// determined by the thread affinity of the callbacks and the call to
        /// this method.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The callback is executed synchronously.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public void RaiseGenericEvent<TEventArgs>(object eventKey, object sender, TEventArgs e)
                where TEventArgs : EventArgs
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            RaiseGenericEventCore(CallbackDispatcher.Synchronous, eventKey, sender, e);
        }

        /// <summary>
        /// Invokes the event callbacks asynchronously using the synchronization context
        /// determined by the thread affinity of the callbacks and the call to
        /// this method.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The callback is executed asynchronously.
        /// </para>
        /// <para>
        /// Any exceptions thrown by the callback are swallowed.
        /// </para>
        /// </remarks>
        public void RaiseGenericEventAsync<TEventArgs>(object eventKey, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            RaiseGenericEventCore(CallbackDispatcher.Asynchronous, eventKey, sender, e);
        }

        /// <summary>
        /// Invokes the given eventkey callbacks using the specified callback dispatcher.
        /// </summary>
        /// <param name="dispatcher">
        /// The callback dispatcher used to invoke the callback.
        /// </param>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The object making the callback.
        /// </param>
        /// <param name="e">
        /// The event args to pass to the callback.
        /// </param>
        /// <remarks>
        /// <para>
        /// The operation invokes the callback synchronously or asynchronously
        /// depending on the type of callback dispatcher.  See <see cref="CallbackDispatcher"/> 
        /// for more details.
        /// </para>
        /// </remarks>
        private void RaiseGenericEventCore<TEventArgs>(CallbackDispatcher dispatcher, object eventKey, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            ParameterCheck.ValidateNotNull(dispatcher, "dispatcher");
            ParameterCheck.NoValidation(eventKey, "eventKey");
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            // Only EventHandler<TEventArgs> targets are raised; handlers of other delegate types
            // under the same key are skipped.
            foreach (EventHandler<TEventArgs> callbackToInvoke in GetEventHandlers<EventHandler<TEventArgs>>(eventKey))
            {
                if (SynchronizeCallbacks)
                {
                    SynchronizationContext context = null;
                    if (_synchronizationMap.ContainsKey(eventKey, callbackToInvoke))
                    {
                        context = _synchronizationMap[eventKey, callbackToInvoke].Context;
                    }
                    dispatcher.InvokeWithContext(callbackToInvoke, sender, e, context, null);
                }
                else
                {
                    dispatcher.Invoke(callbackToInvoke, sender, e);
                }
            }
        }

        #endregion
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Gets the event handlers of the specified type for the defined eventkey.  The
        /// event handlers are returned in the order in which they should be invoked.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event.
        /// </param>
        /// <returns>
        /// An enumerable list of event handlers ordered in the order in which they should
        /// be invoked.  See <see cref="GetCallbacks&lt;TDelegate&gt;"/> for more details.
        /// </returns>
        private IEnumerable<TDelegate> GetEventHandlers<TDelegate>(object eventKey) where TDelegate : class
        {
            ParameterCheck.NoValidation(eventKey, "eventKey");
            // A key with no handlers gives null, which GetCallbacks turns into an empty sequence.
            return GetCallbacks<TDelegate>(_events[eventKey] as MulticastDelegate);
        }

        /// <summary>
        /// Returns the specified callbacks in the order in which they were registered. Only
        /// callbacks of the specified type are returned.
        /// </summary>
        /// <param name="callbacks">
        /// The callbacks to return.
        /// </param>
        /// <returns>
        /// An enumerable list of callbacks.
        /// </returns>
        private static IEnumerable<TDelegate> GetCallbacks<TDelegate>(MulticastDelegate callbacks) where TDelegate : class
        {
            ParameterCheck.NoValidation(callbacks, "callbacks");
            if (callbacks != null)
            {
                foreach (Delegate callback in callbacks.GetInvocationList())
                {
                    // Targets of another delegate type are skipped silently rather than throwing.
                    TDelegate callbackToInvoke = callback as TDelegate;
                    if (callbackToInvoke != null)
                    {
                        yield return callbackToInvoke;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the synchronization context indicated by the given operation.
        /// </summary>
        /// <param name="operation">
        /// The operation whose context should be returned.
        /// </param>
        private static SynchronizationContext GetSynchronizationContext(AsyncOperation operation)
        {
            ParameterCheck.NoValidation(operation, "operation");
            SynchronizationContext context = null;
            if (operation != null)
            {
                context = operation.SynchronizationContext;
            }
            return context;
        }
        #endregion

        #region CallbackDispatcher class
        /// <summary>
        /// A nested class that handles the synchronous and asynchronous dispatch
        /// mechanisms for callbacks.
        /// </summary>
        private abstract class CallbackDispatcher
        {
            #region Creation
            /// <summary>
            /// Handles callback invocation that occur in the same thread.
            /// A singleton.
            /// </summary>
            public static readonly CallbackDispatcher Synchronous = new SynchronousCallbackDispatcher();

            /// <summary>
            /// Default ctor.
            /// </summary>
            protected CallbackDispatcher()
            {
            }

            /// <summary>
            /// Handles callback invocation that occur asynchronously.
            /// A singleton.
            /// </summary>
            public static readonly CallbackDispatcher Asynchronous = new AsynchronousCallbackDispatcher();

            #endregion

            #region Sync Invocation
            /// <summary>
            /// Invokes the System.EventHandler callback using the same calling thread and a null <see cref="SynchronizationContext"/>.
            /// See <see cref="System.EventHandler" />.
            /// </summary>
            /// <param name="handler">
            /// The callback to invoke with the specified sender and event data.
            /// </param>
            /// <param name="sender">
            /// The source of the event.
            /// </param>
            /// <param name="e">
            /// An object that contains the event data.
            /// </param>
            /// <remarks>
            /// <para>
            /// Any exceptions that occur during the processing of the callback are swallowed.
            /// </para>
            /// </remarks>
            public abstract void Invoke(Delegate handler, object sender, EventArgs e);

            /// <summary>
            /// Invokes the System.EventHandler&lt;TEventArgs&gt; callback using the same calling thread and a null <see cref="SynchronizationContext"/>.
            /// See <see cref="System.EventHandler&lt;TEventArgs&gt;" />.
            /// </summary>
            /// <param name="handler">
            /// The callback to invoke with the specified sender and event data.
            /// </param>
            /// <param name="sender">
            /// The source of the event.
            /// </param>
            /// <param name="e">
            /// An object that contains the event data.
            /// </param>
            /// <remarks>
            /// <para>
            /// Any exceptions that occur during the processing of the callback are swallowed.
            /// </para>
            /// </remarks>
            public abstract void Invoke<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e)
                where TEventArgs : EventArgs;

            /// <summary>
            /// Invokes the specified callback with the event data and a user state object
            /// using the desired synchronization context.
            /// </summary>
            /// <param name="handler">
            /// The callback to invoke with the specified sender and event data.
            /// </param>
            /// <param name="sender">
            /// The source of the event.
            /// </param>
            /// <param name="e">
            /// An object that contains the event data.
            /// </param>
            /// <param name="context">
            /// The synchronization context used to access the callback.
            /// </param>
            /// <param name="state">
            /// A user state object that is passed to the callback.
            /// </param>
            /// <remarks>
            /// <para>
            /// More information on the handler, sender, and e parameters can be
            /// found in the <see cref="System.EventHandler"/> class.
            /// </para>
            /// <para>
            /// Any exceptions that occur during the processing of the callback are swallowed.
            /// </para>
            /// </remarks>
            public abstract void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context, object state);

            /// <summary>
            /// Invokes the specified callback with the event data and a user state object
            /// using the desired synchronization context.
            /// </summary>
            /// <param name="handler">
            /// The callback to invoke with the specified sender and event data.
            /// </param>
            /// <param name="sender">
            /// The source of the event.
            /// </param>
            /// <param name="e">
            /// An object that contains the event data.
            /// </param>
            /// <param name="context">
            /// The synchronization context used to access the callback.
            /// </param>
            /// <param name="state">
            /// A user state object that is passed to the callback.
            /// </param>
            /// <remarks>
            /// <para>
            /// More information on the handler, sender, and e parameters can be
            /// found in the <see cref="System.EventHandler"/> class.
            /// </para>
            /// <para>
            /// Any exceptions that occur during the processing of the callback are swallowed.
            /// </para>
            /// </remarks>
            public abstract void InvokeWithContext<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state) where TEventArgs : EventArgs;

            /// <summary>
            /// Invokes the specified System.EventHandler callback using the same calling thread
            /// and a null <see cref="SynchronizationContext"/>.  
            /// See <see cref="System.EventHandler" />.  This method is thread safe.
            /// </summary>
            protected void TryInvokeDirect(Delegate handler, object sender, EventArgs e)
            {
                ParameterCheck.ValidateNotNull(handler, "handler");
                ParameterCheck.NoValidation(sender, "sender");
                ParameterCheck.NoValidation(e, "e");

                try
                {
                    object[] args = new object[2] { sender, e };
                    // DynamicInvoke needs an argument count and types that fit the handler; a
                    // mismatch throws and is swallowed here with the handler's own exceptions.
                    handler.DynamicInvoke(args);
                }
                catch { }//swallow exceptions so app still runs

            }
            /// <summary>
            /// Invokes the specified System.EventHandler&lt;TEventArgs&gt; callback using the same calling thread
            /// and a null <see cref="SynchronizationContext"/>.  
            /// See <see cref="System.EventHandler&lt;TEventArgs&gt;" />.  This method is thread safe.
            /// </summary>
            protected void TryInvokeDirect<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e)
                where TEventArgs : EventArgs
            {
                ParameterCheck.ValidateNotNull(handler, "handler");
                ParameterCheck.NoValidation(sender, "sender");
                ParameterCheck.NoValidation(e, "e");

                try
                {
                    handler(sender, e);
                }
                catch { }//swallow exceptions so app still runs
            }
            #endregion

            #region SynchronousCallbackDispatcher Class
            /// <summary>
            /// Handles the synchronous dispatch of callbacks.
            /// </summary>
            private class SynchronousCallbackDispatcher : CallbackDispatcher
            {
                #region System.EventHandler Invocation
                /// <summary>
                /// Invokes the specified System.EventHandler callback using the same calling thread
                /// and a null <see cref="SynchronizationContext"/>.  
                /// See <see cref="System.EventHandler" />.  This method is thread safe.
                /// </summary>
                public override void Invoke(Delegate handler, object sender, EventArgs e)
                {
                    ParameterCheck.NoValidation(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");

                    TryInvokeDirect(handler, sender, e);
                }
                /// <summary>
                /// Invokes the specified System.EventHandler&lt;TEventArgs&gt; callback using the same calling thread
                /// and a null <see cref="SynchronizationContext"/>.  
                /// See <see cref="System.EventHandler&lt;TEventArgs&gt;" />.  This method is thread safe.
                /// </summary>
                public override void Invoke<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e)
                {
                    ParameterCheck.NoValidation(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");

                    TryInvokeDirect(handler, sender, e);
                }
                #endregion

                #region InvokeWithContext
                /// <summary>
                /// Invokes the specified System.EventHandler callback with the event data and
                /// a user state object in the specified <see cref="SynchronizationContext"/>.
                /// </summary>
                public override void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context, object state)
                {
                    ParameterCheck.NoValidation(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");
                    ParameterCheck.NoValidation(context, "context");
                    ParameterCheck.NoValidation(state, "state");

                    if (context != null)
                    {
                        // Send blocks the raising thread until the handler has run on its
                        // registered context.
                        context.Send(delegate(object argument) { TryInvokeDirect(handler, sender, e); }, state);
                    }
                    else
                    {
                        Invoke(handler, sender, e);
                    }
                }
                /// <summary>
                /// Invokes the specified System.EventHandler callback with the event data and
                /// a user state object in the specified <see cref="SynchronizationContext"/>.
                /// </summary>
                public override void InvokeWithContext<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state)
                {
                    ParameterCheck.NoValidation(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");
                    ParameterCheck.NoValidation(context, "context");
                    ParameterCheck.NoValidation(state, "state");

                    if (context != null)
                    {
                        context.Send(delegate(object argument) { TryInvokeDirect<TEventArgs>(handler, sender, e); }, state);
                    }
                    else
                    {
                        Invoke<TEventArgs>(handler, sender, e);
                    }
                }
                #endregion
            }
            #endregion

            #region AsynchronousCallbackDispatcher Class
            /// <summary>
            /// Nested class that handles dispatch of callbacks asynchronously.
            /// </summary>
            private class AsynchronousCallbackDispatcher : CallbackDispatcher
            {
                #region System.EventHandler Invocation

                /// <summary>
                /// Invokes the specified System.EventHandler callback asynchronously using 
                /// a null <see cref="SynchronizationContext"/>.  
                /// See <see cref="System.EventHandler" />.  This method is thread safe.
                /// </summary>
                public override void Invoke(Delegate handler, object sender, EventArgs e)
                {
                    ParameterCheck.ValidateNotNull(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");

                    // With no context the handler runs on a pool thread, and the raise returns
                    // before it runs.
                    ThreadPool.QueueUserWorkItem(delegate(object argument) { TryInvokeDirect(handler, sender, e); });
                }

                /// <summary>
                /// Invokes the specified System.EventHandler&lt;TEventArgs&gt; callback asynchronously using 
                /// a null <see cref="SynchronizationContext"/>.  
                /// See <see cref="System.EventHandler&lt;TEventArgs&gt;" />.  This method is thread safe.
                /// </summary>
                public override void Invoke<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e)
                {
                    ParameterCheck.ValidateNotNull(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");

                    ThreadPool.QueueUserWorkItem(delegate(object argument) { TryInvokeDirect<TEventArgs>(handler, sender, e); });
                }
                #endregion
                #region InvokeWithContext

                /// <summary>
                /// Invokes the specified System.EventHandler callback with the event data and
                /// a user state object in the specified <see cref="SynchronizationContext"/>.
                /// </summary>
                public override void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context, object state)
                {
                    ParameterCheck.ValidateNotNull(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");
                    ParameterCheck.NoValidation(context, "context");
                    ParameterCheck.NoValidation(state, "state");

                    if (context != null)
                    {
                        // Post queues the handler to its registered context and returns without
                        // waiting.
                        context.Post(delegate(object argument) { TryInvokeDirect(handler, sender, e); }, state);
                    }
                    else
                    {
                        Invoke(handler, sender, e);
                    }
                }

                /// <summary>
                /// Invokes the specified System.EventHandler&lt;TEventArgs&gt; callback with the event data and
                /// a user state object in the specified <see cref="SynchronizationContext"/>.
                /// </summary>
                public override void InvokeWithContext<TEventArgs>(System.EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state)
                {
                    ParameterCheck.ValidateNotNull(handler, "handler");
                    ParameterCheck.NoValidation(sender, "sender");
                    ParameterCheck.NoValidation(e, "e");
                    ParameterCheck.NoValidation(context, "context");
                    ParameterCheck.NoValidation(state, "state");

                    if (context != null)
                    {
                        context.Post(delegate(object argument) { TryInvokeDirect<TEventArgs>(handler, sender, e); }, state);
                    }
                    else
                    {
                        Invoke<TEventArgs>(handler, sender, e);
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region SynchronizationData Class
        /// <summary>
        /// A helper class for keeping track of data about event handler synchronization.
        /// </summary>
        private class EventSynchronization
        {
            SynchronizationContext _context;

            /// <summary>
            /// Counts how many times one handler was added under one key; starts at 1 for the first
            /// add.
            /// </summary>
            int _referenceCount;
            const int DefaultReferenceCount = 1;

            /// <summary>
            /// Creates a new instance of this class with the specified <see cref="SynchronizationContext"/>
            /// </summary>
            public EventSynchronization(SynchronizationContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                _context = context;

                _referenceCount = DefaultReferenceCount;
            }

            /// <summary>
            /// The context associated with the event handler.
            /// </summary>
            public SynchronizationContext Context
            {
                get { return _context; }
            }

            /// <summary>
            /// A value indicating if the event handler is still reference by
            /// the owner.
            /// </summary>
            public bool IsReferenced
            {
                get { return _referenceCount > 0; }
            }

            /// <summary>
            /// Adds a reference to the current reference count.
            /// </summary>
            public void AddReference()
            {
                // Unchecked lets the count wrap past int.MaxValue instead of throwing; a wrapped
                // count reads as unreferenced.
                unchecked
                {
                    _referenceCount++;
                }
            }

            /// <summary>
            /// Removes a reference from the current reference count.
            /// </summary>
            public void RemoveReference()
            {
                unchecked
                {
                    // The count stops at zero, so extra removals cannot drive it negative.
                    if (_referenceCount != 0)
                    {
                        _referenceCount--;
                    }
                }
            }
        }
        #endregion
    }
}
