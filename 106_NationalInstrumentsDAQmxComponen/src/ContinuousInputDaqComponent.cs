/*
 * Runs a read loop on a task that is created on first use. StartRead starts the task and raises
 * the starting and started events. It then begins one asynchronous read. The callback ends that
 * read and begins the next, so reads follow one another until StopRead clears the started flag.
 * StartRead, StopRead and the callback share one private lock, which keeps the flag and the loop
 * in step across threads. Subclasses supply the begin and end read calls.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [DefaultEventAttribute("DataReady")]
    public abstract class ContinuousInputDaqComponent<TReader, TData> : InputDaqComponent<TReader, TData>
        where TReader : class, NationalInstruments.ISupportSynchronizationContext
    {
        private object _lockObject = new object();

        protected ContinuousInputDaqComponent()
        {
        }

        public void StartRead()
        {
            // Guard against being called simultaneously by different threads.
            lock (_lockObject)
            {
                if (!IsTaskStarted)
                {
                    OnTaskStarting(EventArgs.Empty);
                    Task.Start();
                    IsTaskStarted = true;
                    OnTaskStarted(EventArgs.Empty);

                    BeginReadContinuous();
                }
            }
        }

        public void StopRead()
        {
            // Guard against being called simultaneously by different threads.
            lock (_lockObject)
            {
                if (IsTaskStarted)
                {
                    OnTaskStopping(EventArgs.Empty);
                    // The flag is cleared before Task.Stop, so even if Stop throws, a callback
                    // waiting on the lock will not begin another read.
                    IsTaskStarted = false;
                    Task.Stop();
                    OnTaskStopped(EventArgs.Empty);
                }
            }
        }

        private void BeginReadContinuous()
        {
            BeginReadContinuous(ReadContinuousCallback, null);
        }

        private void ReadContinuousCallback(IAsyncResult result)
        {
            try
            {
                lock (_lockObject)
                {
                    // When the task is stopped or the component is disposing, the finished read is
                    // not ended and no new read is begun, which ends the loop.
                    if (IsTaskStarted && !IsDisposing)
                    {
                        EndReadContinuous(result);
                        BeginReadContinuous();
                    }
                }
            }

            catch (DaqException exception)
            {
                // Only DAQ and argument errors go to the Error event. No further read is begun
                // after one of them, and any other exception leaves the callback.
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }

            catch (ArgumentException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }
        }

        protected abstract void BeginReadContinuous(AsyncCallback callback, object state);

        protected abstract void EndReadContinuous(IAsyncResult result);
    }
}
