/*
 * Declares the add and remove methods through which managed code attaches and detaches handlers
 * for the viewer control's events, one pair per event: mouse, image mouse, click, double-click,
 * keys, regions, tool, palette, pan and zoom. None has a body. Each is extern and marked as
 * implemented by the runtime, so attaching a handler to a CWIMAQViewerClass object reaches no code
 * written in this tree. Each pair takes a delegate type of its own, so a handler built for one
 * event cannot be passed to another event's method.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;

    // The viewer coclass's members of its event interface (_DCWIMAQViewerEvents_Event), which the tree's piece of
    // the class lists among its interfaces; the runtime hands each call to the event provider.
    public partial class CWIMAQViewerClass
    {
        /// <summary>
        /// A_1 is the handler to attach. The method is extern with MethodCodeType.Runtime, so it
        /// has no body to change here, and giving it one would not compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1);
        /// <summary>
        /// Detaching takes the same delegate type as attaching, so pass the handler that was given
        /// to add_MouseDown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1);
        /// <summary>
        /// ImageMouseMove has its own handler type, separate from MouseMove further down, so a
        /// handler attached through this pair is not registered for MouseMove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1);
        /// <summary>
        /// These methods are virtual, so a class derived from CWIMAQViewerClass can override any of
        /// them. The override then runs in place of the runtime-supplied code for that event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1);
        /// <summary>
        /// Key input comes as three separate pairs, KeyDown, KeyPress and KeyUp, and each needs its
        /// own handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1);
        /// <summary>
        /// The plain mouse pairs, MouseDown, MouseMove and MouseUp, stay apart from the
        /// Image-prefixed pairs, so code that wants both kinds must attach to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1);
        /// <summary>
        /// ImageMouseDown and ImageMouseUp complete the image mouse events that ImageMouseMove
        /// begins.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1);
        /// <summary>
        /// RegionsChanged, ToolChanged and PaletteChanged report changes to the viewer's state, not
        /// input, and each takes its own handler type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1);
        /// <summary>
        /// ImagePanned and ImageZoomed are the last pairs. Because the class lists the event
        /// interface, any event added to that interface needs its own add and remove method here in
        /// this same extern form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void add_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void remove_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1);
    }
}
