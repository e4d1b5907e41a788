// The viewer's managed event pieces that the tree names and no part declares: the argument classes that
// AxCWIMAQViewer's events carry, the multicaster that AxCWIMAQViewer.CreateSink connects to the control's
// _DCWIMAQViewerEvents connection point, and the event interface that _DCWIMAQViewerEvents_EventProvider
// implements. They follow the acquisition control's counterparts (_DCWIMAQEvents_*Event, AxCWIMAQEventMulticaster).
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_MouseDownEvent
    {
        /// <summary>
        /// A copy of the control's MouseDown arguments. MouseDown takes all four by value, so a
        /// handler that changes any of these fields has no effect on the control.
        /// </summary>
        public short button;
        public short shift;
        /// <summary>
        /// x and y are ints here. The ImageMouse events carry their coordinates as object, so a
        /// handler shared between the two kinds must convert them differently.
        /// </summary>
        public int x;
        public int y;

        /// <summary>
        /// Stores the four values exactly as given and checks none of them.
        /// </summary>
        public _DCWIMAQViewerEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ImageMouseMoveEvent
    {
        /// <summary>
        /// After handlers return, ImageMouseMove writes all four fields back into the control's ref
        /// arguments, so a handler can change what the control receives.
        /// </summary>
        public short button;
        public short shift;
        /// <summary>
        /// Each holds whatever boxed value the control passed, so handlers must cast or convert it.
        /// A different object assigned here is the one handed back to the control.
        /// </summary>
        public object x;
        public object y;

        public _DCWIMAQViewerEvents_ImageMouseMoveEvent(short button, short shift, object x, object y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_KeyDownEvent
    {
        /// <summary>
        /// KeyDown writes only keyCode back into the control's ref argument. shift arrives by
        /// value, so changing it in a handler is lost.
        /// </summary>
        public short keyCode;
        public short shift;

        public _DCWIMAQViewerEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_KeyPressEvent
    {
        /// <summary>
        /// KeyPress copies this field back through its ref parameter, so a handler that assigns a
        /// new value changes the key value the control ends up with.
        /// </summary>
        public short keyAscii;

        public _DCWIMAQViewerEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_KeyUpEvent
    {
        /// <summary>
        /// Same write-back rule as KeyDown: keyCode is returned to the control and shift is not.
        /// </summary>
        public short keyCode;
        public short shift;

        public _DCWIMAQViewerEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_MouseMoveEvent
    {
        /// <summary>
        /// MouseMove takes everything by value, so these fields are read-only in effect; edits in a
        /// handler never reach the control.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DCWIMAQViewerEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_MouseUpEvent
    {
        /// <summary>
        /// Like MouseDown, nothing here is copied back to the control after handlers run.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DCWIMAQViewerEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ImageMouseDownEvent
    {
        /// <summary>
        /// ImageMouseDown copies all four fields back into its ref arguments once handlers finish.
        /// </summary>
        public short button;
        public short shift;
        public object x;
        public object y;

        public _DCWIMAQViewerEvents_ImageMouseDownEvent(short button, short shift, object x, object y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ImageMouseUpEvent
    {
        /// <summary>
        /// Same write-back as ImageMouseDown: button, shift, x and y all return to the control.
        /// </summary>
        public short button;
        public short shift;
        public object x;
        public object y;

        public _DCWIMAQViewerEvents_ImageMouseUpEvent(short button, short shift, object x, object y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_RegionsChangedEvent
    {
        /// <summary>
        /// Boxed as object. RegionsChanged copies it back even when no handler touched it, in which
        /// case the same reference is returned unchanged.
        /// </summary>
        public object count;

        public _DCWIMAQViewerEvents_RegionsChangedEvent(object count)
        {
            this.count = count;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ToolChangedEvent
    {
        /// <summary>
        /// Written back to the control's ref argument after handlers run.
        /// </summary>
        public object tool;

        public _DCWIMAQViewerEvents_ToolChangedEvent(object tool)
        {
            this.tool = tool;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_PaletteChangedEvent
    {
        /// <summary>
        /// Written back to the control's ref argument after handlers run.
        /// </summary>
        public object palette;

        public _DCWIMAQViewerEvents_PaletteChangedEvent(object palette)
        {
            this.palette = palette;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ImagePannedEvent
    {
        /// <summary>
        /// Both offsets are copied back, each into its own ref parameter.
        /// </summary>
        public object dx;
        public object dy;

        public _DCWIMAQViewerEvents_ImagePannedEvent(object dx, object dy)
        {
            this.dx = dx;
            this.dy = dy;
        }
    }

    /// <summary>
    ///Input interface _DCWIMAQViewerEvents 
    ///</summary>
    public class _DCWIMAQViewerEvents_ImageZoomedEvent
    {
        /// <summary>
        /// Copied back through ImagePanned's sibling pattern: ImageZoomed assigns it to its ref
        /// parameter after handlers return.
        /// </summary>
        public object zoomScale;

        public _DCWIMAQViewerEvents_ImageZoomedEvent(object zoomScale)
        {
            this.zoomScale = zoomScale;
        }
    }

    /// <summary>
    ///Delegates to events on the COM server.
    ///</summary>
    public class AxCWIMAQViewerEventMulticaster : _DCWIMAQViewerEvents
    {
        /// <summary>
        /// Set once by the constructor and used twice per event: it is the object whose Raise
        /// method is called and also the sender passed to handlers. A null parent makes every event
        /// method throw NullReferenceException.
        /// </summary>
        private AxCWIMAQViewer parent;

        /// <summary>
        /// AxCWIMAQViewer.CreateSink is the caller that supplies the owning wrapper here.
        /// </summary>
        public AxCWIMAQViewerEventMulticaster(AxCWIMAQViewer parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds the argument object and raises the event. With by-value parameters, there is
        /// nothing to return to the control.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DCWIMAQViewerEvents_MouseDownEvent e = new _DCWIMAQViewerEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        /// <summary>
        /// The order matters: the argument object is built from the incoming values, handlers run,
        /// and only then are the fields copied back. For example, if the control passes button 1
        /// and a handler sets e.button to 0, button holds 0 when this method returns.
        /// </summary>
        public virtual void ImageMouseMove(ref short button, ref short shift, ref object x, ref object y)
        {
            _DCWIMAQViewerEvents_ImageMouseMoveEvent e = new _DCWIMAQViewerEvents_ImageMouseMoveEvent(button, shift, x, y);
            parent.RaiseOnImageMouseMove(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        /// <summary>
        /// No arguments come from the control, so handlers get EventArgs.Empty and not a new
        /// argument object.
        /// </summary>
        public virtual void DblClick()
        {
            parent.RaiseOnDblClick(parent, EventArgs.Empty);
        }

        /// <summary>
        /// Like DblClick, passes EventArgs.Empty with the wrapper as sender.
        /// </summary>
        public virtual void Click()
        {
            parent.RaiseOnClickEvent(parent, EventArgs.Empty);
        }

        /// <summary>
        /// Only keyCode is a ref parameter, so it is the only value copied back from the argument
        /// object.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DCWIMAQViewerEvents_KeyDownEvent e = new _DCWIMAQViewerEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// The handler's possibly changed keyAscii is returned to the control through the ref
        /// parameter.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            _DCWIMAQViewerEvents_KeyPressEvent e = new _DCWIMAQViewerEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// Mirrors KeyDown, writing back only keyCode.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DCWIMAQViewerEvents_KeyUpEvent e = new _DCWIMAQViewerEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// By-value arguments, so nothing is copied back.
        /// </summary>
        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DCWIMAQViewerEvents_MouseMoveEvent e = new _DCWIMAQViewerEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        /// <summary>
        /// By-value arguments, so nothing is copied back.
        /// </summary>
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DCWIMAQViewerEvents_MouseUpEvent e = new _DCWIMAQViewerEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// Same build, raise and copy-back sequence as ImageMouseMove.
        /// </summary>
        public virtual void ImageMouseDown(ref short button, ref short shift, ref object x, ref object y)
        {
            _DCWIMAQViewerEvents_ImageMouseDownEvent e = new _DCWIMAQViewerEvents_ImageMouseDownEvent(button, shift, x, y);
            parent.RaiseOnImageMouseDown(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        /// <summary>
        /// Same build, raise and copy-back sequence as ImageMouseMove.
        /// </summary>
        public virtual void ImageMouseUp(ref short button, ref short shift, ref object x, ref object y)
        {
            _DCWIMAQViewerEvents_ImageMouseUpEvent e = new _DCWIMAQViewerEvents_ImageMouseUpEvent(button, shift, x, y);
            parent.RaiseOnImageMouseUp(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        /// <summary>
        /// Copies count back unconditionally after handlers run.
        /// </summary>
        public virtual void RegionsChanged(ref object count)
        {
            _DCWIMAQViewerEvents_RegionsChangedEvent e = new _DCWIMAQViewerEvents_RegionsChangedEvent(count);
            parent.RaiseOnRegionsChanged(parent, e);
            count = e.count;
        }

        /// <summary>
        /// Copies tool back unconditionally after handlers run.
        /// </summary>
        public virtual void ToolChanged(ref object tool)
        {
            _DCWIMAQViewerEvents_ToolChangedEvent e = new _DCWIMAQViewerEvents_ToolChangedEvent(tool);
            parent.RaiseOnToolChanged(parent, e);
            tool = e.tool;
        }

        /// <summary>
        /// Copies palette back unconditionally after handlers run.
        /// </summary>
        public virtual void PaletteChanged(ref object palette)
        {
            _DCWIMAQViewerEvents_PaletteChangedEvent e = new _DCWIMAQViewerEvents_PaletteChangedEvent(palette);
            parent.RaiseOnPaletteChanged(parent, e);
            palette = e.palette;
        }

        /// <summary>
        /// Copies dx and dy back after handlers run.
        /// </summary>
        public virtual void ImagePanned(ref object dx, ref object dy)
        {
            _DCWIMAQViewerEvents_ImagePannedEvent e = new _DCWIMAQViewerEvents_ImagePannedEvent(dx, dy);
            parent.RaiseOnImagePanned(parent, e);
            dx = e.dx;
            dy = e.dy;
        }

        /// <summary>
        /// Copies zoomScale back after handlers run.
        /// </summary>
        public virtual void ImageZoomed(ref object zoomScale)
        {
            _DCWIMAQViewerEvents_ImageZoomedEvent e = new _DCWIMAQViewerEvents_ImageZoomedEvent(zoomScale);
            parent.RaiseOnImageZoomed(parent, e);
            zoomScale = e.zoomScale;
        }
    }

    /// <summary>
    /// The viewer's event interface: subscribing through it on a viewer object starts
    /// _DCWIMAQViewerEvents_EventProvider, which advises the control's connection point.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DCWIMAQViewerEvents), typeof(_DCWIMAQViewerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DCWIMAQViewerEvents_Event
    {
        /// <summary>
        /// Each add_ call attaches the given delegate and each remove_ call detaches it. On a
        /// viewer COM object, the runtime routes these calls to the provider type named in the
        /// ComEventInterface attribute.
        /// </summary>
        void add_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1);
        void remove_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1);
        void add_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1);
        void remove_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1);
        void add_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1);
        void remove_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1);
        void add_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1);
        void remove_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1);
        void add_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1);
        void remove_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1);
        void add_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1);
        void remove_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1);
        void add_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1);
        void remove_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1);
        void add_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1);
        void remove_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1);
        void add_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1);
        void remove_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1);
        void add_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1);
        void remove_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1);
        void add_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1);
        void remove_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1);
        void add_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1);
        void remove_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1);
        void add_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1);
        void remove_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1);
        void add_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1);
        void remove_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1);
        void add_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1);
        void remove_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1);
        void add_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1);
        void remove_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1);
    }
}
