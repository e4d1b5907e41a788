/*
 * Exposes a raw USB VISA session. Construction opens the session through MessageBasedSession and
 * then builds a UsbImpl bound to this instance; every property and all control transfers forward
 * to that helper. The Interrupt event registers handlers under one static key. GetEventArgs turns
 * a native USB-interrupt context into event arguments tagged with that same key and hands any
 * other event type back to the base class.
 */
using System;

using Ivi.Visa;

using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    public sealed class UsbRaw : MessageBasedSession
    {
      #region Public
      #region Constructors
      /// <summary>
      /// Chains to the full constructor with AccessModes.None, an open timeout of 0 and
      /// checkResourceType true.
      /// </summary>
      public UsbRaw(string resourceName) : this(resourceName, Ivi.Visa.AccessModes.None, 0, true) { }
      public UsbRaw(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout) : this(resourceName, accessModes, openTimeout, true) { }
      /// <summary>
      /// _usbImpl is assigned in the body, which runs only after the base constructor returns, so
      /// the field is still null while base construction runs.
      /// </summary>
      public UsbRaw(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout, bool checkResourceType)
         : base(resourceName, accessModes, openTimeout, checkResourceType)
      { _usbImpl = new NationalInstruments.Visa.Internal.UsbImpl(this); }
      #endregion
      
      #region Public Properties
      public short AlternateSetting
      {
         get { return _usbImpl.AlternateSetting; }
         set { _usbImpl.AlternateSetting = value; }
      }
         
      public short BulkInPipe
      {
         get { return _usbImpl.BulkInPipe; }
         set { _usbImpl.BulkInPipe = value; }
      }
      
      public UsbPipeState BulkInStatus
      {
         get { return _usbImpl.BulkInStatus; }
         set { _usbImpl.BulkInStatus = value; }
      }
      
      public short BulkOutPipe
      {
         get { return _usbImpl.BulkOutPipe; }
         set { _usbImpl.BulkOutPipe = value; }
      }
      
      public UsbPipeState BulkOutStatus
      {
         get { return _usbImpl.BulkOutStatus; }
         set { _usbImpl.BulkOutStatus = value; }
      }
      
      public short ControlPipe
      {
         get { return _usbImpl.ControlPipe; }
         set { _usbImpl.ControlPipe = value; }
      }
      
      public short InterruptInPipe
      {
         get { return _usbImpl.InterruptInPipe; }
         set { _usbImpl.InterruptInPipe = value; }
      }
      
      public UsbPipeState InterruptInStatus
      {
         get { return _usbImpl.InterruptInStatus; }
         set { _usbImpl.InterruptInStatus = value; }
      }
      
      /// <summary>
      /// Device-identity properties such as this one are read-only, while the pipe, interrupt-size
      /// and termination settings also have setters.
      /// </summary>
      public short ManufacturerId
      {
         get { return _usbImpl.ManufacturerId; }
      }
      
      public string ManufacturerName
      {
         get { return _usbImpl.ManufacturerName; }
      }
      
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
      
      public short NumberOfPipes
      {
         get { return _usbImpl.NumberOfPipes; }
      }
      
      public short NumberOfUsbInterfaces
      {
         get { return _usbImpl.NumberOfUsbInterfaces; }
      }
      
      public UsbTerminationMethod ReadTermination
      {
         get { return _usbImpl.ReadTermination; }
         set { _usbImpl.ReadTermination = value; }
      }
      
      public short UsbClass
      {
         get { return _usbImpl.UsbClass; }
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
      
      public short UsbSubclass
      {
         get { return _usbImpl.UsbSubclass; }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Checks disposal first, then lets UsbImpl perform the transfer and supply the returned
      /// bytes; length is the requested size.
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
      
      /// <summary>
      /// Overload for control requests that carry no data stage; it also checks disposal before
      /// delegating.
      /// </summary>
      public void ControlOut(short requestType, short request, short value, short index)
      {
         CheckDisposedAndThrow();
         _usbImpl.ControlOut(requestType, request, value, index);
      }
      #endregion

      #region Public Events
      /// <summary>
      /// Custom accessors: subscribing enables the native USB interrupt event under UsbInterruptKey
      /// and unsubscribing disables it, rather than keeping the delegate in a field of this class.
      /// </summary>
      public event EventHandler<UsbInterruptEventArgs> Interrupt
      {
         add { EnableEvent(UsbInterruptKey, value); }
         remove { DisableEvent(UsbInterruptKey, value); }
      }
      #endregion
      #endregion

      #region Internal
      #region Internal Methods
      /// <summary>
      /// For UsbInterrupt it wraps the event context so UsbImpl can read attributes into
      /// UsbInterruptEventArgs, and attaches UsbInterruptKey so the result carries the same key the
      /// Interrupt accessors use. Every other type falls through to the base implementation.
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
      /// <summary>
      /// Created once per session in the constructor and used by every forwarding property and
      /// method.
      /// </summary>
      private NationalInstruments.Visa.Internal.UsbImpl _usbImpl;
      /// <summary>
      /// Static, so all UsbRaw instances share one key object for the USB interrupt event.
      /// </summary>
      private readonly static VisaEventKey UsbInterruptKey = new VisaEventKey(EventType.UsbInterrupt);
      #endregion
      #endregion
   }
}
