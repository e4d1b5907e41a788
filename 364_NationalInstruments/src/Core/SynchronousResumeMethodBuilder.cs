/*
 * Builds the awaitable returned by an async method, so that an outcome ready before anyone awaits
 * is handed over without a promise. If SetResult or SetException runs before Task is read, the
 * outcome is kept in the builder and marked with the shared sentinel promise; Task then wraps the
 * value or exception directly. If Task is read first, it creates a promise and later outcomes are
 * forwarded to it.
 */
using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// AsyncMethodBuilder that allows asynchronous routines to be treated synchronously
    /// </summary>
    public struct SynchronousResumeMethodBuilder<T>
    {
        private T _result;
        private Exception _exception;
        /// <summary>
        /// Null until either an outcome arrives or Task is read; the sentinel means the outcome is
        /// held in the fields above.
        /// </summary>
        private SynchronousResumePromise<T> _promise;

        /// <summary>
        /// Implementation of AsyncMethodBuilder.Create
        /// </summary>
        public static SynchronousResumeMethodBuilder<T> Create()
        {
            return new SynchronousResumeMethodBuilder<T>();
        }

        /// <summary>
        /// Implementation of AsyncMethodBuilder.Start
        /// </summary>
        public void Start<TStateMachine>(ref TStateMachine stateMachine)
            where TStateMachine : IAsyncStateMachine
        {
            // Runs the method body at once on the calling thread until it first suspends or
            // finishes.
            stateMachine.MoveNext();
        }
        /// <summary>
        /// Implementation of AsyncMethodBuilder.SetStateMachine
        /// </summary>
        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        /// <summary>
        /// Implementation of AsyncMethodBuilder.SetException
        /// </summary>
        public void SetException(Exception exception)
        {
            if (_promise == null)
            {
                _promise = SynchronousResumePromise<T>.SynchronousSuccessSentinel;
                _exception = exception;
            }
            else
            {
                // Task was read first, so the promise records the exception and runs the awaiter's
                // continuation.
                _promise.SetException(exception);
            }
        }

        /// <summary>
        /// Implementation of AsyncMethodBuilder.SetResult
        /// </summary>
        public void SetResult(T result)
        {
            if (_promise == null)
            {
                _promise = SynchronousResumePromise<T>.SynchronousSuccessSentinel;
                _result = result;
            }
            else
            {
                _promise.SetResult(result);
            }
        }

        /// <summary>
        /// Implementation of AsyncMethodBuilder.Task
        /// </summary>
        public SynchronousResumeAwaitable<T> Task
        {
            get
            {
                // An exception takes precedence; otherwise _result holds the value from SetResult.
                if (_promise == SynchronousResumePromise<T>.SynchronousSuccessSentinel)
                {
                    if (_exception != null)
                    {
                        return new SynchronousResumeAwaitable<T>(_exception);
                    }
                    return new SynchronousResumeAwaitable<T>(_result);
                }

                if (_promise == null)
                {
                    _promise = new SynchronousResumePromise<T>();
                }
                return new SynchronousResumeAwaitable<T>(_promise);

            }
        }

    }
}
