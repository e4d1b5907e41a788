namespace NationalInstruments.Restricted
{
	using System;
using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Threading;
	using NationalInstruments;

	/// <summary>
	/// Represents a central class for managing event registration and dispatching.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class CallbackManager : ISupportSynchronizationContext, IDisposable
	{
		private System.ComponentModel.EventHandlerList _events;
		private readonly bool _childEvents;
		private bool _disposed = false;
		/// <summary>
		/// Maps each (event key, handler) pair to the synchronization context captured when that
		/// pair was first added, plus a count of how many times it was added.
		/// </summary>
		private readonly MultiKeyDictionary<object, Delegate, EventSynchronization> _synchronizedHandlers;
		private bool _synchronizeCallbacks = true;

		private const bool DefaultSynchronizeCallbacks = true;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="NationalInstruments.Restricted.CallbackManager" /> class.
        /// </summary>
        public CallbackManager()
            : this(new EventHandlerList(), true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="NationalInstruments.Restricted.CallbackManager" /> class with
        /// the specified event handler list.
        /// </summary>
        /// <param name="events">
        /// The events.
        /// </param>
        public CallbackManager(EventHandlerList events)
			: this(events, false)
		{		
		}

		private CallbackManager(EventHandlerList eventList, bool childEvents)
		{
			if (eventList == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("events");
			}

			// The list is shared with the caller when passed in; only a list created by the
			// parameterless constructor is disposed by this instance.
			this._events = eventList;
			// True only for the parameterless constructor, which owns the list it creates;
			// Dispose(bool) uses this to avoid disposing a caller-supplied list.
			this._childEvents = childEvents;
			this._synchronizedHandlers = new MultiKeyDictionary<object, Delegate, EventSynchronization>();
			this._synchronizeCallbacks = true;
		}

#region IDisposable Implementation
        /// <summary>
        /// Releases the unmanaged resources used by the CallbackManager and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            // Set before the list is released so handlers already queued on other threads see
            // IsDisposed and skip invocation.
            _disposed = true;
            Dispose(true);             // Since we're in the Dispose() method, the value of disposing is true. 
            GC.SuppressFinalize(this); // Tell the GC that no extra cleanup of this object needs to be done afterwards.
        }

        /// <summary>
        /// Releases the unmanaged resources used by the CallbackManager and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether this method is being called from the Dispose() method or from the finalizer.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void Dispose(bool disposing)
        {
            // A caller-supplied list is left alive because its owner may still use it; only an
            // owned list is disposed and cleared.
            if (disposing && _childEvents && _events != null)
            {
				_events.Dispose();
				// Clearing the field makes every add, remove, count and raise method a no-op after
				// disposal, since each checks for null first.
				_events = null;
            }
        }
#endregion IDisposable Implementation

        /// <summary>
        /// Returns whether or not the CallbackManager object has been disposed.
        /// </summary>
        public bool IsDisposed 
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Whether or not the CallbackManager object has been disposed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use IsDisposed to achieve the same functionality.")]
	    public bool IsDiposed 
        { 
            get { return _disposed; }
        } 

        /// <summary>
        /// Gets or sets whether event callbacks should be invoked in the
        /// synchronization context captured when each handler was added.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get { return _synchronizeCallbacks; }
            set { _synchronizeCallbacks = value; }
        }

		/// <summary>
		/// Adds an event subscription.
		/// </summary>
		/// <param name="eventKey">
		/// The event key.
		/// </param>
		/// <param name="value">
        /// The event handler subscription.
		/// </param>
        public void AddEventHandler(object eventKey, Delegate value)
        {
            if (_events != null)
            {
                // EventHandlerList keeps duplicates, so adding the same handler twice makes it run
                // twice; the reference count below tracks that.
                _events.AddHandler(eventKey, value);

                // A repeat subscription keeps the context captured the first time and only bumps
                // the count, so a later registration from another thread does not change where the
                // handler runs.
                if (_synchronizedHandlers.ContainsKey(eventKey, value))
                {
                    _synchronizedHandlers[eventKey, value].AddReference();
                }
                else
                {
                    // AsyncOperationManager returns a default context when the thread has none, so
                    // this value is not null and EventSynchronization accepts it.
                    SynchronizationContext context = AsyncOperationManager.SynchronizationContext;
                    EventSynchronization synchronization = new EventSynchronization(context);

                    _synchronizedHandlers.Add(eventKey, value, synchronization);
                }
            }
        }

		/// <summary>
		/// Removes an event subscription.
		/// </summary>
		/// <param name="eventKey">
		/// The event key.
		/// </param>
		/// <param name="value">
        /// The event handler subscription.
		/// </param>
        public void RemoveEventHandler(object eventKey, Delegate value)
        {
            if (_events != null)
            {
                // Each removal drops one duplicate from the list, matching one AddReference.
                _events.RemoveHandler(eventKey, value);

                if (_synchronizedHandlers.ContainsKey(eventKey, value))
                {
                    EventSynchronization synchronization = _synchronizedHandlers[eventKey, value];
                    synchronization.RemoveReference();

                    // The entry is kept until every duplicate is removed, so remaining copies
                    // still run in the captured context. Example: add twice, remove once, count 1,
                    // entry kept.
                    if (!synchronization.IsReferenced)
                    {
                        _synchronizedHandlers.Remove(eventKey, value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of subscribed event handlers for an event.
        /// </summary>
        /// <param name="eventKey">
        /// Key of the event to retrieve subscribers.
        /// </param>
        /// <returns>
        /// The number of subscribed event handlers.
        /// </returns>
        public int GetHandlerCount(object eventKey)
        {
            int handlerCount = 0;

            if (_events != null)
            {
                // No subscribers leaves the entry null, so the count stays zero.
                MulticastDelegate eventDelegate = _events[eventKey] as MulticastDelegate;
                if (eventDelegate != null)
                {
                    Delegate[] handlers = eventDelegate.GetInvocationList();
                    handlerCount = handlers.Length;
                }
            }

            return handlerCount;
        }

		/// <summary>
		/// Invokes an asynchronous callback within the context of the current
		/// synchronization context, if any.
		/// </summary>
		/// <param name="operation">
		/// The synchronization context.
		/// </param>
		/// <param name="callback">
		/// The callback to invoke.
		/// </param>
		/// <param name="result">
		/// The asynchronous call state.
		/// </param>
		public static void InvokeAsyncCallback(AsyncOperation operation, AsyncCallback callback, IAsyncResult result)
		{
			// Checked here so a null callback throws on the caller's thread; inside Send or a
			// pooled work item it would surface elsewhere.
			if (callback == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("callback");
			}

			SynchronizationContext context = GetSynchronizationContext(operation);

			if (context != null)
			{
				// Send blocks until every callback has run in the operation's context.
				context.Send(delegate { InvokeCallbacks(callback, result); }, null);
			}
			else
			{
				InvokeCallbacks(callback, result);
			}
		}

		/// <summary>
		/// Invokes an asynchronous callback within the context of the current
		/// synchronization context, if any.
		/// </summary>
		/// <param name="operation">
		/// The synchronization context.
		/// </param>
		/// <param name="callback">
		/// The callback to invoke.
		/// </param>
		/// <param name="result">
		/// The asynchronous call state.
		/// </param>
		public static void InvokeAsyncCallbackAsync(AsyncOperation operation, AsyncCallback callback, IAsyncResult result)
		{
			// Checked before queuing so the caller gets the exception instead of the pooled
			// thread.
			if (callback == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("callback");
			}

			SynchronizationContext context = GetSynchronizationContext(operation);

			if (context != null)
			{
				// Post returns at once; with no operation, a pool thread runs the callbacks
				// instead.
				context.Post(delegate { InvokeCallbacks(callback, result); }, null);
			}
			else
			{
				ThreadPool.QueueUserWorkItem(delegate { InvokeCallbacks(callback, result); });
			}
		}

		private static void InvokeCallbacks(AsyncCallback callback, IAsyncResult result)
		{
			if (callback == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("callback");
			}

			// Each target of a multicast callback is run separately, so one failing target does
			// not stop the rest.
			foreach (AsyncCallback asyncCallback in Invoke<AsyncCallback>(callback))
			{
                try
                {
				asyncCallback(result);
                }
                // don't let exceptions propagate up from invocation of the
                // event handler.
                catch {}
			}
		}

		/// <summary>
		/// Raises a typed generic event within the context of the current execution state.
		/// </summary>
		/// <typeparam name="TEventArgs">
		/// The type of arguments included with the event.
		/// </typeparam>
		/// <param name="operation">
		/// The operation.
		/// </param>
		/// <param name="callback">
		/// The event callback delegate to be invoked.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		public static void RaiseGenericEvent<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
			where TEventArgs : EventArgs
		{
			// No null check here; a null callback throws from InvokeCallbacks, inside Send when a
			// context is present.
			SynchronizationContext context = GetSynchronizationContext(operation);

			if (context != null)
			{
				context.Send(
					delegate { InvokeCallbacks<TEventArgs>(callback, e); },
					null);
			}
			else
			{
				InvokeCallbacks<TEventArgs>(callback, e);
			}
		}

		/// <summary>
		/// Raises a typed generic event within the context of the current synchronization context.
		/// </summary>
		/// <typeparam name="TEventArgs">
		/// The type of arguments included with the event.
		/// </typeparam>
		/// <param name="operation">
		/// The operation.
		/// </param>
		/// <param name="callback">
		/// The event callback delegate to be invoked.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		public static void RaiseGenericEventAsync<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
			where TEventArgs : EventArgs
		{
			// With a null operation or a null context, the callbacks run on a thread-pool thread,
			// not on the caller's thread.
			SynchronizationContext context = GetSynchronizationContext(operation);

			if (context != null)
			{
				context.Post(
					delegate { InvokeCallbacks<TEventArgs>(callback, e); },
					null);
			}
			else
			{
				ThreadPool.QueueUserWorkItem(
					delegate { InvokeCallbacks<TEventArgs>(callback, e); });
			}
		}

		private static void InvokeCallbacks<TEventArgs>(EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
			where TEventArgs : EventArgs
		{
			if (callback == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("callback");
			}

			// Runs each invocation-list entry on its own so a throwing subscriber does not skip
			// the rest.
			foreach (EventSynchronizationCallback<TEventArgs> eventCallback in Invoke<EventSynchronizationCallback<TEventArgs>>(callback))
			{
                try
                {
				eventCallback(e);
                }
                // don't let exceptions propagate up from invocation of the
                // event handler.
                catch {}
			}
		}

        /// <summary>
        /// Raises an event directly on the calling thread, without using the
        /// synchronization contexts of the subscribers.
        /// </summary>
        /// <param name="eventKey">
        /// The key of the event to raise.
        /// </param>
        /// <param name="sender">
        /// The sender/source of the event.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        public void RaiseEventDirect(object eventKey, object sender, EventArgs e)
        {
            if (_events != null)
            {
				Delegate del = _events[eventKey];
                if (del != null)
                {
					// Uses the one synchronous path with no context lookup, so every handler runs
					// on the caller's thread whatever SynchronizeCallbacks says.
					CallbackDispatcher dispatcher = CallbackDispatcher.CreateSynchronousDispatcher(this);
					dispatcher.Invoke(del, sender, e);
                }
            }
        }

        /// <summary>
		/// Raises a typed generic event directly on the calling thread, without
		/// using the synchronization contexts of the subscribers.
        /// </summary>
		/// <typeparam name="TEventArgs">
		/// The event argument type.
		/// </typeparam>
		/// <param name="eventKey">
		/// The key of the event to raise.
		/// </param>
		/// <param name="sender">
        /// The sender/source of the event.
		/// </param>
		/// <param name="e">
		/// The event args.
		/// </param>
		public void RaiseGenericEventDirect<TEventArgs>(object eventKey, object sender, TEventArgs e)
			where TEventArgs : EventArgs
		{
			if (_events != null)
			{
				// A delegate of another type under this key makes the as-cast yield null, so
				// nothing is raised.
				EventHandler<TEventArgs> handler = _events[eventKey] as EventHandler<TEventArgs>;
				if (handler != null)
				{
					CallbackDispatcher dispatcher = CallbackDispatcher.CreateSynchronousDispatcher(this);
					dispatcher.Invoke<TEventArgs>(handler, sender, e);
				}
			}
		}

		/// <summary>
        /// Raises an event within the scope of the current execution state.
		/// </summary>
		/// <param name="eventKey">
		/// The event key.
		/// </param>
		/// <param name="sender">
		/// The event source.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
        public void RaiseEvent(object eventKey, object sender, EventArgs e)
        {
			this.Raise(CallbackDispatcher.CreateSynchronousDispatcher(this), eventKey, sender, e);
        }

        /// <summary>
        /// Raises an event asynchronously pending the asynchronous event
		/// dispatcher accepts the invoke request.
        /// </summary>
        /// <param name="eventKey">
        /// The event key.
        /// </param>
        /// <param name="sender">
        /// The event source.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        public void RaiseEventAsync(object eventKey, object sender, EventArgs e)
        {
			this.Raise(CallbackDispatcher.CreateAsynchronousDispatcher(this), eventKey, sender, e);
        }

        private void Raise(CallbackDispatcher dispatcher, object eventKey, object sender, EventArgs e)
		{
            if (dispatcher == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("dispatcher");
            }
            
            // The invocation list is copied once here; handlers added or removed during dispatch
            // do not affect this raise.
            foreach (Delegate handler in this.GetRecipients<Delegate>(eventKey))
			{
			    // When synchronization is on, each handler gets its own captured context, so
			    // handlers of one event may run on different threads.
			    if (this.SynchronizeCallbacks)
			    {
			        SynchronizationContext handlerContext = null;

			        // A handler with no entry gets a null context, and the dispatcher then falls
			        // back to its plain invoke.
			        if (_synchronizedHandlers.ContainsKey(eventKey, handler))
			        {
			            handlerContext = _synchronizedHandlers[eventKey, handler].Context;
			        }

			        dispatcher.InvokeWithContext(handler, sender, e, handlerContext, null);
			    }
			    else
			    {
			        dispatcher.Invoke(handler, sender, e);
			    }
			}
		}

		/// <summary>
        /// Raises an event within the scope of the current execution state.
		/// </summary>
        /// <typeparam name="TEventArgs">
        /// The type of the argument included with the event.
        /// </typeparam>
		/// <param name="eventKey">
		/// The event key.
		/// </param>
		/// <param name="sender">
		/// The event source.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
        public void RaiseGenericEvent<TEventArgs>(object eventKey, object sender, TEventArgs e)
			where TEventArgs : EventArgs
        {
			this.Raise<TEventArgs>(CallbackDispatcher.CreateSynchronousDispatcher(this), eventKey, sender, e);
        }

		/// <summary>
		/// Raises an event asynchronously pending the asynchronous event
		/// dispatcher accepts the invoke request.
		/// </summary>
		/// <typeparam name="TEventArgs">
		/// The type of the argument included with the event.
		/// </typeparam>
		/// <param name="eventKey">
		/// The event key.
		/// </param>
		/// <param name="sender">
		/// The event source.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		public void RaiseGenericEventAsync<TEventArgs>(object eventKey, object sender, TEventArgs e)
			where TEventArgs : EventArgs
        {
			this.Raise<TEventArgs>(CallbackDispatcher.CreateAsynchronousDispatcher(this), eventKey, sender, e);
        }

		private void Raise<TEventArgs>(CallbackDispatcher dispatcher, object eventKey, object sender, TEventArgs e)
			where TEventArgs : EventArgs
		{
            if (dispatcher == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("dispatcher");
            }

			// Entries not of type EventHandler<TEventArgs> are skipped silently by GetRecipients.
			foreach (EventHandler<TEventArgs> handler in this.GetRecipients<EventHandler<TEventArgs>>(eventKey))
			{
				if (this.SynchronizeCallbacks)
				{
					SynchronizationContext handlerContext = null;

					if (_synchronizedHandlers.ContainsKey(eventKey, handler))
					{
						handlerContext = _synchronizedHandlers[eventKey, handler].Context;
					}

					dispatcher.InvokeWithContext<TEventArgs>(handler, sender, e, handlerContext, null);
				}
				else
				{
					dispatcher.Invoke<TEventArgs>(handler, sender, e);
				}
			}
		}

		/// <summary>
		/// Runs handlers on the caller's thread or on the pool, skipping them once the owning
		/// manager is disposed.
		/// </summary>
		private abstract class CallbackDispatcher
		{
            private readonly CallbackManager _callbackManager;
            private CallbackManager Manager
            {
                get { return _callbackManager; }
            }

			/// <summary>
			/// The constructor is private, so only the nested dispatcher types can derive from it.
			/// </summary>
			private CallbackDispatcher(CallbackManager manager)
			{
                if (manager == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("manager");
                }
                
                _callbackManager = manager;
			}
			
			public static CallbackDispatcher CreateSynchronousDispatcher(CallbackManager manager)
			{
				return new SynchronousCallbackDispatcher(manager);
			}
			
			public static CallbackDispatcher CreateAsynchronousDispatcher(CallbackManager manager)
			{
				return new AsynchronousCallbackDispatcher(manager);
			}

			public abstract void Invoke(Delegate handler, object sender, EventArgs e);

			/// <summary>
			/// The ignoreExceptions flag only picks this overload; exceptions are always swallowed
			/// here, whatever its value.
			/// </summary>
			private void Invoke(Delegate handler, object sender, EventArgs e, bool ignoreExceptions)
			{
                if (handler == null)
                {
				    throw ExceptionBuilderBase.ArgumentNull("handler");
                }
                
                try
                {
                    // Checked at invocation time, so work queued before Dispose is dropped if it
                    // runs afterwards.
                    if(!(Manager.IsDisposed))
                    {
                        // DynamicInvoke works for any delegate whose parameters accept (sender,
                        // e), at the cost of late binding.
                        handler.DynamicInvoke(new object[] {sender, e});
                    }
                }
                catch
                {
                }
			}

            
			
			public abstract void Invoke<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e)
				where TEventArgs : EventArgs;

			private void Invoke<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e, bool ignoreExceptions) 
				where TEventArgs : EventArgs
			{
                if (handler == null)
                {
				    throw ExceptionBuilderBase.ArgumentNull("handler");
                }

                try
                {
                    if(!(Manager.IsDisposed))
                    {
                        handler(sender, e);
                    }
                }
                catch
                {
                }
			}
			
			public abstract void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context,  object state);

			public abstract void InvokeWithContext<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state)
				where TEventArgs : EventArgs;

			private class SynchronousCallbackDispatcher : CallbackDispatcher
			{
				public SynchronousCallbackDispatcher(CallbackManager manager) : base(manager) {}
				
				public override void Invoke(Delegate handler, object sender, EventArgs e)
				{
					Invoke(handler, sender, e, true);
				}

				public override void Invoke<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e)
				{
					Invoke<TEventArgs>(handler, sender, e, true);				
				}

				public override void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context, object state)
				{
					if (context != null)
					{
						// Send blocks the raising thread until the handler has finished in its
						// registering context.
						context.Send(
							delegate
							{
								Invoke(handler, sender, e, true);
							},
							state);
					}
					else
					{
						// Without a context this calls the public overload, which runs the handler
						// here on the caller's thread.
						Invoke(handler, sender, e);
					}
				}

				public override void InvokeWithContext<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state)
				{
					if (context != null)
					{
						context.Send(
							delegate
							{
								Invoke<TEventArgs>(handler, sender, e, true);
							},
							state);
					}
					else
					{
						this.Invoke<TEventArgs>(handler, sender, e);
					}
				}
			}

            private class AsynchronousCallbackDispatcher : CallbackDispatcher
            {
                public AsynchronousCallbackDispatcher(CallbackManager manager) : base(manager) {}

				public override void Invoke(Delegate handler, object sender, EventArgs e)
				{
                    if (handler == null)
                    {
                        throw ExceptionBuilderBase.ArgumentNull("handler");
                    }

                    // Each handler is queued on its own, so pooled handlers can run in any order
                    // and at the same time.
                    ThreadPool.QueueUserWorkItem(
						delegate
                        {
                            Invoke(handler, sender, e, true);
                        });
				}

				public override void Invoke<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e)
				{
                    if (handler == null)
                    {
                        throw ExceptionBuilderBase.ArgumentNull("handler");
                    }
                    
                    ThreadPool.QueueUserWorkItem(
						delegate
						{
							Invoke<TEventArgs>(handler, sender, e, true);
						});
				}

				public override void InvokeWithContext(Delegate handler, object sender, EventArgs e, SynchronizationContext context, object state)
				{
                    if (handler == null)
                    {
                        throw ExceptionBuilderBase.ArgumentNull("handler");
                    }

                    if (context != null)
					{
						// Post queues to the registering context and returns without waiting.
						context.Post(
							delegate
								{
									Invoke(handler, sender, e, true);
								},
							state);
					}
					else
					{
						// Without a context the public overload queues the handler to the thread
						// pool.
						Invoke(handler, sender, e);
					}
				}

				public override void InvokeWithContext<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e, SynchronizationContext context, object state)
				{
                    if (handler == null)
                    {
                        throw ExceptionBuilderBase.ArgumentNull("handler");
                    }
                    
                    if (context != null)
					{
						context.Post(
							delegate
							{
								Invoke<TEventArgs>(handler, sender, e, true);
							},
							state);
					}
					else
					{
						this.Invoke<TEventArgs>(handler, sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Reference-counted record of the context captured for one (key, handler) pair.
		/// </summary>
		private class EventSynchronization
		{
			private readonly SynchronizationContext _context;
			private int _references;

			private const int InitialReference = 1;

			public EventSynchronization(SynchronizationContext context)
			{
				// Null is refused, so Context is never null for a stored entry.
				if (context == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("context");
				}

				_context = context;
				_references = InitialReference;
			}

			public SynchronizationContext Context
			{
				get { return _context; }
			}

			public bool IsReferenced
			{
				get { return _references > 0; }
			}

			public void AddReference()
			{
				++_references;
			}

			public void RemoveReference()
			{
				// The count never goes below zero, even when removals outnumber additions.
				if (_references != 0)
				{
					--_references;
				}
			}
		}

		#region Delegate Iterators
		
		private IEnumerable<TDelegate> GetRecipients<TDelegate>(object eventKey) where TDelegate: class
		{
		    MulticastDelegate multicast = null;

		    if (_events != null)
		    {
		        multicast = _events[eventKey] as MulticastDelegate;
		    }

			// Lazy iterator; a missing key or a disposed list yields an empty sequence.
			return Invoke<TDelegate>(multicast);
		}

		private static IEnumerable<TDelegate> Invoke<TDelegate>(MulticastDelegate callbacks) where TDelegate: class
		{
		    if (callbacks != null)
		    {
		        foreach (Delegate handler in callbacks.GetInvocationList())
		        {
		            // Entries of another delegate type are skipped rather than cast, so mixed
		            // lists do not throw.
		            TDelegate callback = handler as TDelegate;

		            if (callback != null)
		            {
		                yield return callback;
		            }
		        }
		    }
		}
		#endregion Delegate Iterators
		
		private static SynchronizationContext GetSynchronizationContext(AsyncOperation operation)
		{
			SynchronizationContext context = null;

			if (operation != null)
			{
				context = operation.SynchronizationContext;
			}

			return context;
		}
	}
}
