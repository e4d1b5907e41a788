/*
 * Performs one finite write per request, choosing an on-demand path or a buffered path from the
 * task's sample timing type. On-demand writes start the task first, so the data goes to a running
 * task. Buffered writes load the data first, then start the task and block in WaitUntilDone until
 * the task finishes. In both paths the task is stopped afterwards only if the call started it. The
 * asynchronous variants split these steps between the call and a completion callback. They raise
 * WriteCompleted with the AsyncOperation captured at the call and report DAQ and argument errors
 * through Error.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [DefaultEventAttribute("WriteCompleted")]
    public abstract class FiniteOutputDaqComponent<TWriter, TData> : OutputDaqComponent<TWriter, TData>
        where TWriter : class, NationalInstruments.ISupportSynchronizationContext
    {
        private static readonly object EventWriteCompleted = new object();
        /// <summary>
        /// The error code for which GetSampleTimingType verifies the task and reads the timing
        /// again.
        /// </summary>
        private const int UnverifiedTaskErrorCode = -200593;

        protected FiniteOutputDaqComponent()
        {
        }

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

        public void Write(TData data)
        {
            // Reading the timing type may verify the task first; see GetSampleTimingType.
            SampleTimingType sampleTimingType = GetSampleTimingType();
            if (sampleTimingType == SampleTimingType.OnDemand)
            {
                WriteOnDemand(data);
            }
            else
            {
                WriteBuffered(data);
            }
        }

        private void WriteOnDemand(TData data)
        {
            bool autoStop = false;
            if (!IsTaskStarted)
            {
                StartTask();
                autoStop = true;
            }
            try
            {
                WriteFinite(data);
            }
            finally
            {
                if (autoStop)
                {
                    StopTask();
                }
            }
        }

        private void WriteBuffered(TData data)
        {
            bool autoStop = false;
            // The data is written before the start check, so it is in place when the task starts.
            // An exception here leaves the task's state unchanged.
            WriteFinite(data);
            if (!IsTaskStarted)
            {
                StartTask();
                autoStop = true;
            }
            try
            {
                // Blocks the calling thread until the task is done. A task the caller had already
                // started is left running afterwards.
                Task.WaitUntilDone();
            }
            finally
            {
                if (autoStop)
                {
                    StopTask();
                }
            }
        }

        public void WriteAsync(TData data)
        {
            SampleTimingType sampleTimingType = GetSampleTimingType();
            if (sampleTimingType == SampleTimingType.OnDemand)
            {
                WriteOnDemandAsync(data);
            }
            else
            {
                WriteBufferedAsync(data);
            }
        }

        private void WriteOnDemandAsync(TData data)
        {
            bool autoStop = false;
            if (!IsTaskStarted)
            {
                StartTask();
                autoStop = true;
            }

            // The operation is captured on the calling thread. The state also records whether this
            // call started the task.
            AsyncOperation operation = CreateAsyncOperation();
            WriteOnDemandAsyncState state = new WriteOnDemandAsyncState(operation, autoStop);
            BeginWriteFinite(data, WriteOnDemandAsyncCallback, state);
        }

        private void WriteOnDemandAsyncCallback(IAsyncResult result)
        {
            try
            {
                if (!IsDisposing)
                {
                    try
                    {
                        EndWriteFinite(result);
                        WriteCompletedEventArgs args = new WriteCompletedEventArgs();
                        // OnWriteCompleted is handed over as the callback, together with the
                        // operation stored in the result's state. It is skipped if ending the
                        // write throws, but the finally block still stops an auto-started task.
                        RaiseGenericEventAsync(result, OnWriteCompleted, args);
                    }
                    finally
                    {
                        if (result != null)
                        {
                            WriteOnDemandAsyncState state = result.AsyncState as WriteOnDemandAsyncState;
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
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }

            catch (ArgumentException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }
        }

        private void WriteBufferedAsync(TData data)
        {
            // Nothing is started here. The callback starts the task once the data is written, so a
            // plain AsyncState without an auto-start flag is enough.
            AsyncOperation operation = CreateAsyncOperation();
            Internal.AsyncState state = new Internal.AsyncState(operation);
            BeginWriteFinite(data, WriteBufferedAsyncCallback, state);
        }

        private void WriteBufferedAsyncCallback(IAsyncResult result)
        {
            try
            {
                if (!IsDisposing)
                {
                    bool autoStop = false;

                    EndWriteFinite(result);
                    // The start check runs after the write has ended, so a task the caller already
                    // started is neither restarted nor stopped.
                    if (!IsTaskStarted)
                    {
                        StartTask();
                        autoStop = true;
                    }
                    try
                    {
                        // Waits on the callback's thread until the task is done, and only then
                        // reports completion.
                        Task.WaitUntilDone();
                        WriteCompletedEventArgs args = new WriteCompletedEventArgs();
                        RaiseGenericEventAsync(result, OnWriteCompleted, args);
                    }
                    finally
                    {
                        if (autoStop)
                        {
                            StopTask();
                        }
                    }
                }
            }

            catch (DaqException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }

            catch (ArgumentException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }
        }

        public event EventHandler<WriteCompletedEventArgs> WriteCompleted
        {
            add { AddEventHandler(EventWriteCompleted, value); }
            remove { RemoveEventHandler(EventWriteCompleted, value); }
        }

        protected virtual void OnWriteCompleted(WriteCompletedEventArgs e)
        {
            // Raises WriteCompleted directly. The asynchronous callbacks pass this method to
            // RaiseGenericEventAsync as the callback for the captured operation.
            RaiseGenericEventDirect(EventWriteCompleted, e);
        }

        /// <summary>
        /// Example: if the task's timing is not yet usable and the read throws a DaqException with
        /// UnverifiedTaskErrorCode, the task is verified with TaskAction.Verify and read once more.
        /// A failure of that second read propagates. Every other DAQ error is rethrown with its
        /// original stack trace.
        /// </summary>
        private SampleTimingType GetSampleTimingType()
        {
            try
            {
                return Task.Timing.SampleTimingType;
            }
            catch (DaqException exception)
            {
                if (exception.Error == UnverifiedTaskErrorCode)
                {
                    Task.Control(TaskAction.Verify);
                    return Task.Timing.SampleTimingType;
                }
                else
                {
                    throw;
                }
            }
        }

        protected abstract void WriteFinite(TData data);

        protected abstract void BeginWriteFinite(TData data, AsyncCallback callback, object state);

        protected abstract void EndWriteFinite(IAsyncResult result);

        /// <summary>
        /// Records whether WriteOnDemandAsync started the task, so its callback stops only a task
        /// it started.
        /// </summary>
        private class WriteOnDemandAsyncState : Internal.AsyncState
        {
            private bool _taskAutoStarted;

            public WriteOnDemandAsyncState(AsyncOperation operation, bool taskAutoStarted)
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
