/*
 * Runs a write loop under a private lock shared by StartWrite, StopWrite and the write callback.
 * StartWrite begins the first asynchronous write and marks the task started. Each callback ends
 * the finished write and begins the next one while the flag is set and the component is not
 * disposing. StopWrite clears the flag, stops the task and so ends the loop. Subclasses supply the
 * begin and end write calls.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [DefaultEventAttribute("GenerateData")]
    public abstract class ContinuousOutputDaqComponent<TWriter, TData> : OutputDaqComponent<TWriter, TData>
        where TWriter : class, NationalInstruments.ISupportSynchronizationContext
    {
        private object _lockObject = new object();

        protected ContinuousOutputDaqComponent()
        {
        }

        public void StartWrite()
        {
            // Guard against being called simultaneously by different threads.
            lock (_lockObject)
            {
                if (!IsTaskStarted)
                {
                    OnTaskStarting(EventArgs.Empty);
                    // The write is begun while the lock is held. A callback on another thread
                    // therefore waits until the flag below is set, and then sees the task as
                    // started.
                    BeginWriteContinuous();
                    IsTaskStarted = true;
                    OnTaskStarted(EventArgs.Empty);
                }
            }
        }

        public void StopWrite()
        {
            // Guard against being called simultaneously by different threads.
            lock (_lockObject)
            {
                if (IsTaskStarted)
                {
                    OnTaskStopping(EventArgs.Empty);
                    // The flag is cleared before Task.Stop, so even if Stop throws, the callback
                    // will not begin another write.
                    IsTaskStarted = false;
                    Task.Stop();
                    OnTaskStopped(EventArgs.Empty);
                }
            }
        }

        private void BeginWriteContinuous()
        {
            BeginWriteContinuous(WriteContinuousCallback, null);
        }

        private void WriteContinuousCallback(IAsyncResult result)
        {
            try
            {
                lock (_lockObject)
                {
                    if (IsTaskStarted && !IsDisposing)
                    {
                        EndWriteContinuous(result);
                        BeginWriteContinuous();
                    }
                }
            }

            catch (DaqException exception)
            {
                // DAQ and argument errors go to Error, and no new write is begun after one. Any
                // other exception leaves the callback.
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }

            catch (ArgumentException exception)
            {
                ErrorEventArgs args = new ErrorEventArgs(exception);
                OnError(args);
            }
        }

        protected abstract void BeginWriteContinuous(AsyncCallback callback, object state);

        protected abstract void EndWriteContinuous(IAsyncResult result);
    }
}
