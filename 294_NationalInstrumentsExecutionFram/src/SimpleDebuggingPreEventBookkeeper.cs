using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A simple, but not that fast thread-safe implementation of IDebuggingPreEventBookkeeper.
	/// </summary>
	public class SimpleDebuggingPreEventBookkeeper : IDebuggingPreEventBookkeeper
	{
		/// <summary>
		/// Counts consumers that are still expected to call DoneHandlingPreEvent.
		/// </summary>
		private uint _numberOfRemainingDoneMessages = 0;
		private Action _allExpectedDoneMessagesReceivedAction;
		private readonly object _numberOfRemainingDoneMessagesLock = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleDebuggingPreEventBookkeeper"/> class.
		/// </summary>
		/// <param name="allExpectedDoneMessagesReceivedAction">The action to perform when all expected messages have been received</param>
		/// <remarks>
		/// WARNINGS:
		///
		/// 1. `allExpectedDoneMessagesReceivedAction` will be invoked at most once.
		///
		/// 2. `allExpectedDoneMessagesReceivedAction` can be invoked on an arbitrary thread, possibly concurrently so that implementors of it
		/// must be thread-safe (or better!)
		/// </remarks>
		public SimpleDebuggingPreEventBookkeeper(Action allExpectedDoneMessagesReceivedAction)
		{
			Verifier.VerifyArgumentIsNotNull(allExpectedDoneMessagesReceivedAction, "allExpectedDoneMessagesReceivedAction");
			_allExpectedDoneMessagesReceivedAction = allExpectedDoneMessagesReceivedAction;
		}

		/// <summary>
		/// Increment the expected number of "done" messages that must be received.  In other words, this can be called multiple times, because
		/// there can be multiple consumers; for each consumer, it should call this method once.
		/// </summary>
		public void IncrementExpectedDoneMessagesCount()
		{
			lock (_numberOfRemainingDoneMessagesLock)
			{
				// A null action means the count has already reached zero once and the action has
				// been handed out, so no more consumers may be added.
				if (_allExpectedDoneMessagesReceivedAction == null)
				{
					throw new InvalidOperationException("Can't call IncrementExpectedDoneMessageCount() if there's ever been balance between expected and actual done messages.");
				}

				_numberOfRemainingDoneMessages++;
			}
		}

		/// <summary>
		/// Indicate that this consumer is done, so the consumer needs to call this method once.
		/// Once all expected calls are received, the "expected done messages received" delegate will be called on the calling thread.
		/// </summary>
		public void DoneHandlingPreEvent()
		{
			// The action runs after the lock is released, so a callback that calls back into this
			// object cannot deadlock on the lock.
			Action toCallOutsideLock = null;
			lock (_numberOfRemainingDoneMessagesLock)
			{
				if (_numberOfRemainingDoneMessages == 0)
				{
					throw new InvalidOperationException("Can't call DoneHandlingPreEvent() more times than IncrementExpectedDoneMessagesCount.");
				}

				_numberOfRemainingDoneMessages--;

				if (_numberOfRemainingDoneMessages == 0)
				{
					// Only the thread that takes the count to zero gets the action, so the action
					// runs at most once.
					toCallOutsideLock = _allExpectedDoneMessagesReceivedAction;

					// To ensure that this can only ever be called once (which is mentioned in the comments for
					// allExpectedDoneMessagesReceivedAction)
					_allExpectedDoneMessagesReceivedAction = null;
				}
			}

			if (toCallOutsideLock != null)
			{
				toCallOutsideLock();
			}
		}

		/// <summary>
		/// Get the count of remaining "done" messages, i.e. the number of remaining consumers that have not called DoneHandlingPreEvent.
		/// This can be called from any thread at any time.
		/// </summary>
		public uint NumberDoneMessagesStillOutstanding
		{
			get
			{
				lock (_numberOfRemainingDoneMessagesLock)
				{
					return _numberOfRemainingDoneMessages;
				}
			}
		}
	}
}
