/*
 * Runs an output task whose data can be replaced while it runs. StartWrite writes the initial data
 * and starts the task. UpdateData writes new data while the task is started. StopWrite stops the
 * task. Errors the task reports through its Done event are forwarded to Error.
 */
using System;

namespace NationalInstruments.DAQmx.ComponentModel
{
    public abstract class RegenerativeOutputDaqComponent<TWriter, TData> : OutputDaqComponent<TWriter, TData>
        where TWriter : class, NationalInstruments.ISupportSynchronizationContext
    {

        protected RegenerativeOutputDaqComponent()
        {
        }

        public void StartWrite(TData data)
        {
            if (!IsTaskStarted)
            {
                OnTaskStarting(EventArgs.Empty);
                // Subscribed before writing and starting, so a Done raised during the start
                // reaches OnTaskDone. On failure the handler is removed again and the flag stays
                // false, although TaskStarting has already been raised.
                Task.Done += OnTaskDone;
                try
                {
                    Write(data);
                    Task.Start();
                }
                catch
                {
                    Task.Done -= OnTaskDone;
                    throw;
                }
                IsTaskStarted = true;
                OnTaskStarted(EventArgs.Empty);
            }
        }

        public void StopWrite()
        {
            if (IsTaskStarted)
            {
                OnTaskStopping(EventArgs.Empty);
                IsTaskStarted = false;
                Task.Stop();
                Task.Done -= OnTaskDone;
                OnTaskStopped(EventArgs.Empty);
            }
        }

        public void UpdateData(TData data)
        {
            // The call is ignored, without an error, when the task is not started or the component
            // is disposing.
            if (IsTaskStarted && !IsDisposing)
            {
                Write(data);
            }
        }

        private void OnTaskDone(object sender, TaskDoneEventArgs e)
        {
            // A Done event without an error raises nothing, and neither case clears IsTaskStarted.
            if (e != null && e.Error != null)
            {
                ErrorEventArgs args = new ErrorEventArgs(e.Error);
                OnError(args);
            }
        }

        protected abstract void Write(TData data);
    }
}
