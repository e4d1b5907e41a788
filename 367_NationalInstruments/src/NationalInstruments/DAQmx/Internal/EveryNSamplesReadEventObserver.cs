using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Keeps a native every-N-samples callback registered for acquisition into the buffer, using
    /// the task's read interval at creation time.
    /// </summary>
    internal class EveryNSamplesReadEventObserver : EventObserver
    {
        public EveryNSamplesReadEventObserver(Task t, EventObserverCallbackDelegate eventObserverCallback) : base(eventObserverCallback)
        {
            DAQmxEveryNSamplesEventCallbackPtr eventCallback = new DAQmxEveryNSamplesEventCallbackPtr(Perform);
            // Pins the delegate through a GC handle so the native side can call it after this
            // constructor returns. The handle is freed in Release.
            mDAQmxEventCallbackDelegateHandle = System.Runtime.InteropServices.GCHandle.Alloc(eventCallback);
            IntPtr rawCallbackData = IntPtr.Zero;
            // The interval is cast to uint, so a negative value wraps to a large count.
            t.m_pTask.RegisterEveryNSamplesEvent(EveryNSamplesEventType.AcquiredIntoBuffer, (uint)(t.EveryNSamplesReadEventInterval), 0 /* Dont care */, eventCallback, rawCallbackData);
        }

        public override void Release(Task t)
        {
            // An interval of zero with a null callback unregisters the event.
            t.m_pTask.RegisterEveryNSamplesEvent(EveryNSamplesEventType.AcquiredIntoBuffer, 0, 0 /* Dont care */, null, IntPtr.Zero);
            FreeDelegateHandle();
        }

        private int Perform(IntPtr taskHandle, int everyNsamplesEventType, uint nSamples, IntPtr callbackData)
        {
            // The generic callback manager knows how to create appropriate interface-mandated 
            // event arguments, so there is no need to pass the raw buffer here.
            mEventObserverCallback(null);
            // The return value goes back to the native caller as the callback status, and zero is
            // always returned.
            return 0;
        }
    }
}
