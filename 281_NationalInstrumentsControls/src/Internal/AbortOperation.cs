using System;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Provides a standard interface for abort-able operations based on supported types.
	/// </summary>
	internal struct AbortOperation
	{
		/// <summary>
		/// Convert an <see cref="Action"/> into an <see cref="AbortOperation"/>.
		/// </summary>
		/// <param name="abortAction">An <see cref="Action"/> to invoke on abort.</param>
		/// <returns>The wrapped operation.</returns>
		public static AbortOperation ToAbortOperation(Action abortAction)
		{
			// A null action produces the same result as None: CanAbort is false.
			return new AbortOperation(abortAction);
		}

		/// <summary>
		/// Gets an operation that cannot be aborted.
		/// </summary>
		public static AbortOperation None
		{
			// The default struct has a null backing object, so CanAbort is false and Abort returns
			// false.
			get { return new AbortOperation(); }
		}

		/// <summary>
		/// The private backing store for this <see cref="AbortOperation"/>.
		/// </summary>
		private readonly object _abortObject;

		/// <summary>
		/// Private constructor. Use ToAbortOperation instead.
		/// </summary>
		/// <param name="abortAction">An <see cref="Action"/> to invoke on abort.</param>
		private AbortOperation(Action abortAction)
		{
			_abortObject = abortAction;
		}

		/// <summary>
		/// Implicitly convert an <see cref="Action"/> into
		/// an <see cref="AbortOperation"/>.
		/// </summary>
		/// <param name="abortAction">An <see cref="Action"/> to invoke on abort.</param>
		/// <returns>The wrapped operation.</returns>
		public static implicit operator AbortOperation(Action abortAction)
		{
			return ToAbortOperation(abortAction);
		}

		/// <summary>
		/// Invokes the abort action, if possible.
		/// </summary>
		/// <returns><c>true</c> if the abort action was able to be invoked,
		/// <c>false</c> if this operation cannot be aborted.</returns>
		private bool TryAbortAction()
		{
			// The backing object holds either an Action or a DispatcherOperation, and this type
			// test picks which path applies.
			var abortAction = _abortObject as Action;
			if (abortAction != null)
			{
				if (abortAction != null)
				{
					abortAction();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Private constructor. Use ToAbortOperation instead.
		/// </summary>
		/// <param name="dispatcherOperation">A <see cref="DispatcherOperation"/>
		/// to stop on abort.</param>
		private AbortOperation(DispatcherOperation dispatcherOperation)
		{
			_abortObject = dispatcherOperation;
		}

		/// <summary>
		/// Convert a <see cref="DispatcherOperation"/> into an 
		/// <see cref="AbortOperation"/>.
		/// </summary>
		/// <param name="dispatcherOperation">A <see cref="DispatcherOperation"/>
		/// to stop on abort.</param>
		/// <returns>The wrapped operation.</returns>
		public static AbortOperation ToAbortOperation(DispatcherOperation dispatcherOperation)
		{
			return new AbortOperation(dispatcherOperation);
		}

		/// <summary>
		/// Implicitly convert a <see cref="DispatcherOperation"/> into
		/// an <see cref="AbortOperation"/>.
		/// </summary>
		/// <param name="dispatcherOperation">A <see cref="DispatcherOperation"/>
		/// to stop on abort.</param>
		/// <returns>The wrapped operation.</returns>
		public static implicit operator AbortOperation(DispatcherOperation dispatcherOperation)
		{
			return ToAbortOperation(dispatcherOperation);
		}

		/// <summary>
		/// Stops the dispatch operation, if possible.
		/// </summary>
		/// <returns><c>true</c> if the stop operation was invoked,
		/// <c>false</c> if this operation cannot be aborted.</returns>
		private bool TryAbortDispatcherOperation()
		{
			var dispatcherOperation = _abortObject as DispatcherOperation;
			if (dispatcherOperation != null)
			{
				if (dispatcherOperation != null)
				{
					dispatcherOperation.Abort();
				}
				// This reports true once the stop is requested, whatever the result of
				// DispatcherOperation.Abort.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets a flag indicating if this helper has a valid abort method set.
		/// </summary>
		public bool CanAbort
        {
            // This is true for any wrapped object, including a dispatcher operation that has
            // already run; it does not promise that Abort will have any effect.
            get { return _abortObject != null; }
        }

		/// <summary>
		/// Abort the operation.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the operation was aborted,
		/// <c>false</c> if the operation cannot be aborted.
		/// </returns>
		public bool Abort()
		{
			// The backing object holds only one type, so at most one of these paths runs; a None
			// operation returns false from both.
			return
				TryAbortDispatcherOperation() ||
				TryAbortAction();
		}
	}
}
