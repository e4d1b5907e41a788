/*
 * Exposes USB settings of a Session through native attribute reads and writes, sends USB control
 * transfers, and builds interrupt event arguments. Attribute properties call the native session
 * captured at construction with either NativeVisaAttribute members or the integer identifiers
 * declared here. Control transfers go straight to NativeMethods with the session's VisaHandle.
 * Interrupt data is read from an event object supplied by the caller.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;
    using System;

    internal class UsbImpl
    {
        /// <summary>
        /// Attribute identifiers passed where a NativeVisaAttribute would go. The first is cast to
        /// that enum when interrupt data is read, and the values are kept as they stand.
        /// </summary>
        internal const int UsbReceivedInterruptData = -1073790543;
        internal const int UsbBulkOutPipe = 1073676706;
        internal const int UsbBulkInPipe = 1073676707;
        internal const int UsbInterruptInPipe = 1073676708;
        internal const int UsbClassAttr = 1073676709;
        internal const int UsbSubclassAttr = 1073676710;
        internal const int UsbAlternateSetting = 1073676712;
        internal const int UsbEndIn = 1073676713;
        internal const int UsbNumberOfInterfaces = 1073676714;
        internal const int UsbNumberOfPipes = 1073676715;
        internal const int UsbBulkOutStatus = 1073676716;
        internal const int UsbBulkInStatus = 1073676717;
        internal const int UsbInterruptInStatus = 1073676718;
        internal const int UsbControlPipe = 1073676720;

        private Session _session;
        /// <summary>
        /// Cached from the session in the constructor; every property goes through it.
        /// </summary>
        private Ivi.Visa.INativeVisaSession _nativeSession;

        internal UsbImpl(Session session)
        {
            _session = session;
            _nativeSession = _session.NativeSession;
        }

        internal short AlternateSetting
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbAlternateSetting);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbAlternateSetting, value);
            }
        }

        internal short BulkInPipe
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbBulkInPipe);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbBulkInPipe, value);
            }
        }

        /// <summary>
        /// Pipe states travel as native shorts and are cast to and from UsbPipeState without a
        /// range check, so unknown values pass through unchanged.
        /// </summary>
        internal UsbPipeState BulkInStatus
        {
            get
            {
                return (UsbPipeState)_nativeSession.GetAttributeInt16(UsbBulkInStatus);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbBulkInStatus, (short)value);
            }
        }

        internal short BulkOutPipe
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbBulkOutPipe);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbBulkOutPipe, value);
            }
        }

        internal UsbPipeState BulkOutStatus
        {
            get
            {
                return (UsbPipeState)_nativeSession.GetAttributeInt16(UsbBulkOutStatus);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbBulkOutStatus, (short)value);
            }
        }

        internal short ControlPipe
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbControlPipe);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbControlPipe, value);
            }
        }

        internal short InterruptInPipe
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbInterruptInPipe);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbInterruptInPipe, value);
            }
        }

        internal UsbPipeState InterruptInStatus
        {
            get
            {
                return (UsbPipeState)_nativeSession.GetAttributeInt16(UsbInterruptInStatus);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbInterruptInStatus, (short)value);
            }
        }

        /// <summary>
        /// Read-only, like the other identification properties that have no setter.
        /// </summary>
        public bool Is4882Compliant
        {
            get
            {
                return _nativeSession.GetAttributeBoolean(NativeVisaAttribute.UsbIs4882Compliant);
            }
        }

        internal short ManufacturerId
        {
            get
            {
                return _nativeSession.GetAttributeInt16(NativeVisaAttribute.UsbManufacturerId);
            }
        }

        internal String ManufacturerName
        {
            get
            {
                return _nativeSession.GetAttributeString(NativeVisaAttribute.UsbManufacturerName);
            }
        }

        internal short MaximumInterruptSize
        {
            get
            {
                return _nativeSession.GetAttributeInt16(NativeVisaAttribute.UsbMaximumInterruptSize);
            }
            set
            {
                _nativeSession.SetAttributeInt16(NativeVisaAttribute.UsbMaximumInterruptSize, value);
            }
        }

        internal short ModelCode
        {
            get
            {
                return _nativeSession.GetAttributeInt16(NativeVisaAttribute.UsbModelCode);
            }
        }

        internal String ModelName
        {
            get
            {
                return _nativeSession.GetAttributeString(NativeVisaAttribute.UsbModelName);
            }
        }

        internal short NumberOfPipes
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbNumberOfPipes);
            }
        }

        internal short NumberOfUsbInterfaces
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbNumberOfInterfaces);
            }
        }

        /// <summary>
        /// The termination method is stored in the same attribute as UsbEndIn; the enum is cast
        /// directly to and from short.
        /// </summary>
        internal UsbTerminationMethod ReadTermination
        {
            get
            {
                return (UsbTerminationMethod)_nativeSession.GetAttributeInt16(UsbEndIn);
            }
            set
            {
                _nativeSession.SetAttributeInt16(UsbEndIn, (short)value);
            }
        }

        internal short UsbInterfaceNumber
        {
            get
            {
                return _nativeSession.GetAttributeInt16(NativeVisaAttribute.UsbInterfaceNumber);
            }
        }

        internal short UsbProtocol
        {
            get
            {
                return _nativeSession.GetAttributeInt16(NativeVisaAttribute.UsbProtocol);
            }
        }

        internal String UsbSerialNumber
        {
            get
            {
                return _nativeSession.GetAttributeString(NativeVisaAttribute.UsbSerialNumber);
            }
        }

        internal short UsbClass
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbClassAttr);
            }
        }

        internal short UsbSubclass
        {
            get
            {
                return _nativeSession.GetAttributeInt16(UsbSubclassAttr);
            }
        }

        /// <summary>
        /// Reads up to length bytes from a control transfer. The short length is reinterpreted as
        /// unsigned, so -1 gives a 65535-byte buffer, while the original short is still passed to
        /// the native call.
        /// </summary>
        internal unsafe byte[] ControlIn(short requestType, short request, short value, short index, short length)
        {
            ushort uLength = (ushort)length;
            byte[] buf = new byte[uLength];
            short retCount;

            // Uses the static ErrorChecker rather than the session's own check, and performs no
            // disposed check before reading VisaHandle.
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viUsbControlIn(
                _session.VisaHandle, requestType, request, value, index, length, buf, out retCount));

            // The returned count is reinterpreted the same way, so it compares correctly against
            // lengths above 32767.
            ushort uRetCount = (ushort)retCount;

            // A short transfer trims the array to what arrived. Example: a length of 64 with 10
            // bytes returned leaves a 10-element array, while a full transfer keeps the buffer as
            // allocated.
            if (uRetCount < uLength)
            {
                Array.Resize(ref buf, uRetCount);
            }

            return buf;
        }

        /// <summary>
        /// Sends data in a control transfer; a null array is rejected before its length is read.
        /// </summary>
        internal unsafe void ControlOut(short requestType, short request, short value, short index, byte[] data)
        {
            ErrorChecker.CheckNullAndThrow(data, "data");
            // The checked cast throws OverflowException for more than 65535 bytes. The later cast
            // to short keeps the bits, so 40000 becomes -25536 on the native side.
            ushort dataLen = checked((ushort)data.LongLength);

            ErrorChecker.CheckStatusAndThrow(NativeMethods.viUsbControlOut(
                _session.VisaHandle, requestType, request, value, index, (short)dataLen, data));
        }

        /// <summary>
        /// Control transfer with no data stage: length 0 and a null buffer.
        /// </summary>
        internal unsafe void ControlOut(short requestType, short request, short value, short index)
        {
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viUsbControlOut(
                _session.VisaHandle, requestType, request, value, index, 0, null));
        }

        /// <summary>
        /// Builds interrupt event arguments from the event object passed in, not from the session.
        /// </summary>
        internal UsbInterruptEventArgs GetInterruptEventArgs(VisaObjectWrapper eventObjectWrapper)
        {
            // The raw status is mapped through EventQueueStatusMap before it is compared.
            int eventStatusNative = eventObjectWrapper.GetAttributeInt32(NativeVisaAttribute.EventStatus);

            // Only a Success status marks the event as expected; every other mapped
            // status gives false.
            bool isExpectedEvent
                = EventQueueStatusMap.ToStandard(eventStatusNative) == EventQueueStatus.Success;

            short byteCount
                = eventObjectWrapper.GetAttributeInt16(NativeVisaAttribute.UsbInterruptSize);

            byte[] buffer = null;

            // A size of zero or less leaves the buffer null rather than empty, so consumers must
            // handle a null data array.
            if (byteCount > 0)
            {
                // The class constant is cast to NativeVisaAttribute, and exactly byteCount bytes
                // are requested.
                buffer
                    = eventObjectWrapper.GetAttributeByteArray((NativeVisaAttribute)UsbReceivedInterruptData, byteCount);
            }

            return new UsbInterruptEventArgs(isExpectedEvent, buffer);
        }
    }
}
