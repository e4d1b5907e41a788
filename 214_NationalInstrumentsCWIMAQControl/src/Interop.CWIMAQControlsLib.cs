namespace NationalInstruments.CWIMAQControls
{
	using System.Reflection;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Every member is dispatched by DispId through IDispatch, so the order of declarations in this
	/// interface does not matter. Each DispId must stay exactly as the control defines it.
	/// DefaultMember names "_Image" as the default property even though it is not declared here.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("0FD3AD01-0824-11D1-B582-00A024D63828")]
	[DefaultMember("_Image")]
	[ComImport()]
	public partial interface _DCWIMAQViewer
	{
				
		/// <summary>
		/// Import a viewer style from a file.
		/// </summary>
		[DispId(514)]
		void ImportStyle([In, MarshalAs(UnmanagedType.BStr)] string FileName);
						
		/// <summary>
		/// Export the viewer style to a file.
		/// </summary>
		[DispId(513)]
		void ExportStyle([In, MarshalAs(UnmanagedType.BStr)] string FileName);
						
		/// <summary>
		/// Attach an image to the viewer.
		/// </summary>
		[DispId(12)]
		void Attach([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage);
						
		/// <summary>
		/// Center the viewer at the specified position.
		/// </summary>
		[DispId(15)]
		void Center(int X, int Y);
						
		/// <summary>
		/// Detach the image from the viewer.
		/// </summary>
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQImage Detach();

        /// <summary>
        /// Returns the control's current picture as a COM picture object, and it is marshalled as
        /// an interface. The DispId of 17 has to match the control's dispatch table because calls
        /// go through IDispatch by id, not by name or position. Renumbering it would call the wrong
        /// member or fail at run time.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture ControlImage();
		
		/// <summary>
		/// Refreshes the control.
		/// </summary>
		[DispId(-550)]
		void Refresh();

		/// <summary>
		/// Displays the version number of the control.
		/// </summary>
		[DispId(-552)]
		void AboutBox();
	}

	/// <summary>
	/// This is the event source interface the control raises through connection points. Each
	/// method's DispId selects which event it receives. The negative ids are the standard stock
	/// events (Click is -600, DblClick is -601, the key events are -602 to -604, and the mouse
	/// events are -605 to -607). The ids 1 to 8 are the control's own events.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("0FD3AD02-0824-11D1-B582-00A024D63828")]
	[ComImport()]
	public interface _DCWIMAQViewerEvents
	{
		/// <summary>
		/// The stock mouse events carry X and Y as plain int pixel positions (OLE_XPOS_PIXELS and
		/// OLE_YPOS_PIXELS) relative to the control. The Image* events with positive DispIds report
		/// positions as VARIANTs instead, so the two families are not interchangeable.
		/// </summary>
		[DispId(-605)]
		void MouseDown(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
		
		/// <summary>
		/// The image-coordinate events pass X and Y as by-reference VARIANTs, marshalled as object,
		/// not as int. A handler must unbox whatever numeric type arrives instead of casting
		/// straight to int. Because the arguments are in/out, any value the handler assigns is
		/// written back to the control.
		/// </summary>
		[DispId(1)]
		void ImageMouseMove(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);
		
		[DispId(-601)]
		void DblClick();
		
		[DispId(-600)]
		void Click();
		
		/// <summary>
		/// KeyCode is passed by reference, so a sink can change it before the control processes the
		/// key. Shift is passed by value, so changes to it are not returned.
		/// </summary>
		[DispId(-602)]
		void KeyDown(ref short KeyCode, short Shift);
		
		/// <summary>
		/// KeyAscii is by reference, so a sink can replace the character the control receives.
		/// </summary>
		[DispId(-603)]
		void KeyPress(ref short KeyAscii);
		
		[DispId(-604)]
		void KeyUp(ref short KeyCode, short Shift);
		
		[DispId(-606)]
		void MouseMove(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
		
		[DispId(-607)]
		void MouseUp(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
		
		[DispId(2)]
		void ImageMouseDown(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);
		
		[DispId(3)]
		void ImageMouseUp(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);
		
		/// <summary>
		/// Count arrives as an in/out VARIANT, so its runtime type must be checked before it is
		/// used as a number.
		/// </summary>
		[DispId(4)]
		void RegionsChanged([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Count);
		
		[DispId(5)]
		void ToolChanged([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Tool);
		
		[DispId(6)]
		void PaletteChanged([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Palette);
		
		/// <summary>
		/// dx and dy are the pan offsets, delivered as in/out VARIANTs. Read them by unboxing,
		/// because their numeric type is set by the control.
		/// </summary>
		[DispId(7)]
		void ImagePanned([In, Out, MarshalAs(UnmanagedType.Struct)] ref object dx, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dy);
		
		/// <summary>
		/// ZoomScale is an in/out VARIANT. Do not assume it is an integer, since it may hold a
		/// fractional scale.
		/// </summary>
		[DispId(8)]
		void ImageZoomed([In, Out, MarshalAs(UnmanagedType.Struct)] ref object ZoomScale);
	}

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ClickEventHandler();

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_DblClickEventHandler();

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ImageMouseDownEventHandler(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ImageMouseMoveEventHandler(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ImageMouseUpEventHandler(ref short Button, ref short Shift, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_RegionsChangedEventHandler([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Count);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ToolChangedEventHandler([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Tool);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_PaletteChangedEventHandler([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Palette);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ImagePannedEventHandler([In, Out, MarshalAs(UnmanagedType.Struct)] ref object dx, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dy);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_ImageZoomedEventHandler([In, Out, MarshalAs(UnmanagedType.Struct)] ref object ZoomScale);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_KeyDownEventHandler(ref short KeyCode, [In] short Shift);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_KeyPressEventHandler(ref short KeyAscii);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_KeyUpEventHandler(ref short KeyCode, [In] short Shift);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_MouseDownEventHandler([In] short Button, [In] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] [In] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] [In] int Y);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_MouseMoveEventHandler([In] short Button, [In] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] [In] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] [In] int Y);

	/// <summary>
	/// This delegate is used by the dispatch event caller interface of COM event sources.
	/// Event sinks can implement this method in a class that inherits from this delegate's type, or implement the method in a method that
	/// has a delegate signature that is compatible with this delegate, and then add the method to the source event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DCWIMAQViewerEvents_MouseUpEventHandler([In] short Button, [In] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] [In] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] [In] int Y);
}
