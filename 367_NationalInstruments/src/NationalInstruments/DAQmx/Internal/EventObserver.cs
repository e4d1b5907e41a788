using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Registers one driver event of a task (the subclasses) and passes each occurrence to the
    /// callback manager's delegate. The registered driver callback is held by a GCHandle until
    /// FreeDelegateHandle, so that the driver never calls a collected delegate.
    /// </summary>
    internal abstract class EventObserver
    {
        protected GCHandle mDAQmxEventCallbackDelegateHandle;
        protected EventObserverCallbackDelegate mEventObserverCallback;

        protected EventObserver(EventObserverCallbackDelegate eventObserverCallback)
        {
            mEventObserverCallback = eventObserverCallback;
        }

        /// <summary>
        /// Unregisters the driver event from the task and frees the callback's handle.
        /// </summary>
        public abstract void Release(Task t);

        public void FreeDelegateHandle()
        {
            if (mDAQmxEventCallbackDelegateHandle.IsAllocated)
            {
                mDAQmxEventCallbackDelegateHandle.Free();
            }
        }
    }

    /// <summary>
    /// Observes one signal event of a task (sample complete, sample clock, change detection,
    /// counter output).
    /// </summary>
    internal class SignalEventObserver : EventObserver
    {
        private readonly Api.Internal.Signal2 m_signal;

        public SignalEventObserver(Task t, Api.Internal.Signal2 signal, EventObserverCallbackDelegate eventObserverCallback)
            : base(eventObserverCallback)
        {
            m_signal = signal;
            Api.Internal.DAQmxSignalEventCallbackPtr callback = new Api.Internal.DAQmxSignalEventCallbackPtr(Perform);
            mDAQmxEventCallbackDelegateHandle = GCHandle.Alloc(callback);
            t.m_pTask.RegisterSignalEvent(signal, 0, callback, IntPtr.Zero);
        }

        public override void Release(Task t)
        {
            t.m_pTask.RegisterSignalEvent(m_signal, 0, null, IntPtr.Zero);
            FreeDelegateHandle();
        }

        private int Perform(IntPtr taskHandle, int signalID, IntPtr callbackData)
        {
            mEventObserverCallback(null);
            return 0;
        }
    }
}
