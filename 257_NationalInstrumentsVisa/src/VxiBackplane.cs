/*
 * Wraps a VXI backplane session. The constructors open it through Session, and the read-only
 * properties fetch native attributes by numeric ID, casting the raw 16- or 32-bit integers to
 * Ivi.Visa enums. The methods either call the native library on VisaHandle and pass the status to
 * CheckStatusAndThrow, or forward to wider overloads of MapTrigger and UnmapTrigger. Each of the
 * three events registers under its own static key, and GetEventArgs builds the matching argument
 * type for each native event and tags it with that key.
 */
using System;

using Ivi.Visa;

namespace NationalInstruments.Visa
{
    public sealed partial class VxiBackplane : Session, Ivi.Visa.IVxiBackplaneSession, Ivi.Visa.IVisaSession, System.IDisposable
    {
      #region Public
      #region Constructors
      /// <summary>
      /// Defaults are AccessModes.None, an open timeout of 0 and checkResourceType true.
      /// </summary>
      public VxiBackplane(string resourceName) : this(resourceName, Ivi.Visa.AccessModes.None, 0, true) { }
      public VxiBackplane(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout) : this(resourceName, accessModes, openTimeout, true) { }
      public VxiBackplane(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout, bool checkResourceType) :
         base(resourceName, accessModes, openTimeout, checkResourceType) { }
      #endregion
      
      #region Public Properties
      public short ChassisLogicalAddress
      {
         get { return this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute) 1073676400); }
      }
      
      public short InterruptStatus
      {
         get { return this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute) 1073676427); }
      }
      
      /// <summary>
      /// A plain enum cast does no range check, so an unexpected native value still yields a
      /// LineState, just one with no named member.
      /// </summary>
      public Ivi.Visa.LineState SystemFailureStatus
      {
         get { return (Ivi.Visa.LineState) this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute) 1073676436); }
      }
      
      public Ivi.Visa.TriggerLine TriggerLine
      {
         get { return (Ivi.Visa.TriggerLine) this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute) 1073676663); }
      }
      
      /// <summary>
      /// Read as a 32-bit attribute, unlike the 16-bit TriggerLine above.
      /// </summary>
      public Ivi.Visa.TriggerLines TriggerStatus
      {
         get { return (Ivi.Visa.TriggerLines) this.NativeSession.GetAttributeInt32((Ivi.Visa.NativeVisaAttribute) 1073676429); }
      }
      
      public Ivi.Visa.TriggerLines TriggerSupport
      {
         get { return (Ivi.Visa.TriggerLines) this.NativeSession.GetAttributeInt32((Ivi.Visa.NativeVisaAttribute) 1073676692); }
      }
      #endregion
      
      #region Public Methods
      /// <summary>
      /// irqLevel and statusId are passed to the native call unchanged; only the returned status is
      /// checked.
      /// </summary>
      public void AssertInterrupt(short irqLevel, int statusId)
      {
         CheckDisposedAndThrow();
         var status = NationalInstruments.Visa.Internal.NativeMethods.viAssertIntrSignal(
            VisaHandle, irqLevel, statusId);
         CheckStatusAndThrow(status);
      }
      
      /// <summary>
      /// Unlike AssertInterrupt, the managed signal enum is translated through VxiUtilitySignalMap
      /// before the native call.
      /// </summary>
      public void AssertUtilitySignal(Ivi.Visa.VxiUtilitySignal signal)
      {
         CheckDisposedAndThrow();
         var status = NationalInstruments.Visa.Internal.NativeMethods.viAssertUtilSignal(
            VisaHandle, NationalInstruments.Visa.Internal.VxiUtilitySignalMap.ToNative(signal));
         CheckStatusAndThrow(status);
      }
      
      /// <summary>
      /// Calls the overload that has an out flag and discards that flag.
      /// </summary>
      public void MapTrigger(Ivi.Visa.TriggerLine sourceLine, Ivi.Visa.TriggerLine destinationLine)
      {
         bool mustSupportPolLogic;
         this.MapTrigger(sourceLine, destinationLine, out mustSupportPolLogic);
      }
      
      /// <summary>
      /// Passes TriggerLine.All as the destination, so the caller only has to name the source line.
      /// </summary>
      public void UnmapTrigger(Ivi.Visa.TriggerLine sourceLine)
      {
         this.UnmapTrigger(sourceLine, Ivi.Visa.TriggerLine.All);
      }
      #endregion

      #region Public Events
      public event EventHandler<VisaEventArgs> SystemFailure
      {
         add { this.EnableEvent(SystemFailureKey, value); }
         remove { this.DisableEvent(SystemFailureKey, value); }
      }
      
      public event EventHandler<VisaEventArgs> SystemReset
      {
         add { this.EnableEvent(SystemResetKey, value); }
         remove { this.DisableEvent(SystemResetKey, value); }
      }
      
      public event EventHandler<VxiTriggerEventArgs> Trigger
      {
         add { this.EnableEvent(TriggerKey, value); }
         remove { this.DisableEvent(TriggerKey, value); }
      }
      #endregion
      #endregion
      
      #region Internal
      #region Internal Methods
      /// <summary>
      /// Each case declares a differently named local because all switch sections share one scope.
      /// SystemFailure and SystemReset need only the event type. Trigger reads an Int16 attribute
      /// from the event context and casts it to TriggerLine, storing it in the local named
      /// vxiTriggerEventArgs.
      /// </summary>
      internal override NativeVisaEventArgs GetEventArgs(Ivi.Visa.EventType eventType,
         NationalInstruments.Visa.Internal.SafeVisaHandle eventContext)
      {
         switch (eventType)
         {
            case EventType.SystemFailure:
               var nfea = new VisaEventArgs(eventType);
               return new NativeVisaEventArgs(nfea, eventContext, SystemFailureKey);

            case EventType.SystemReset:
               var nrea = new VisaEventArgs(eventType);
               return new NativeVisaEventArgs(nrea, eventContext, SystemResetKey);

            case EventType.Trigger:
               var wrapper = new Internal.VisaObjectWrapper(eventContext);
               var vxiTriggerEventArgs =
                  (TriggerLine) wrapper.GetAttributeInt16((NativeVisaAttribute) 1073692690); 
               var vtea = new VxiTriggerEventArgs(vxiTriggerEventArgs);
               return new NativeVisaEventArgs(vtea, eventContext, TriggerKey);

            default:
               return base.GetEventArgs(eventType, eventContext);
         }
      }
      #endregion
      #endregion

      #region Private
      #region Fields
      /// <summary>
      /// Static keys shared by all instances; each event's accessors and its GetEventArgs case use
      /// the same object.
      /// </summary>
      private readonly static NationalInstruments.Visa.Internal.VisaEventKey SystemFailureKey = 
         new NationalInstruments.Visa.Internal.VisaEventKey(EventType.SystemFailure);
      private readonly static NationalInstruments.Visa.Internal.VisaEventKey SystemResetKey = 
         new NationalInstruments.Visa.Internal.VisaEventKey(EventType.SystemReset);
      private readonly static NationalInstruments.Visa.Internal.VisaEventKey TriggerKey = 
         new NationalInstruments.Visa.Internal.VisaEventKey(EventType.Trigger);
      #endregion
      #endregion
    }
}
