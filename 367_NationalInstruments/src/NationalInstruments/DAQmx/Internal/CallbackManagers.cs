using System;

namespace NationalInstruments.DAQmx.Internal
{
    // The halves of the done and every-N-samples callback managers that DaqmxCallbackManager.cs
    // leaves out: the constructors that bind each manager to the task's handler and event key, and
    // the done manager's translation of the driver's status.

    internal partial class TaskDoneCallbackManager
    {
        public TaskDoneCallbackManager(Task t)
            : base(t, new InternalTaskDoneEventHandler(t.OnDone), t.DoneEventKey)
        {
        }

        /// <summary>
        /// A zero status gives event arguments without an error; any other status gives the
        /// DaqException of that code and the task's name.
        /// </summary>
        protected override void OnEventObserverCallback(object callbackData)
        {
            int status = ((TaskDoneEventObserverCallbackArguments)callbackData).DoneStatus;
            Exception error = status == 0 ? null : ExceptionBuilder.DaqExceptionWithCodeAndTaskName(status, Task.Name);
            RaiseEvent(new TaskDoneEventArgs(error));
        }
    }

    internal partial class EveryNSamplesReadCallbackManager
    {
        public EveryNSamplesReadCallbackManager(Task t)
            : base(t, new InternalEveryNSamplesReadEventHandler(t.OnEveryNSamplesRead), t.EveryNSamplesReadEventKey)
        {
        }
    }

    internal partial class EveryNSamplesWrittenCallbackManager
    {
        public EveryNSamplesWrittenCallbackManager(Task t)
            : base(t, new InternalEveryNSamplesWrittenEventHandler(t.OnEveryNSamplesWritten), t.EveryNSamplesWrittenEventKey)
        {
        }
    }

    /// <summary>
    /// What the done observer hands its callback: the task's final status.
    /// </summary>
    internal class TaskDoneEventObserverCallbackArguments
    {
        public int DoneStatus;
    }
}
