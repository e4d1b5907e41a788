using System;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The base of the event data that a VISA session passes with an event. The values of the event are
    /// read from its native event context when the event data is built, so they stay valid once VISA
    /// has released the context.
    /// </summary>
    [Serializable]
    public class VisaEventArgs : EventArgs
    {
        private readonly EventType _eventType;
        private VisaStatusCode _status;
        private TriggerLine _triggerLine;
        private int _statusID;
        private int _interruptStatusID;
        private short _interruptLevel = -1;
        private short _usbInterruptSize;
        private byte[] _usbDataBuffer = new byte[0];
        private short _pxiReceiveInterruptSequence;
        private uint _pxiReceiveInterruptData;

        /// <summary>
        /// Reads the values that the event type carries. A value the context does not give keeps its
        /// default (an interrupt level of -1, unknown): a failing read does not throw. The context is
        /// closed when closeEventContext is set (an event taken from the queue); otherwise it is VISA's
        /// (an event passed to a handler) and is never closed here.
        /// </summary>
        internal VisaEventArgs(VisaHandle eventHandle, EventType eventType, bool closeEventContext)
        {
            _eventType = eventType;
            IntPtr context = eventHandle.ToHandle();
            ulong value;
            switch (eventType)
            {
                case EventType.Trigger:
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.ReceivedTriggerId, out value) >= 0)
                        _triggerLine = (TriggerLine)(short)value;
                    break;
                case EventType.VxiSignalProcessor:
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.SignalProcessorStatusId, out value) >= 0)
                        _statusID = (ushort)value;
                    break;
                case EventType.VxiVmeInterrupt:
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.InterruptStatusId, out value) >= 0)
                        _interruptStatusID = (int)value;
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.ReceivedInterruptLevel, out value) >= 0)
                        _interruptLevel = (short)value;
                    break;
                case EventType.UsbInterrupt:
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.Status, out value) >= 0)
                        _status = (VisaStatusCode)(int)value;
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.UsbReceivedInterruptSize, out value) >= 0)
                    {
                        _usbInterruptSize = (short)value;
                        byte[] data;
                        if (VisaDll.GetAttributeByteArray(context, AttributeType.UsbReceivedInterruptData, out data, _usbInterruptSize) >= 0)
                            _usbDataBuffer = data;
                    }
                    break;
                case EventType.PxiInterrupt:
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.PxiReceivedInterruptSequence, out value) >= 0)
                        _pxiReceiveInterruptSequence = (short)value;
                    if (VisaDll.GetAttributeUInt64(context, AttributeType.PxiReceivedInterruptData, out value) >= 0)
                        _pxiReceiveInterruptData = (uint)value;
                    break;
            }
            if (closeEventContext)
                eventHandle.Dispose();
            else
                GC.SuppressFinalize(eventHandle);
        }

        /// <summary>
        /// The event type as a member of the session's own event enumeration; a type that enumeration
        /// does not name is its Custom member (-1).
        /// </summary>
        internal object GetEventType(Type eventEnumType)
        {
            int value = (int)_eventType;
            return Enum.ToObject(eventEnumType, Enum.IsDefined(eventEnumType, value) ? value : -1);
        }

        internal VisaStatusCode Status { get { return _status; } }
        internal TriggerLine TriggerLine { get { return _triggerLine; } }
        internal int StatusID { get { return _statusID; } }
        internal int InterruptStatusID { get { return _interruptStatusID; } }
        internal short InterruptLevel { get { return _interruptLevel; } }
        internal short UsbInterruptSize { get { return _usbInterruptSize; } }
        internal byte[] UsbDataBuffer { get { return _usbDataBuffer; } }
        internal short PxiReceiveInterruptSequence { get { return _pxiReceiveInterruptSequence; } }
        internal uint PxiReceiveInterruptData { get { return _pxiReceiveInterruptData; } }
    }
}
