/*
 * Hosts an ActiveX help button on a Windows Forms surface. AxCWIMAQHelpButton passes its CLSID to
 * AxHost, which creates the control. AttachInterfaces then stores the created object in ocx, and
 * the property accessors forward reads and writes to it. CreateSink connects an event multicaster
 * to the control's events through a cookie, and DetachSink disconnects that cookie. The event
 * provider looks up one connection point on a container it receives as a plain object, and the
 * toolbox item sets the designer's display name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.CWIMAQControls
{
    /// <summary>
    /// With ClassInterfaceType.None, COM gets no class interface for this type, so COM callers
    /// reach it only through _DCWIMAQHelpButtonEvents.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _DCWIMAQHelpButtonEvents_SinkHelper : _DCWIMAQHelpButtonEvents
    {
        /// <summary>
        /// Connection cookie for this sink; the constructor sets it to zero.
        /// </summary>
        public int m_dwCookie;
        
        internal _DCWIMAQHelpButtonEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
    
    internal sealed partial class _DCWIMAQHelpButtonEvents_EventProvider : _DCWIMAQHelpButtonEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // This IID goes by ref to FindConnectionPoint and selects which outgoing interface's
            // connection point the container returns.
            Guid tmpIID = new Guid(0x03B8F351, 0xA761, 0x4234, 0xB6, 0x76, 0xBB, 0x32, 0x66, 0x5F, 0x24, 0x02);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = ((UCOMIConnectionPoint)(tmpConnectionPoint));
            // The sink list is created here and not in the constructor, so it stays null until
            // Init runs.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when A_1 does not implement
        /// UCOMIConnectionPointContainer. The constructor does not call Init, so m_ConnectionPoint
        /// starts out null.
        /// </summary>
        public _DCWIMAQHelpButtonEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(A_1));
        }
        
        public void Dispose()
        {
            // Finds object's non-public Finalize through reflection and invokes it on this
            // instance; SuppressFinalize then keeps the garbage collector from finalizing it
            // again.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// The ToolboxItem attribute makes the designer toolbox use AxCWIMAQHelpButtonToolboxItem. The
    /// CLSID here matches the string passed to the base constructor.
    /// </summary>
    [ToolboxItemAttribute(typeof(AxCWIMAQHelpButtonToolboxItem))]
    [AxHost.ClsidAttribute("{49dd3075-ecf2-4192-a243-c5521b336bb3}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxCWIMAQHelpButton : AxHost
    {
        
        /// <summary>
        /// Stays null until AttachInterfaces succeeds; while it is null, most accessors throw
        /// InvalidActiveXStateException.
        /// </summary>
        private _DCWIMAQHelpButton ocx;
        
        /// <summary>
        /// Receives the control's events once CreateSink connects it.
        /// </summary>
        private AxCWIMAQHelpButtonEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Holds the connection made in CreateSink so that DetachSink can undo it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        public AxCWIMAQHelpButton() : 
                base("49dd3075-ecf2-4192-a243-c5521b336bb3")
        {
        }
        
        [DispIdAttribute(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CWIMAQHelpContextID
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CWIMAQHelpContextID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CWIMAQHelpContextID;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CWIMAQHelpContextID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CWIMAQHelpContextID = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(2)]
        public virtual System.String CWIMAQHelpFile
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CWIMAQHelpFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CWIMAQHelpFile;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CWIMAQHelpFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CWIMAQHelpFile = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(true)]
        [DispIdAttribute(-512)]
        [ComAliasNameAttribute("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                // Unlike the other properties, Font does not throw when the control is missing. It
                // reads from the control only when ocx exists and PropsValid holds; otherwise it
                // returns the value stored in the base class.
                if (((ocx != null) 
                            && base.PropsValid()))
                {
                    return GetFontFromIFont(this.ocx.Font);
                }
                return base.Font;
            }
            set
            {
                // Storing the font in the base first keeps it when ocx is null, for example before
                // the control has been created.
                base.Font = value;
                if ((ocx != null))
                {
                    ocx.Font = ((stdole.StdFont)(GetIFontFromFont(value)));
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(-518)]
        public virtual System.String Caption
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }
        
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxCWIMAQHelpButtonEventMulticaster(this);
                // Any failure while building the multicaster or the cookie is swallowed, and this
                // call leaves the cookie field unchanged.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_DCWIMAQHelpButtonEvents));
            }
            catch (Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink never set a cookie, this call throws NullReferenceException, which
                // the empty catch absorbs.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, the exception is swallowed and ocx stays null, so the
                // property accessors keep throwing InvalidActiveXStateException.
                ocx = ((_DCWIMAQHelpButton)(GetOcx()));
            }
            catch (Exception)
            {
            }
        }
    }
    
    /// <summary>
    /// Holds a reference to the owning control and declares no event handlers of its own.
    /// </summary>
    public class AxCWIMAQHelpButtonEventMulticaster : _DCWIMAQHelpButtonEvents
    {
        private AxCWIMAQHelpButton parent;
        
        public AxCWIMAQHelpButtonEventMulticaster(AxCWIMAQHelpButton parent)
        {
            this.parent = parent;
        }
    }
    
    [SerializableAttribute()]
    internal class AxCWIMAQHelpButtonToolboxItem : ToolboxItem
    {
        public AxCWIMAQHelpButtonToolboxItem(Type type) : 
                base(type)
        {
        }
        
        /// <summary>
        /// Used during deserialization; it rebuilds the toolbox item's state from the serialized
        /// data.
        /// </summary>
        public AxCWIMAQHelpButtonToolboxItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
        
        public override void Initialize(Type type)
        {
            base.Initialize(type);
            // Set after base.Initialize so that this fixed name replaces the display name the base
            // derives from the type.
            base.DisplayName = "CWIMAQHelpButton";
        }
    }
}
