/*
 * Hands one result or exception from an async method to a single continuation and runs it on the
 * completing thread. OnCompleted stores the continuation and signals an event. SetResult or
 * SetException waits for that signal when no continuation is stored yet, records the outcome,
 * releases the event and calls the continuation inline. A shared static instance only marks
 * synchronous completion and rejects both calls.
 */
using System;
using System.Threading;

namespace NationalInstruments.Core
{
    internal sealed class SynchronousResumePromise<T>
    {
        internal static SynchronousResumePromise<T> SynchronousSuccessSentinel { get; } = new SynchronousResumePromise<T>();

        private static readonly object _nullResultSentinel = new();

        private volatile Action _continuation;
        private Exception _exception;
        private bool _completed;

        private T _result;
        private volatile ManualResetEventSlim _continuationAvailable = new ManualResetEventSlim();

        internal Exception Exception
        {
            get { return _exception; }
        }

        internal bool IsCompleted
        {
            get { return _completed; }
        }

        internal bool IsSynchronousSuccessSentinel
        {
            get { return this == SynchronousSuccessSentinel; }
        }

        internal T Result
        {
            get
            {
                var resultRef = _result;
                if (resultRef == null)
                {
                    return default(T);
                }

                if (ReferenceEquals(resultRef, _nullResultSentinel))
                {
                    return default(T);
                }

                return resultRef;
            }
        }

        internal void OnCompleted(Action continuation)
        {
            if (IsSynchronousSuccessSentinel)
            {
                throw new InvalidOperationException();
            }

            _continuation = continuation;
            // The event is null once the promise has finished, so a late registration skips the
            // signal.
            _continuationAvailable?.Set();
        }

        internal void SetResult(T result)
        {
            FinishInline(result, null);
        }

        internal void SetException(Exception e)
        {
            FinishInline(default(T), e);
        }

        private void FinishInline(T result, Exception exception)
        {
            // A promise completes at most once, and the sentinel never does.
            if (IsCompleted || IsSynchronousSuccessSentinel)
            {
                throw new InvalidOperationException();
            }

            var continuation = _continuation;
            if (continuation == null)
            {
                // Blocks the completing thread until OnCompleted supplies a continuation.
                _continuationAvailable.Wait();
                continuation = _continuation;
            }

            _exception = exception;
            _result = result;
            // The outcome is stored before the continuation runs, so it can read Result or
            // Exception.
            _completed = true;

            _continuationAvailable.Dispose();
            _continuationAvailable = null;
            _continuation = null;

            continuation();
        }
    }
}
