using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Internal
{
    #region TaskDoneEventObserver

    /// <summary>
    /// Relays the native driver's task-done event to a managed callback; one instance per
    /// registration, undone by Release.
    /// </summary>
    internal class TaskDoneEventObserver : EventObserver
    {
        public TaskDoneEventObserver(Task t, EventObserverCallbackDelegate eventObserverCallback)
            : base(eventObserverCallback)
        {
            Api.Internal.DAQmxDoneEventCallbackPtr callback = new Api.Internal.DAQmxDoneEventCallbackPtr(Perform);

            // The GCHandle keeps the delegate alive while native code holds a pointer to it;
            // without it the collector could free the delegate and the driver would call into
            // freed memory.
            mDAQmxEventCallbackDelegateHandle = GCHandle.Alloc(callback);
            IntPtr callbackData = IntPtr.Zero;

            //// We cannot use RegisterDoneEvent Convenience method since we need to pass, IntPtr.Zero as callback as opposed to passing the EventCallback object itself.
            t.m_pTask.RegisterDoneEvent(0, callback, callbackData);
        }

        /// <summary>
        /// Unregisters first and frees the handle only after, so the driver never calls a delegate
        /// that may already be collected.
        /// </summary>
        public override void Release(Task t)
        {
            //// We cannot use RegisterDoneEvent Convenience method since we need to pass, IntPtr.Zero as callback as opposed to passing the EventCallback object itself.
            t.m_pTask.RegisterDoneEvent(0, null, IntPtr.Zero);

            FreeDelegateHandle();
        }

        /// <summary>
        /// Runs on a driver thread; the return value is passed back to the driver and is always
        /// zero here.
        /// </summary>
        private int Perform(IntPtr taskHandle, int doneStatus, IntPtr callbackData)
        {
            TaskDoneEventObserverCallbackArguments args = new TaskDoneEventObserverCallbackArguments();
            args.DoneStatus = doneStatus;
            mEventObserverCallback(args);

            return 0;
        }
    }
    #endregion

} // namespace NationalInstruments.DAQmx.Internal
