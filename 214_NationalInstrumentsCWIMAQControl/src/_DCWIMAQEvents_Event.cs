namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The acquisition control's event interface, which the tree names (CWIMAQClass, _DCWIMAQEvents_EventProvider)
    /// and no part declares: subscribing through it on a control object starts _DCWIMAQEvents_EventProvider, which
    /// advises the control's _DCWIMAQEvents connection point.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DCWIMAQEvents), typeof(_DCWIMAQEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DCWIMAQEvents_Event
    {
        void add_SignalOccurrence(_DCWIMAQEvents_SignalOccurrenceEventHandler A_1);
        void remove_SignalOccurrence(_DCWIMAQEvents_SignalOccurrenceEventHandler A_1);
        void add_IMAQWarning(_DCWIMAQEvents_IMAQWarningEventHandler A_1);
        void remove_IMAQWarning(_DCWIMAQEvents_IMAQWarningEventHandler A_1);
        void add_IMAQError(_DCWIMAQEvents_IMAQErrorEventHandler A_1);
        void remove_IMAQError(_DCWIMAQEvents_IMAQErrorEventHandler A_1);
        void add_AcquiredImage(_DCWIMAQEvents_AcquiredImageEventHandler A_1);
        void remove_AcquiredImage(_DCWIMAQEvents_AcquiredImageEventHandler A_1);
    }

    // The acquisition coclass's members of that event interface, which the tree's piece of the class lists among its
    // interfaces; the runtime hands each call to the event provider.
    public partial class CWIMAQClass
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_SignalOccurrence(_DCWIMAQEvents_SignalOccurrenceEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_SignalOccurrence(_DCWIMAQEvents_SignalOccurrenceEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_IMAQWarning(_DCWIMAQEvents_IMAQWarningEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_IMAQWarning(_DCWIMAQEvents_IMAQWarningEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_IMAQError(_DCWIMAQEvents_IMAQErrorEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_IMAQError(_DCWIMAQEvents_IMAQErrorEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_AcquiredImage(_DCWIMAQEvents_AcquiredImageEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_AcquiredImage(_DCWIMAQEvents_AcquiredImageEventHandler A_1);
    }
}
