// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the event arguments that
// NationalInstruments.Visa raises for VISA events.
using System;

namespace Ivi.Visa
{
    public class VisaEventArgs : EventArgs
    {
        public VisaEventArgs(EventType eventType)
        {
            EventType = eventType;
            CustomEventType = (int)eventType;
        }

        /// <summary>An event whose type code is not one of <see cref="Ivi.Visa.EventType"/>.</summary>
        public VisaEventArgs(int customEventType)
        {
            EventType = (EventType)customEventType;
            CustomEventType = customEventType;
        }

        public EventType EventType { get; private set; }

        public int CustomEventType { get; private set; }
    }

    /// <summary>Event arguments bound to a native event context, which disposing closes.</summary>
    public interface INativeVisaEventArgs : IDisposable
    {
        VisaEventArgs EventArgs { get; }
    }

    public class PxiInterruptEventArgs : VisaEventArgs
    {
        public PxiInterruptEventArgs(short sourceDevice, int interruptStatus)
            : base(EventType.PxiInterrupt)
        {
            SourceDevice = sourceDevice;
            InterruptStatus = interruptStatus;
        }

        public short SourceDevice { get; private set; }

        public int InterruptStatus { get; private set; }
    }

    public class UsbInterruptEventArgs : VisaEventArgs
    {
        public UsbInterruptEventArgs(bool isExpectedEvent, byte[] data)
            : base(EventType.UsbInterrupt)
        {
            IsExpectedEvent = isExpectedEvent;
            Data = data;
        }

        public bool IsExpectedEvent { get; private set; }

        /// <summary>The interrupt data, or null when the device sent none.</summary>
        public byte[] Data { get; private set; }
    }

    public class VxiTriggerEventArgs : VisaEventArgs
    {
        public VxiTriggerEventArgs(TriggerLine triggerLine)
            : base(EventType.Trigger)
        {
            TriggerLine = triggerLine;
        }

        public TriggerLine TriggerLine { get; private set; }
    }

    public class VxiSignalProcessorEventArgs : VisaEventArgs
    {
        public VxiSignalProcessorEventArgs(short statusId)
            : base(EventType.VxiSignalProcessor)
        {
            StatusId = statusId;
        }

        public short StatusId { get; private set; }
    }

    public class VxiInterruptEventArgs : VisaEventArgs
    {
        public VxiInterruptEventArgs(short interruptLevel, int statusId)
            : base(EventType.VxiVmeInterrupt)
        {
            InterruptLevel = interruptLevel;
            StatusId = statusId;
        }

        public short InterruptLevel { get; private set; }

        public int StatusId { get; private set; }
    }
}
