/*
 * Performs one finite read per request on a lazily created task, either blocking through Read or
 * asynchronously through ReadAsync. Both start the task if it is not running. Afterwards they stop
 * it only if they started it, so a task the caller started with StartTask keeps running across
 * several reads. The asynchronous path passes the auto-start flag and the captured AsyncOperation
 * to its callback in a ReadAsyncState. Subclasses supply the read calls.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [DefaultEventAttribute("ReadCompleted")]
    public abstract class FiniteInputDaqComponent<TReader, TData> : InputDaqComponent<TReader, TData>
        where TReader : class, NationalInstruments.ISupportSynchronizationContext
    {
        protected FiniteInputDaqComponent()
        {
        }

        /// <summary>
        /// Unlike the continuous components, start and stop take no lock. A repeated call while the
        /// task is already in that state does nothing.
        /// </summary>
        public void StartTask()
        {
            if (!IsTaskStarted)
            {
                OnTaskStarting(EventArgs.Empty);
                Task.Start();
                IsTaskStarted = true;
                OnTaskStarted(EventArgs.Empty);
            }
        }

        public void StopTask()
        {
            if (IsTaskStarted)
            {
                OnTaskStopping(EventArgs.Empty);
                IsTaskStarted = false;
                Task.Stop();
                OnTaskStopped(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Synchronous read. If the task was not already started, it is started and then stopped
        /// here, also when ReadFinite throws.
        /// </summary>
        public TData Read()
        {
            bool autoStop = false;
            if (!IsTaskStarted)
            {
                StartTask();
                autoStop = true;
            }
            TData data;
            try
            {
                data = ReadFinite();
            }
            finally
            {
                if (autoStop)
                {
                    StopTask();
                }
            }

            return data;
        }

        public void ReadAsync()
        {
            bool autoStop = false;
            if (!IsTaskStarted)
            {
                StartTask();
                autoStop = true;
            }

            // The operation is created on the calling thread before the read begins, so the
            // callback can reach that thread's context through the state.
            AsyncOperation operation = CreateAsyncOperation();
            ReadAsyncState state = new ReadAsyncState(operation, autoStop);
            BeginReadFinite(ReadAsyncCallback, state);
        }

        private void ReadAsyncCallback(IAsyncResult result)
        {
            try
            {
                // While the component is disposing, the result is not ended and an auto-started
                // task is not stopped here.
                if (!IsDisposing)
                {
                    try
                    {
                        EndReadFinite(result);
                    }
                    finally
                    {
                        // The auto-start flag travels in the async state because the callback has
                        // no other link to the call that began the read.
                        if (result != null)
                        {
                            ReadAsyncState state = result.AsyncState as ReadAsyncState;
                            if (state != null && state.TaskAutoStarted)
                            {
                                StopTask();
                            }
                        }
                    }
                }
            }

            catch (DaqException exception)
            {
                // Failures from ending the read and from stopping the task are both caught here
                // and reported through Error, instead of being thrown on the callback thread.
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }

            catch (ArgumentException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }
        }

        protected abstract TData ReadFinite();

        protected abstract void BeginReadFinite(AsyncCallback callback, object state);

        protected abstract void EndReadFinite(IAsyncResult result);

        /// <summary>
        /// Adds the auto-start flag to the base state, so the callback stops only a task that
        /// ReadAsync started.
        /// </summary>
        private class ReadAsyncState : Internal.AsyncState
        {
            private bool _taskAutoStarted;

            public ReadAsyncState(AsyncOperation operation, bool taskAutoStarted)
                : base(operation)
            {
                _taskAutoStarted = taskAutoStarted;
            }

            public bool TaskAutoStarted
            {
                get
                {
                    return _taskAutoStarted;
                }
            }
        }
    }
}
