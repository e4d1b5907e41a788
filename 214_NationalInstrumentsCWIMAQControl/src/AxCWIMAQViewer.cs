/*
 * Wraps a native ActiveX viewer control in a Windows Forms AxHost so .NET code can set its
 * properties, call its methods and handle its events. AttachInterfaces casts the hosted object to
 * _DCWIMAQViewer and stores it in ocx. The properties and control methods then forward each call
 * to ocx, and they throw InvalidActiveXStateException while it is null. CreateSink wraps this
 * control in an AxCWIMAQViewerEventMulticaster and connects it to the native _DCWIMAQViewerEvents
 * connection point, and DetachSink disconnects it through the saved cookie. The internal Raise
 * methods fire the matching .NET events, and the color properties convert between
 * System.Drawing.Color and OLE color integers.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Windows.Forms;
	using NationalInstruments.CWIMAQControls;
	using stdole;

	#region ActiveX Support for CWIMAQViewer

	/// <summary>
	/// The class id in ClsidAttribute is the same string the constructor passes to the AxHost base,
	/// which uses it to create the native control, so the two must be kept in step. DefaultEvent
	/// names ImageMouseMove, so double-clicking the control in a designer wires that event, and
	/// DefaultProperty points at _Image.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{0fd3ad03-0824-11d1-b582-00a024d63828}")]
	[System.ComponentModel.ToolboxItemAttribute(typeof(AxCWIMAQViewerToolboxItem))]
	[System.ComponentModel.DesignTimeVisibleAttribute(true)] 
	[System.ComponentModel.DefaultPropertyAttribute("_Image")]
    [System.ComponentModel.DefaultEventAttribute("ImageMouseMove")]
	public class AxCWIMAQViewer : System.Windows.Forms.AxHost
	{
		// Interface which wraps the native ActiveX control
		private _DCWIMAQViewer ocx;
		// Event multicaster for ActiveX events raised through .NET delegates
		private AxCWIMAQViewerEventMulticaster eventMulticaster;

		// Link to connection point in the native ActiveX control
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        // Construction
		public AxCWIMAQViewer() : base("0fd3ad03-0824-11d1-b582-00a024d63828")
		{
			// Call AboutBox on control when AboutBox called for control.
			this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Provides access to the native ActiveX control interface
		/// </summary>
		/// <returns> The native ActiveX contorl interface </returns>
		public CWIMAQViewer GetCWIMAQViewer()
		{
			// Unlike the members below, this never throws. The as cast yields null when ocx has
			// not been set, for example before AttachInterfaces runs or after it fails, and also
			// when the native object does not implement CWIMAQViewer.
			return ocx as CWIMAQViewer;
		}

		/// <summary>
		/// Property OriginX
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual int OriginX
		{
			// Hidden serialization keeps the designer from writing this value into generated code,
			// so it lives only in the running native control. DispId 1 declares the dispatch id
			// the property maps to.
			get
			{
				// The null check turns a call made before ocx is set, or after AttachInterfaces
				// failed, into InvalidActiveXStateException naming the member and the access kind,
				// rather than a NullReferenceException. Each property and control method below
				// repeats this guard.
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("OriginX", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.OriginX;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("OriginX", AxHost.ActiveXInvokeKind.PropertySet); }
				// The value goes straight to the native property with no range check on this side,
				// so the native control alone decides which values it accepts. The same holds for
				// every plain setter in this class.
				ocx.OriginX = value;
			} 
		}

		/// <summary>
		/// Property OriginY
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual int OriginY
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("OriginY", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.OriginY;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("OriginY", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.OriginY = value;
			} 
		}

		/// <summary>
		/// Property Tool
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual int Tool
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Tool", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.Tool;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Tool", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.Tool = value;
			} 
		}

		/// <summary>
		/// Property ZoomScale
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual object ZoomScale
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ZoomScale", AxHost.ActiveXInvokeKind.PropertyGet); }

				// ZoomScale is typed object, so whatever the native property returns is handed
				// back unconverted, and any object given to the setter is passed through for the
				// native control to accept or reject.
				return ocx.ZoomScale;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ZoomScale", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ZoomScale = value;
			} 
		}

		/// <summary>
		/// Property FrameWidth
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual int FrameWidth
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("FrameWidth", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.FrameWidth;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("FrameWidth", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.FrameWidth = value;
			} 
		}

		/// <summary>
		/// Property ImmediateUpdates
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual bool ImmediateUpdates
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ImmediateUpdates", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ImmediateUpdates;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ImmediateUpdates", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ImmediateUpdates = value;
			} 
		}

		/// <summary>
		/// Property MenuItems
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual int MenuItems
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("MenuItems", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.MenuItems;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("MenuItems", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.MenuItems = value;
			} 
		}

		/// <summary>
		/// Property Image
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(8), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQImage Image
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.Image;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.Image = value;
			} 
		}

		/// <summary>
		/// Property _Image
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(0), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQImage _Image
		{
			// DispId 0 is the dispatch id COM reserves for an object's default value, and the
			// DefaultProperty attribute on the class names this property too. Image, at DispId 8,
			// is a separate native property of the same type.
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("_Image", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx._Image;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("_Image", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx._Image = value;
			} 
		}

		/// <summary>
		/// Property FrameColor
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(9), System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
		public virtual System.Drawing.Color FrameColor
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("FrameColor", AxHost.ActiveXInvokeKind.PropertyGet); }

				// The native property holds an OLE color integer laid out as 0x00BBGGRR, and
				// GetColorFromOleColor maps it to a Color. For example, 0x000000FF, with red in
				// the low byte, comes back as red.
				return AxHost.GetColorFromOleColor(ocx.FrameColor);
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("FrameColor", AxHost.ActiveXInvokeKind.PropertySet); }
				// This is the reverse conversion: Color.Blue becomes 0x00FF0000 before it is
				// stored, and the uint cast matches the native property's type.
				ocx.FrameColor = (uint) AxHost.GetOleColorFromColor(value);
			} 
		}

		/// <summary>
		/// Property ImageAreaColor
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(10), System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
		public virtual System.Drawing.Color ImageAreaColor
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ImageAreaColor", AxHost.ActiveXInvokeKind.PropertyGet); }

				// This uses the same OLE color conversion as FrameColor, in both directions.
				return AxHost.GetColorFromOleColor(ocx.ImageAreaColor);
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ImageAreaColor", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ImageAreaColor = (uint) AxHost.GetOleColorFromColor(value);
			} 
		}

		/// <summary>
		/// Property AutoDelete
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual bool AutoDelete
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("AutoDelete", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.AutoDelete;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("AutoDelete", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.AutoDelete = value;
			} 
		}

		/// <summary>
		/// Property ShowToolInfo
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		public virtual bool ShowToolInfo
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowToolInfo", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ShowToolInfo;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowToolInfo", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ShowToolInfo = value;
			} 
		}

		/// <summary>
		/// Property ShowImageInfo
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		public virtual bool ShowImageInfo
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowImageInfo", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ShowImageInfo;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowImageInfo", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ShowImageInfo = value;
			} 
		}

		/// <summary>
		/// Property StatusBarTextColor
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(20), System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
		public virtual System.Drawing.Color StatusBarTextColor
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("StatusBarTextColor", AxHost.ActiveXInvokeKind.PropertyGet); }

				// StatusBarTextColor converts the same way as FrameColor, so named and system
				// colors go through AxHost's OLE color mapping before they reach the native
				// control.
				return AxHost.GetColorFromOleColor(ocx.StatusBarTextColor);
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("StatusBarTextColor", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.StatusBarTextColor = (uint) AxHost.GetOleColorFromColor(value);
			} 
		}

		/// <summary>
		/// Property ShowScrollbars
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		public virtual bool ShowScrollbars
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowScrollbars", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ShowScrollbars;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowScrollbars", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ShowScrollbars = value;
			} 
		}

		/// <summary>
		/// Property CenterX
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		public virtual int CenterX
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("CenterX", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.CenterX;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("CenterX", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.CenterX = value;
			} 
		}

		/// <summary>
		/// Property CenterY
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		public virtual int CenterY
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("CenterY", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.CenterY;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("CenterY", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.CenterY = value;
			} 
		}

		/// <summary>
		/// Property ContextSensitiveTools
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(25)]
		public virtual bool ContextSensitiveTools
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ContextSensitiveTools", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ContextSensitiveTools;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ContextSensitiveTools", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ContextSensitiveTools = value;
			} 
		}

		/// <summary>
		/// Property ViewerFrameStyle
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		public virtual CWIMAQViewerFrameStyles ViewerFrameStyle
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ViewerFrameStyle", AxHost.ActiveXInvokeKind.PropertyGet); }

				// The property is enum-typed, so values pass through as the interop enum with no
				// mapping here. A value cast from an integer that matches none of the enum's
				// members is still forwarded unchanged.
				return ocx.ViewerFrameStyle;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ViewerFrameStyle", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ViewerFrameStyle = value;
			} 
		}

		/// <summary>
		/// Property ShowToolbar
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(27)]
		public virtual bool ShowToolbar
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.ShowToolbar;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.ShowToolbar = value;
			} 
		}

		/// <summary>
		/// Property MaxContours
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		public virtual int MaxContours
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("MaxContours", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.MaxContours;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("MaxContours", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.MaxContours = value;
			} 
		}

		/// <summary>
		/// Property NonTearingDisplay
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		public virtual bool NonTearingDisplay
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("NonTearingDisplay", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.NonTearingDisplay;
			}
			set
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("NonTearingDisplay", AxHost.ActiveXInvokeKind.PropertySet); }
				ocx.NonTearingDisplay = value;
			} 
		}

		/// <summary>
		/// Property Palette
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(13), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQPalette Palette
		{
			// This property is get-only, so the wrapper gives no way to replace the palette
			// object, and any change has to go through the returned object's own members. Regions,
			// DisplayMapping and BackgroundOptions below follow the same pattern.
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Palette", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.Palette;
			}
		}

		/// <summary>
		/// Property Regions
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(14), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQRegions Regions
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Regions", AxHost.ActiveXInvokeKind.PropertyGet); }

				// This returns the native regions object as is. No copy or conversion happens in
				// this wrapper.
				return ocx.Regions;
			}
		}

		/// <summary>
		/// Property DisplayMapping
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(24), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQDisplayMapping DisplayMapping
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("DisplayMapping", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.DisplayMapping;
			}
		}

		/// <summary>
		/// Property BackgroundOptions
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(30), System.ComponentModel.Browsable(false)]
		public virtual CWIMAQViewerBackgroundOptions BackgroundOptions
		{
			get
			{
				if (ocx == null) { throw new AxHost.InvalidActiveXStateException("BackgroundOptions", AxHost.ActiveXInvokeKind.PropertyGet); }

				return ocx.BackgroundOptions;
			}
		}

        /// <summary>
        /// AxHost event ImageZoomed
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ImageZoomedEventHandler ImageZoomed;
        /// <summary>
        /// This fires ImageZoomed with the sender and the native event arguments passed through
        /// unchanged. When no handler is attached the delegate is null, so raising the event does
        /// nothing. Every Raise method below has this same shape.
        /// </summary>
        internal void RaiseOnImageZoomed(object sender, _DCWIMAQViewerEvents_ImageZoomedEvent e)
        {
            if (ImageZoomed != null) { ImageZoomed(sender, e); }
        }

        /// <summary>
        /// AxHost event ImagePanned
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ImagePannedEventHandler ImagePanned;
        internal void RaiseOnImagePanned(object sender, _DCWIMAQViewerEvents_ImagePannedEvent e)
        {
            if (ImagePanned != null) { ImagePanned(sender, e); }
        }

        /// <summary>
        /// AxHost event PaletteChanged
        /// </summary>
        public event _AxDCWIMAQViewerEvents_PaletteChangedEventHandler PaletteChanged;
        internal void RaiseOnPaletteChanged(object sender, _DCWIMAQViewerEvents_PaletteChangedEvent e)
        {
            if (PaletteChanged != null) { PaletteChanged(sender, e); }
        }

        /// <summary>
        /// AxHost event ToolChanged
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ToolChangedEventHandler ToolChanged;
        internal void RaiseOnToolChanged(object sender, _DCWIMAQViewerEvents_ToolChangedEvent e)
        {
            if (ToolChanged != null) { ToolChanged(sender, e); }
        }

        /// <summary>
        /// AxHost event RegionsChanged
        /// </summary>
        public event _AxDCWIMAQViewerEvents_RegionsChangedEventHandler RegionsChanged;
        internal void RaiseOnRegionsChanged(object sender, _DCWIMAQViewerEvents_RegionsChangedEvent e)
        {
            if (RegionsChanged != null) { RegionsChanged(sender, e); }
        }

        /// <summary>
        /// AxHost event ImageMouseUp
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ImageMouseUpEventHandler ImageMouseUp;
        internal void RaiseOnImageMouseUp(object sender, _DCWIMAQViewerEvents_ImageMouseUpEvent e)
        {
            if (ImageMouseUp != null) { ImageMouseUp(sender, e); }
        }

        /// <summary>
        /// AxHost event ImageMouseDown
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ImageMouseDownEventHandler ImageMouseDown;
        internal void RaiseOnImageMouseDown(object sender, _DCWIMAQViewerEvents_ImageMouseDownEvent e)
        {
            if (ImageMouseDown != null) { ImageMouseDown(sender, e); }
        }

        /// <summary>
        /// AxHost event MouseUpEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_MouseUpEventHandler MouseUpEvent;
        /// <summary>
        /// The Event suffix keeps this event apart from Control.MouseUp, which AxHost inherits. The
        /// same applies to MouseMoveEvent, KeyUpEvent, KeyPressEvent, KeyDownEvent, ClickEvent and
        /// MouseDownEvent.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DCWIMAQViewerEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null) { MouseUpEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event MouseMoveEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_MouseMoveEventHandler MouseMoveEvent;
        internal void RaiseOnMouseMoveEvent(object sender, _DCWIMAQViewerEvents_MouseMoveEvent e)
        {
            if (MouseMoveEvent != null) { MouseMoveEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event KeyUpEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_KeyUpEventHandler KeyUpEvent;
        internal void RaiseOnKeyUpEvent(object sender, _DCWIMAQViewerEvents_KeyUpEvent e)
        {
            if (KeyUpEvent != null) { KeyUpEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event KeyPressEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_KeyPressEventHandler KeyPressEvent;
        internal void RaiseOnKeyPressEvent(object sender, _DCWIMAQViewerEvents_KeyPressEvent e)
        {
            if (KeyPressEvent != null) { KeyPressEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event KeyDownEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_KeyDownEventHandler KeyDownEvent;
        internal void RaiseOnKeyDownEvent(object sender, _DCWIMAQViewerEvents_KeyDownEvent e)
        {
            if (KeyDownEvent != null) { KeyDownEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event Click
        /// </summary>
        public event System.EventHandler ClickEvent;
        /// <summary>
        /// ClickEvent uses plain System.EventHandler and EventArgs, so its handlers receive no
        /// native argument data, unlike the typed mouse and key events.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if (ClickEvent != null) { ClickEvent(sender, e); }
        }

        /// <summary>
        /// AxHost event DblClick
        /// </summary>
        public event System.EventHandler DblClick;
        /// <summary>
        /// DblClick needs no suffix, because the inherited Control event is named DoubleClick and
        /// nothing collides.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if (DblClick != null) { DblClick(sender, e); }
        }

        /// <summary>
        /// AxHost event ImageMouseMove
        /// </summary>
        public event _AxDCWIMAQViewerEvents_ImageMouseMoveEventHandler ImageMouseMove;
        internal void RaiseOnImageMouseMove(object sender, _DCWIMAQViewerEvents_ImageMouseMoveEvent e)
        {
            if (ImageMouseMove != null) { ImageMouseMove(sender, e); }
        }

        /// <summary>
        /// AxHost event MouseDownEvent
        /// </summary>
        public event _AxDCWIMAQViewerEvents_MouseDownEventHandler MouseDownEvent;
        internal void RaiseOnMouseDownEvent(object sender, _DCWIMAQViewerEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null) { MouseDownEvent(sender, e); }
        }


		/// <summary>
		/// Displays the About box of the control.
		/// </summary>
		public virtual void AboutBox()
		{
			// The constructor registers this method through SetAboutBoxDelegate, so AxHost's about
			// action lands here and forwards to the native control's own about box. Before ocx is
			// set, the action throws like any other member.
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke); }
			ocx.AboutBox();
		}

		/// <summary>
		/// Refreshes the display of the active object. This is useful when you edit the object's properties and you want to see the results immediately, without waiting for the next update cycle.
		/// </summary>
		public virtual void CtlRefresh()
		{
			// The method is named CtlRefresh so that it does not hide Control.Refresh, which
			// invalidates and repaints the Windows Forms control. This one asks the native control
			// to refresh itself instead.
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke); }
			ocx.Refresh();
		}

		/// <summary>
		/// Draws a bitmap of the current appearance of an object.
		/// </summary>
		/// <returns> A System.Drawing.Image.</returns>
		public virtual System.Drawing.Image ControlImage()
		{
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ControlImage", AxHost.ActiveXInvokeKind.MethodInvoke); }
			// The native call returns an OLE picture, and AxHost's GetPictureFromIPicture converts
			// it into a System.Drawing image for .NET callers.
			return (System.Drawing.Image) AxHost.GetPictureFromIPicture(ocx.ControlImage());
		}

		/// <summary>
		/// Detaches the currently attached image.
		/// </summary>
		/// <returns> A CWIMAQImage interface pointer.</returns>
		public virtual CWIMAQImage Detach()
		{
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Detach", AxHost.ActiveXInvokeKind.MethodInvoke); }
			// The returned image comes straight from the native call without conversion. Attach
			// below is the method that hands an image to the control.
			return ocx.Detach();
		}

		/// <summary>
		/// Centers the origin of the current image on the specified position.
		/// </summary>
		/// <param name="x"> A System.Int32.</param>
		/// <param name="y"> A System.Int32.</param>
		public virtual void Center(int x, int y)
		{
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Center", AxHost.ActiveXInvokeKind.MethodInvoke); }
			// x and y are forwarded exactly as given. This side does no bounds check, so any
			// position outside the image is left for the native control to handle or reject.
			ocx.Center(x, y);
		}

		/// <summary>
		/// Attaches the specified image to the viewer.
		/// </summary>
		/// <param name="sourceImage"> A NationalInstruments.CWIMAQControls.CWIMAQImage.</param>
		public virtual void Attach(CWIMAQImage sourceImage)
		{
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("Attach", AxHost.ActiveXInvokeKind.MethodInvoke); }
			// sourceImage reaches the native control unchanged, including when it is null, because
			// this wrapper performs no check of its own.
			ocx.Attach(sourceImage);
		}

		/// <summary>
		/// Exports the style of a CWIMAQViewer Control to the specified file.
		/// </summary>
		/// <param name="fileName"> A System.String.</param>
		public virtual void ExportStyle(string fileName)
		{
			if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ExportStyle", AxHost.ActiveXInvokeKind.MethodInvoke); }
			// fileName is forwarded without validation. A failing native call, such as one given
			// an unwritable path, reports back through interop as an exception rather than a
			// return value.
			ocx.ExportStyle(fileName);
		}

        /// <summary>
        /// Imports the style of a CWIMAQViewer control from the specified file.
        /// </summary>
        /// <param name="fileName"> A System.String.</param>
        public virtual void ImportStyle(string fileName)
        {
            if (ocx == null) { throw new AxHost.InvalidActiveXStateException("ImportStyle", AxHost.ActiveXInvokeKind.MethodInvoke); }
            // This takes a file name the same way ExportStyle does, and nothing is checked here
            // before the native call.
            ocx.ImportStyle(fileName);
        }

		/// <summary>
		/// AxHost calls this method to hook up native events. The multicaster is built around this
		/// control, and ConnectionPointCookie then advises the native connection point for
		/// _DCWIMAQViewerEvents with it. ocx is the event source passed in, so AttachInterfaces
		/// must already have set it. The cookie is kept for DetachSink.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				// Create a new Event Multicaster object to manage events from native control
                eventMulticaster = new AxCWIMAQViewerEventMulticaster(this);
				// Connect ActiveX control's connection point to the callback (event multicaster)
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_DCWIMAQViewerEvents));
			}
			catch (Exception e)
			{
				// Debug.Fail only acts in builds with DEBUG defined. Otherwise a failed connection
				// is swallowed silently, cookie stays null, and native events never reach the .NET
				// handlers.
				Debug.Fail(e.ToString());
			}
		}

        /// <summary>
        /// This undoes CreateSink by disconnecting through the saved cookie, so the native control
        /// stops calling the multicaster.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Disconnect callback from connection point
                cookie.Disconnect();
            }
            catch (Exception e)
            {
                // If CreateSink never set the cookie, the Disconnect call throws and the exception
                // ends here. As in CreateSink, only debug builds report it.
                Debug.Fail(e.ToString());
            }
        }

        /// <summary>
        /// AxHost calls this once the native control exists. GetOcx returns the native object, and
        /// the cast throws InvalidCastException if that object lacks _DCWIMAQViewer. Setting ocx is
        /// what enables every forwarding member above.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // Create wrapper around native control and link it to the AxHost
                ocx = (_DCWIMAQViewer)this.GetOcx();
            }
            catch (Exception e)
            {
                // On failure ocx stays null, so each property and control method then throws
                // InvalidActiveXStateException, GetCWIMAQViewer returns null, and CreateSink has
                // no event source to connect to.
                Debug.Fail(e.ToString());
            }
        }

	}
	#endregion
}
