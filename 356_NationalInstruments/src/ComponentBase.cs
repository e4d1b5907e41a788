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
	public abstract class ComponentBase : Component
	{
		private bool _isDisposed;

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
			base.Dispose(disposing);
		}
	}
}
