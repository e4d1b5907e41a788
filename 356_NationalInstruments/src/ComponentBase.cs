using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
	/// <summary>
	/// Base class of the components: tracks disposal and raises the events kept in the component's event list.
	/// </summary>
	public abstract class ComponentBase : Component, ISupportSynchronizationContext
	{
		private bool _isDisposed;
		private CallbackManager _callbacks;

		/// <summary>
		/// Gets the manager that keeps the component's event handlers (in Events) with the context each was added in.
		/// </summary>
		protected CallbackManager Callbacks
		{
			get { return _callbacks ?? (_callbacks = new CallbackManager(Events)); }
		}

		/// <summary>
		/// Gets or sets whether handlers run in the synchronization context they were added in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SynchronizeCallbacks
		{
			get { return Callbacks.SynchronizeCallbacks; }
			set { Callbacks.SynchronizeCallbacks = value; }
		}

		protected void AddEventHandler(object key, Delegate value)
		{
			Callbacks.AddEventHandler(key, value);
		}

		protected void RemoveEventHandler(object key, Delegate value)
		{
			Callbacks.RemoveEventHandler(key, value);
		}

		/// <summary>
		/// Raises the event stored under the key with this component as sender, each handler in its own context when
		/// SynchronizeCallbacks is set.
		/// </summary>
		protected void RaiseGenericEvent<TEventArgs>(object key, TEventArgs e) where TEventArgs : EventArgs
		{
			Callbacks.RaiseGenericEvent(key, this, e);
		}

		/// <summary>
		/// Raises the event stored under the key on the calling thread.
		/// </summary>
		protected void RaiseGenericEventDirect<TEventArgs>(object key, TEventArgs e) where TEventArgs : EventArgs
		{
			Callbacks.RaiseGenericEventDirect(key, this, e);
		}

		/// <summary>
		/// Runs the callback in the operation's context (waiting for it), or on the calling thread without one.
		/// </summary>
		protected void RaiseGenericEvent<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
			where TEventArgs : EventArgs
		{
			CallbackManager.RaiseGenericEvent(operation, callback, e);
		}

		/// <summary>
		/// Posts the callback to the operation's context, or to the thread pool without one.
		/// </summary>
		protected void RaiseGenericEventAsync<TEventArgs>(AsyncOperation operation, EventSynchronizationCallback<TEventArgs> callback, TEventArgs e)
			where TEventArgs : EventArgs
		{
			CallbackManager.RaiseGenericEventAsync(operation, callback, e);
		}

		/// <summary>
		/// Gets whether the component has been disposed.
		/// </summary>
		protected bool IsDisposed
		{
			get { return _isDisposed; }
		}

		/// <summary>
		/// Throws an ObjectDisposedException once the component has been disposed.
		/// </summary>
		protected void ThrowExceptionIfDisposed()
		{
			if (_isDisposed)
			{
				throw ExceptionBuilderBase.ObjectDisposed(this);
			}
		}

		/// <summary>
		/// Calls the handlers stored in Events under the given key with this component as sender.
		/// </summary>
		/// <param name="key">The key of the event in Events.</param>
		/// <param name="e">The event data; an ArgumentException is thrown when the handlers do not take its type.</param>
		protected void RaiseEvent(object key, EventArgs e)
		{
			Delegate handler = Events[key];
			if (handler != null)
			{
				try
				{
					handler.DynamicInvoke(this, e);
				}
				catch (TargetInvocationException ex)
				{
					// A handler's own exception reaches the caller as it was thrown.
					ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				}
			}
		}

		/// <summary>
		/// Marks the component disposed and releases it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_isDisposed = true;
			if (disposing && _callbacks != null)
			{
				_callbacks.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
