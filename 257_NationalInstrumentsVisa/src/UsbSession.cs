/*
 * Exposes a USB instrument session. The constructors open the session through MessageBasedSession
 * and attach a UsbImpl that supplies the device properties and control transfers.
 * SendRemoteLocalCommand is the only operation here that calls the native library directly. As in
 * UsbRaw, the Interrupt event and GetEventArgs share one static key, so native USB-interrupt
 * contexts become UsbInterruptEventArgs.
 */
using System;

using Ivi.Visa;

using NationalInstruments.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    public sealed class UsbSession : MessageBasedSession, Ivi.Visa.IUsbSession, Ivi.Visa.IMessageBasedSession, Ivi.Visa.IVisaSession, System.IDisposable
    {
      #region Public
      #region Constructors
      public UsbSession(string resourceName) : this(resourceName, Ivi.Visa.AccessModes.None, 0, true) { }
      public UsbSession(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout) : this(resourceName, accessModes, openTimeout, true) { }
      /// <summary>
      /// The shorter overloads reach this one with resource-type checking on; _usbImpl is set only
      /// after the base constructor finishes.
      /// </summary>
      public UsbSession(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout, bool checkResourceType)
         : base(resourceName, accessModes, openTimeout, checkResourceType) { _usbImpl = new UsbImpl(this); }
      #endregion
      
      #region Public Properties
      public bool Is4882Compliant
      {
         get { return _usbImpl.Is4882Compliant; }
      }
      
      public short ManufacturerId
      {
         get { return _usbImpl.ManufacturerId; }
      }
      
      public string ManufacturerName
      {
         get { return _usbImpl.ManufacturerName; }
      }
      
      /// <summary>
      /// This is the only property with a setter, and the value goes straight to UsbImpl.
      /// </summary>
      public short MaximumInterruptSize
      {
         get { return _usbImpl.MaximumInterruptSize; }
         set { _usbImpl.MaximumInterruptSize = value; }
      }
      
      public short ModelCode
      {
         get { return _usbImpl.ModelCode; }
      }

      public string ModelName
      {
         get { return _usbImpl.ModelName; }
      }
      
      public short UsbInterfaceNumber
      {
         get { return _usbImpl.UsbInterfaceNumber; }
      }
      
      public short UsbProtocol
      {
         get { return _usbImpl.UsbProtocol; }
      }
      
      public string UsbSerialNumber
      {
         get { return _usbImpl.UsbSerialNumber; }
      }
      #endregion
      
      #region Public Methods
      /// <summary>
      /// Disposal is checked before each control transfer; the transfer itself and its returned
      /// bytes come from UsbImpl.
      /// </summary>
      public byte[] ControlIn(short requestType, short request, short value, short index, short length)
      {
         CheckDisposedAndThrow();
         return _usbImpl.ControlIn(requestType, request, value, index, length);
      }

      public void ControlOut(short requestType, short request, short value, short index, byte[] data)
      {
         CheckDisposedAndThrow();
         _usbImpl.ControlOut(requestType, request, value, index, data);
      }
      
      public void ControlOut(short requestType, short request, short value, short index)
      {
         CheckDisposedAndThrow();
         _usbImpl.ControlOut(requestType, request, value, index);
      }
      
      /// <summary>
      /// Maps the managed mode to its native value, issues viGpibControlREN on this session's
      /// handle and hands the status to CheckStatusAndThrow instead of returning it.
      /// </summary>
      public void SendRemoteLocalCommand(Ivi.Visa.RemoteLocalMode mode)
      {
         CheckDisposedAndThrow();
         var status = NationalInstruments.Visa.Internal.NativeMethods.viGpibControlREN(
            VisaHandle, RemoteLocalModeMap.ToNative(mode));
         CheckStatusAndThrow(status);
      }
      #endregion
      
      #region Public Events
      public event EventHandler<UsbInterruptEventArgs> Interrupt
      {
         add { EnableEvent(UsbInterruptKey, value); }
         remove { DisableEvent(UsbInterruptKey, value); }
      }
      #endregion
      #endregion
      
      #region Internal
      #region Internal methods
      /// <summary>
      /// Only UsbInterrupt is handled here. The event context is wrapped for UsbImpl to read, and
      /// UsbInterruptKey ties the result to the Interrupt subscribers. Any other type goes to the
      /// base class.
      /// </summary>
      internal override NativeVisaEventArgs GetEventArgs(EventType eventType, SafeVisaHandle eventContext)
      {
         switch (eventType)
         {
            case EventType.UsbInterrupt:
               return new NativeVisaEventArgs(
                  _usbImpl.GetInterruptEventArgs(new VisaObjectWrapper(eventContext)), eventContext, UsbInterruptKey);
            default:
               return base.GetEventArgs(eventType, eventContext);
         }
      }
      #endregion
      #endregion

      #region Private
      #region Fields
      private UsbImpl _usbImpl;
      /// <summary>
      /// One static key for every UsbSession; the accessors and GetEventArgs use this same object.
      /// </summary>
      private readonly static VisaEventKey UsbInterruptKey = new VisaEventKey(EventType.UsbInterrupt);
      #endregion
      #endregion
    }
}
