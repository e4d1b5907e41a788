/*
 * Receives the viewer's event calls through the _DCWIMAQViewerEvents interface and forwards each
 * one to a matching public delegate field. Each event method checks its own field. If a delegate
 * is set, it invokes it with the same arguments; if not, the call returns with no effect. Because
 * the fields are public, other code can assign the delegates it needs and replace or clear them at
 * any time. By-reference parameters pass straight through, so values a handler writes reach the
 * caller.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// this object only through the interfaces it implements, here _DCWIMAQViewerEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCWIMAQViewerEvents_SinkHelper : _DCWIMAQViewerEvents
    {
        /// <summary>
        /// There is one field per event method, each starting null; a null field means that event
        /// is ignored.
        /// </summary>
        public _DCWIMAQViewerEvents_ImageZoomedEventHandler m_ImageZoomedDelegate;
        public _DCWIMAQViewerEvents_ImagePannedEventHandler m_ImagePannedDelegate;
        public _DCWIMAQViewerEvents_PaletteChangedEventHandler m_PaletteChangedDelegate;
        public _DCWIMAQViewerEvents_ToolChangedEventHandler m_ToolChangedDelegate;
        public _DCWIMAQViewerEvents_RegionsChangedEventHandler m_RegionsChangedDelegate;
        public _DCWIMAQViewerEvents_ImageMouseUpEventHandler m_ImageMouseUpDelegate;
        public _DCWIMAQViewerEvents_ImageMouseDownEventHandler m_ImageMouseDownDelegate;
        public _DCWIMAQViewerEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DCWIMAQViewerEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DCWIMAQViewerEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DCWIMAQViewerEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DCWIMAQViewerEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DCWIMAQViewerEvents_ClickEventHandler m_ClickDelegate;
        public _DCWIMAQViewerEvents_DblClickEventHandler m_DblClickDelegate;
        public _DCWIMAQViewerEvents_ImageMouseMoveEventHandler m_ImageMouseMoveDelegate;
        public _DCWIMAQViewerEvents_MouseDownEventHandler m_MouseDownDelegate;
        /// <summary>
        /// Starts at 0, and nothing in this class reads or changes it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create instances. The
        /// explicit nulls and zero match the defaults the fields would have anyway.
        /// </summary>
        internal _DCWIMAQViewerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ImageZoomedDelegate = null;
            m_ImagePannedDelegate = null;
            m_PaletteChangedDelegate = null;
            m_ToolChangedDelegate = null;
            m_RegionsChangedDelegate = null;
            m_ImageMouseUpDelegate = null;
            m_ImageMouseDownDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyDownDelegate = null;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_ImageMouseMoveDelegate = null;
            m_MouseDownDelegate = null;
        }

        public void ImageZoomed(ref object A_1)
        {
            if (m_ImageZoomedDelegate != null)
            {
                // The argument is passed by reference. If the delegate holds several handlers,
                // each one sees any value written by the handlers before it, and the final value
                // goes back to the caller.
                m_ImageZoomedDelegate(ref A_1);
            }
        }

        public void ImagePanned(ref object A_1, ref object A_2)
        {
            if (m_ImagePannedDelegate != null)
            {
                m_ImagePannedDelegate(ref A_1, ref A_2);
            }
        }

        public void PaletteChanged(ref object A_1)
        {
            if (m_PaletteChangedDelegate != null)
            {
                m_PaletteChangedDelegate(ref A_1);
            }
        }

        public void ToolChanged(ref object A_1)
        {
            if (m_ToolChangedDelegate != null)
            {
                m_ToolChangedDelegate(ref A_1);
            }
        }

        public void RegionsChanged(ref object A_1)
        {
            if (m_RegionsChangedDelegate != null)
            {
                m_RegionsChangedDelegate(ref A_1);
            }
        }

        /// <summary>
        /// The first two arguments are shorts and the last two are objects, all by reference, and
        /// all four go to the delegate in the same order.
        /// </summary>
        public void ImageMouseUp(ref short A_1, ref short A_2, ref object A_3, ref object A_4)
        {
            if (m_ImageMouseUpDelegate != null)
            {
                m_ImageMouseUpDelegate(ref A_1, ref A_2, ref A_3, ref A_4);
            }
        }

        public void ImageMouseDown(ref short A_1, ref short A_2, ref object A_3, ref object A_4)
        {
            if (m_ImageMouseDownDelegate != null)
            {
                m_ImageMouseDownDelegate(ref A_1, ref A_2, ref A_3, ref A_4);
            }
        }

        /// <summary>
        /// Unlike the image mouse events, these arguments are passed by value, so changes a handler
        /// makes do not reach the caller.
        /// </summary>
        public void MouseUp(short A_1, short A_2, int A_3, int A_4)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(A_1, A_2, A_3, A_4);
            }
        }

        public void MouseMove(short A_1, short A_2, int A_3, int A_4)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(A_1, A_2, A_3, A_4);
            }
        }

        /// <summary>
        /// Only the first argument is by reference; the second is a copy.
        /// </summary>
        public void KeyUp(ref short A_1, short A_2)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref A_1, A_2);
            }
        }

        public void KeyPress(ref short A_1)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref A_1);
            }
        }

        public void KeyDown(ref short A_1, short A_2)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref A_1, A_2);
            }
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so its only effect is running the delegate if
        /// one is set.
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate();
            }
        }

        public void ImageMouseMove(ref short A_1, ref short A_2, ref object A_3, ref object A_4)
        {
            if (m_ImageMouseMoveDelegate != null)
            {
                m_ImageMouseMoveDelegate(ref A_1, ref A_2, ref A_3, ref A_4);
            }
        }

        /// <summary>
        /// Forwards the same way as MouseUp and MouseMove, with arguments passed by value.
        /// </summary>
        public void MouseDown(short A_1, short A_2, int A_3, int A_4)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(A_1, A_2, A_3, A_4);
            }
        }
    }
}
