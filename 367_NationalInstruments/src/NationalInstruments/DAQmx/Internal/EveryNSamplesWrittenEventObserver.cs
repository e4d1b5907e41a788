using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Same as the read observer, but for samples transferred from the buffer, using the write
    /// interval.
    /// </summary>
    internal class EveryNSamplesWrittenEventObserver : EventObserver
    {
        public EveryNSamplesWrittenEventObserver(Task t, EventObserverCallbackDelegate eventObserverCallback)
            : base(eventObserverCallback)
        {
            DAQmxEveryNSamplesEventCallbackPtr eventCallback = new DAQmxEveryNSamplesEventCallbackPtr(Perform);
            // The handle keeps the delegate alive while native code holds it. Release frees it.
            mDAQmxEventCallbackDelegateHandle = System.Runtime.InteropServices.GCHandle.Alloc(eventCallback);
            IntPtr rawCallbackData = IntPtr.Zero;
            // The interval is cast to uint, so a negative value wraps to a large count.
            t.m_pTask.RegisterEveryNSamplesEvent(EveryNSamplesEventType.TransferredFromBuffer, (uint)t.EveryNSamplesWrittenEventInterval, 0 /* Dont care */, eventCallback, rawCallbackData);
        }

        public override void Release(Task t)
        {
            // An interval of zero with a null callback unregisters the event.
            t.m_pTask.RegisterEveryNSamplesEvent(EveryNSamplesEventType.TransferredFromBuffer, 0, 0 /* Dont care */, null, IntPtr.Zero);
            FreeDelegateHandle();
        }

        private int Perform(IntPtr taskHandle, int everyNsamplesEventType, uint nSamples, IntPtr callbackData)
        {
            // The generic callback manager knows how to create appropriate interface-mandated 
            // event arguments, so there is no need to pass the raw buffer here.
            mEventObserverCallback(null);
            // Zero is always returned to the native caller.
            return 0;
        }
    }
}
