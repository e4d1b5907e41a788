/*
 * Adapts a Windows Forms ControlBase to the broker service interfaces for window handle, focus,
 * mouse, keyboard, screen mapping, refresh, cursor and ambient values. The constructor subscribes
 * private handlers to the control's events, and each handler calls a Raise method that forwards to
 * subscribers stored in the base class's event list under a private static key object. Property
 * reads and coordinate conversions pass straight through to the control. BeginUpdate and EndUpdate
 * keep a nesting count and send a message to the control's handle only at the outermost level, and
 * only when unmanaged-code permission was granted at construction. Dispose removes every
 * subscription the constructor added.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// Provides the broker services on top of the underlying Windows Forms control.
	/// We try to wrap the WinForms object as minimally as possible.
	/// </summary>
	internal class WindowsFormsControlBroker : ControlBroker, IWindowHandleService, IFocusManagementService, IMouseHandlerService, IKeyboardHandlerService,
		IScreenMappingService, IScreenRefreshService, ICursorService, IAmbientControlValueService
	{
		/// <summary>
		/// ResetCursor passes this static value to the control; it starts as null and no member of
		/// this class assigns it.
		/// </summary>
		private static System.Windows.Forms.Cursor _originalCursor = null;
		/// <summary>
		/// Each key object is compared by reference in the base event list, so every forwarded
		/// event needs its own instance; the add, remove and raise code for one event must all use
		/// the same key.
		/// </summary>
		private static readonly object _visibleChangedEvent = new object();
		private static readonly object _handleCreatedEvent = new object();
		private static readonly object _gotFocusEvent = new object();
		private static readonly object _lostFocusEvent = new object();
		private static readonly object _hoverEvent = new object();
		private static readonly object _mouseDownEvent = new object();
		private static readonly object _mouseMoveEvent = new object();
		private static readonly object _mouseUpEvent = new object();
		private static readonly object _mouseWheelEvent = new object();
		private static readonly object _keyDownEvent = new object();
		private static readonly object _keyUpEvent = new object();
		private static readonly object _keyPressEvent = new object();
		private static readonly object _mouseEnterEvent = new object();
		private static readonly object _mouseLeaveEvent = new object();
		private static readonly object _screenRefreshEvent = new object();

		private ControlBase _control;
		/// <summary>
		/// Number of BeginUpdate calls not yet matched by EndUpdate; only the step from 0 to 1 and
		/// the step from 1 back to 0 send a message to the window.
		/// </summary>
		private int _beginUpdateCount;
		/// <summary>
		/// Set when a hover is raised, so the next mouse move re-arms hover tracking once and then
		/// clears it.
		/// </summary>
		private bool _mouseOver;
		/// <summary>
		/// Computed once in the constructor; BeginUpdate and EndUpdate read this cached value and
		/// never re-check the permission.
		/// </summary>
		private bool _hasFullTrust;

		private ScreenUpdater _screenUpdater;

		public WindowsFormsControlBroker(ControlBase control) : base(control)
		{
			_control = control;
			_beginUpdateCount = 0;
			_mouseOver = false;
			// Update delegates to this updater to draw the same control immediately.
			_screenUpdater = new ScreenUpdater(control);

			// Every subscription made here has a matching removal in Dispose, so an added event
			// must be removed there too.
			this._control.VisibleChanged += new EventHandler(this.OnControlVisibleChanged);
			this._control.Layout += new LayoutEventHandler(this.OnControlLayout);
			this._control.HandleCreated += new EventHandler(this.OnControlHandleCreated);

			this._control.GotFocus += new EventHandler(this.OnControlGotFocus);
			this._control.LostFocus += new EventHandler(this.OnControlLostFocus);

			this._control.KeyDown += new KeyEventHandler(this.OnControlKeyDown);
			this._control.KeyUp += new KeyEventHandler(this.OnControlKeyUp);
			this._control.KeyPress += new KeyPressEventHandler(this.OnControlKeyPress);

			this._control.MouseHover += new EventHandler(this.OnControlMouseHover);
			this._control.MouseDown += new MouseEventHandler(this.OnControlMouseDown);
			this._control.MouseMove += new MouseEventHandler(this.OnControlMouseMove);
			this._control.MouseUp += new MouseEventHandler(this.OnControlMouseUp);
			this._control.MouseWheel += new MouseEventHandler(this.OnControlMouseWheel);
			this._control.MouseEnter += new EventHandler(this.OnControlMouseEnter);
			this._control.MouseLeave += new EventHandler(this.OnControlMouseLeave);

			this._control.Paint += new PaintEventHandler(this.OnControlPaint);

			// BeginUpdate and EndUpdate skip their Win32.SendMessage calls entirely when this
			// permission is not granted.
			SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			_hasFullTrust = SecurityManager.IsGranted(p);
		}
		/// <summary>
		/// Unsubscribes from the events of the underlying control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// With disposing false, the subscriptions stay in place and only base.Dispose runs.
			if (disposing)
			{
				lock (this)
				{
					// Removing with a new delegate works because delegates with the same target
					// and method compare equal.
					this._control.VisibleChanged -= new EventHandler(this.OnControlVisibleChanged);
					this._control.Layout -= new LayoutEventHandler(this.OnControlLayout);
					this._control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);

					this._control.GotFocus -= new EventHandler(this.OnControlGotFocus);
					this._control.LostFocus -= new EventHandler(this.OnControlLostFocus);

					this._control.KeyDown -= new KeyEventHandler(this.OnControlKeyDown);
					this._control.KeyUp -= new KeyEventHandler(this.OnControlKeyUp);
					this._control.KeyPress -= new KeyPressEventHandler(this.OnControlKeyPress);

					this._control.MouseHover -= new EventHandler(this.OnControlMouseHover);
					this._control.MouseDown -= new MouseEventHandler(this.OnControlMouseDown);
					this._control.MouseMove -= new MouseEventHandler(this.OnControlMouseMove);
					this._control.MouseUp -= new MouseEventHandler(this.OnControlMouseUp);
					this._control.MouseWheel -= new MouseEventHandler(this.OnControlMouseWheel);
					this._control.MouseEnter -= new EventHandler(this.OnControlMouseEnter);
					this._control.MouseLeave -= new EventHandler(this.OnControlMouseLeave);

					this._control.Paint -= new PaintEventHandler(this.OnControlPaint);
				}
			}
			base.Dispose(disposing);
		}

		#region Default IWindowHandleService

		public override int Width
		{
			get { return _control.Width; }
		}

		public override int Height
		{
			get { return _control.Height; }
		}

		public override Rectangle Bounds
		{
			// Returns the client rectangle, which excludes borders and starts at 0,0, rather than
			// the control's Bounds in its parent.
			get { return _control.ClientRectangle; }
		}

		public override Color BackColor
		{
			get { return _control.BackColor; }
		}

		public override Color ForeColor
		{
			get { return _control.ForeColor; }
		}

		public override bool Visible
		{
			get { return _control.Visible; }
		}

		public override Graphics CreateGraphics()
		{
			// Creates the window first through CreateHandle, which calls CreateControl, so
			// CreateGraphics has a handle to draw on.
			if (!_control.IsHandleCreated)
			{
				this.CreateHandle();
			}
			return _control.CreateGraphics();
		}

		public override bool DrawBackground
		{
			get { return true; }
		}

		private bool HasUnmanagedCodePermission
		{
			get
			{
				return _hasFullTrust;
			}
		}

		public override event EventHandler VisibleChanged
		{
			add { base.AddEventHandler(_visibleChangedEvent, value); }
			remove { base.RemoveEventHandler(_visibleChangedEvent, value); }
		}

		protected virtual void RaiseVisibleChanged(EventArgs e)
		{
			base.CallEventHandler(_visibleChangedEvent, e);
		}

		bool IWindowHandleService.IsHandleCreated
		{
			get
			{
				return _control.IsHandleCreated;
			}
		}

		IntPtr IWindowHandleService.Handle
		{
			get
			{
				return _control.Handle;
			}
		}

		event EventHandler IWindowHandleService.HandleCreated
		{
			add
			{
				base.AddEventHandler(_handleCreatedEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_handleCreatedEvent, value);
			}
		}
		protected virtual void RaiseHandleCreated(EventArgs e)
		{
			base.CallEventHandler(_handleCreatedEvent, e);
		}

		#endregion

		#region Default IAmbientControlValueService

		Color IAmbientControlValueService.AmbientBackColor
		{
			get
			{
				return _control.AmbientBackColor;
			}
		}

		Color IAmbientControlValueService.AmbientForeColor
		{
			get
			{
				return _control.AmbientForeColor;
			}
		}

		Font IAmbientControlValueService.AmbientFont
		{
			get
			{
				return _control.AmbientFont;
			}
		}

		#endregion

		#region Default IFocusManagementService

		bool IFocusManagementService.HasFocus
		{
			get
			{
				// ContainsFocus covers focus held by a child control; Focused covers the control
				// itself.
				return _control.ContainsFocus || _control.Focused;
			}
		}

		event EventHandler IFocusManagementService.GotFocus
		{
			add
			{
				base.AddEventHandler(_gotFocusEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_gotFocusEvent, value);
			}
		}
		protected virtual void RaiseGotFocus(EventArgs e)
		{
			base.CallEventHandler(_gotFocusEvent, e);
		}

		event EventHandler IFocusManagementService.LostFocus
		{
			add
			{
				base.AddEventHandler(_lostFocusEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_lostFocusEvent, value);
			}
		}
		protected virtual void RaiseLostFocus(EventArgs e)
		{
			base.CallEventHandler(_lostFocusEvent, e);
		}

		#endregion

		#region Default IMouseHandlerService

		bool IMouseHandlerService.Capture
		{
			get
			{
				return _control.Capture;
			}
			set
			{
				_control.Capture = value;
			}
		}

		System.Windows.Forms.Cursor ICursorService.Cursor
		{
			get
			{
				return _control.Cursor;
			}
			set
			{
				// Assignments go through SansDesignTimeCursor rather than setting the control's
				// Cursor property directly.
				_control.SansDesignTimeCursor(value);
			}
		}

		bool ICursorService.IsCursorSet
		{
			get
			{
				return _control.IsCursorSet;
			}
		}

		public void ResetCursor()
		{
			_control.SansDesignTimeCursor(_originalCursor);
		}

		Point IMouseHandlerService.MousePosition
		{
			get
			{
				// Control.MousePosition is in screen coordinates, so it is converted into this
				// control's client coordinates.
				return PointToClient(System.Windows.Forms.Control.MousePosition);
			}
		}

		MouseButtons IMouseHandlerService.MouseButtons
		{
			get
			{
				return System.Windows.Forms.Control.MouseButtons;
			}
		}

		event EventHandler IMouseHandlerService.MouseHover
		{
			add
			{
				base.AddEventHandler(_hoverEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_hoverEvent, value);
			}
		}
		protected virtual void RaiseMouseHover(EventArgs e)
		{
			// Win32 hover tracking stops after one hover notification, so this flag asks the next
			// mouse move to start tracking again.
			_mouseOver = true;
			base.CallEventHandler(_hoverEvent, e);
		}

		event MouseEventHandler IMouseHandlerService.MouseDown
		{
			add
			{
				base.AddEventHandler(_mouseDownEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseDownEvent, value);
			}
		}
		protected virtual void RaiseMouseDown(MouseEventArgs e)
		{
			HandleMouseEvent(_mouseDownEvent, e);
		}

		event MouseEventHandler IMouseHandlerService.MouseMove
		{
			add
			{
				base.AddEventHandler(_mouseMoveEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseMoveEvent, value);
			}
		}
		protected virtual void RaiseMouseMove(MouseEventArgs e)
		{
			// For example, entering arms tracking, a hover then sets the flag, and the first move
			// afterwards re-arms tracking and clears the flag, so later moves do not re-arm it
			// again.
			if (_mouseOver)
			{
				TrackMouseHover();
				_mouseOver = false;
			}
			HandleMouseEvent(_mouseMoveEvent, e);
		}

		event MouseEventHandler IMouseHandlerService.MouseUp
		{
			add
			{
				base.AddEventHandler(_mouseUpEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseUpEvent, value);
			}
		}
		protected virtual void RaiseMouseUp(MouseEventArgs e)
		{
			HandleMouseEvent(_mouseUpEvent, e);
		}

		event MouseEventHandler IMouseHandlerService.MouseWheel
		{
			add
			{
				base.AddEventHandler(_mouseWheelEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseWheelEvent, value);
			}
		}
		protected virtual void RaiseMouseWheel(MouseEventArgs e)
		{
			HandleMouseEvent(_mouseWheelEvent, e);
		}

		event EventHandler IMouseHandlerService.MouseEnter
		{
			add
			{
				base.AddEventHandler(_mouseEnterEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseEnterEvent, value);
			}
		}
		protected virtual void RaiseMouseEnter(EventArgs e)
		{
			// Hover tracking is armed every time the pointer enters, before subscribers are told.
			TrackMouseHover();
			base.CallEventHandler(_mouseEnterEvent, e);
		}

		event EventHandler IMouseHandlerService.MouseLeave
		{
			add
			{
				base.AddEventHandler(_mouseLeaveEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_mouseLeaveEvent, value);
			}
		}
		protected virtual void RaiseMouseLeave(EventArgs e)
		{
			base.CallEventHandler(_mouseLeaveEvent, e);
		}

		#endregion

		#region Default IKeyboardHandlerService

		Keys IKeyboardHandlerService.ModifierKeys
		{
			get
			{
				return System.Windows.Forms.Control.ModifierKeys;
			}
		}

		event KeyEventHandler IKeyboardHandlerService.KeyDown
		{
			add
			{
				base.AddEventHandler(_keyDownEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_keyDownEvent, value);
			}
		}
		protected virtual void RaiseKeyDown(KeyEventArgs e)
		{
			// The key and paint raise methods fetch the typed delegate directly and pass this
			// broker, not the control, as sender.
			KeyEventHandler handler = base.Events[_keyDownEvent] as KeyEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		event KeyEventHandler IKeyboardHandlerService.KeyUp
		{
			add
			{
				base.AddEventHandler(_keyUpEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_keyUpEvent, value);
			}
		}
		protected virtual void RaiseKeyUp(KeyEventArgs e)
		{
			KeyEventHandler handler = base.Events[_keyUpEvent] as KeyEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		event KeyPressEventHandler IKeyboardHandlerService.KeyPress
		{
			add
			{
				base.AddEventHandler(_keyPressEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_keyPressEvent, value);
			}
		}
		protected virtual void RaiseKeyPress(KeyPressEventArgs e)
		{
			KeyPressEventHandler handler = base.Events[_keyPressEvent] as KeyPressEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Default IScreenMappingService

		public Rectangle RectangleToScreen(Rectangle rect)
		{
			return _control.RectangleToScreen(rect);
		}

		public Rectangle RectangleToClient(Rectangle rect)
		{
			return _control.RectangleToClient(rect);
		}

		public Point PointToScreen(Point p)
		{
			return _control.PointToScreen(p);
		}

		public Point PointToClient(Point p)
		{
			return _control.PointToClient(p);
		}

		#endregion

		#region Default IScreenRefreshService

		public void Invalidate(Rectangle rect)
		{
			_control.Invalidate(rect);
		}

		public void CreateHandle()
		{
			_control.CreateControl();
		}

		public void BeginUpdate()
		{
			// Without permission the call is ignored and the counter is not touched, so the
			// matching EndUpdate then returns false.
			if (!this.HasUnmanagedCodePermission)
				return;
			this.BeginUpdateInternal();
		}

		private void BeginUpdateInternal()
		{
			// Before the handle exists nothing is counted, so an EndUpdate paired with this call
			// sends no message.
			if (!_control.IsHandleCreated)
				return;
			// Only the outermost call sends the message, with 0 as its first argument; two nested
			// calls raise the count to 2 but send a single message.
			if (this._beginUpdateCount == 0)
				Win32.SendMessage(new HandleRef((object)this, _control.Handle), 11, 0, 0);
			++this._beginUpdateCount;
		}

		public bool EndUpdate()
		{
			if (!this.HasUnmanagedCodePermission)
				return false;
			return this.EndUpdateInternal();
		}

		private bool EndUpdateInternal()
		{
			bool flag = false;
			// An EndUpdate with no pending BeginUpdate leaves the count at 0 and returns false.
			if (this._beginUpdateCount > 0)
			{
				int num = this._beginUpdateCount - 1;
				this._beginUpdateCount = num;
				// For example, with a count of 2 the first EndUpdate drops it to 1 and returns
				// false, and the second drops it to 0, sends the message with -1 and returns true.
				if (num == 0)
				{
					Win32.SendMessage(new HandleRef((object)this, _control.Handle), 11, -1, 0);
					flag = true;
				}
			}
			return flag;
		}

		public void Update()
		{
			_screenUpdater.DrawImmediately();
		}

		event PaintEventHandler IScreenRefreshService.Paint
		{
			add
			{
				base.AddEventHandler(_screenRefreshEvent, value);
			}
			remove
			{
				base.RemoveEventHandler(_screenRefreshEvent, value);
			}
		}
		protected virtual void RaisePaint(PaintEventArgs e)
		{
			PaintEventHandler handler = base.Events[_screenRefreshEvent] as PaintEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Shared by all mouse raise methods; with no subscribers the event is dropped.
		/// </summary>
		private void HandleMouseEvent(object eventKey, MouseEventArgs e)
		{
			MouseEventHandler handler = base.Events[eventKey] as MouseEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void TrackMouseHover()
		{
			// A nonzero interval is passed as whole milliseconds truncated to uint, so 400.7 ms
			// becomes 400; a zero interval passes uint.MaxValue instead.
			if (_control.HoverInterval != TimeSpan.Zero)
			{
				Win32.TRACKMOUSEEVENT tme = new Win32.TRACKMOUSEEVENT(_control.Handle, (uint)_control.HoverInterval.TotalMilliseconds);
				Win32.TrackMouseEvent(ref tme);
			}
			else
			{
				Win32.TRACKMOUSEEVENT tme = new Win32.TRACKMOUSEEVENT(_control.Handle, uint.MaxValue);
				Win32.TrackMouseEvent(ref tme);
			}
		}

		#endregion

		#region Control event handlers

		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			this.RaiseVisibleChanged(e);
		}

		private void OnControlLayout(object sender, LayoutEventArgs e)
		{
			// The layout arguments are dropped, and OnLayout always receives EventArgs.Empty.
			OnLayout(EventArgs.Empty);
		}

		private void OnControlHandleCreated(object sender, EventArgs e)
		{
			this.RaiseHandleCreated(e);
		}

		private void OnControlGotFocus(object sender, EventArgs e)
		{
			this.RaiseGotFocus(e);
		}

		private void OnControlLostFocus(object sender, EventArgs e)
		{
			this.RaiseLostFocus(e);
		}

		private void OnControlMouseHover(object sender, EventArgs e)
		{
			this.RaiseMouseHover(e);
		}

		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			this.RaiseMouseDown(e);
		}

		private void OnControlMouseMove(object sender, MouseEventArgs e)
		{
			this.RaiseMouseMove(e);
		}

		private void OnControlMouseUp(object sender, MouseEventArgs e)
		{
			this.RaiseMouseUp(e);
		}

		private void OnControlMouseWheel(object sender, MouseEventArgs e)
		{
			this.RaiseMouseWheel(e);
		}

		private void OnControlMouseEnter(object sender, EventArgs e)
		{
			this.RaiseMouseEnter(e);
		}

		private void OnControlMouseLeave(object sender, EventArgs e)
		{
			this.RaiseMouseLeave(e);
		}

		private void OnControlKeyDown(object sender, KeyEventArgs e)
		{
			this.RaiseKeyDown(e);
		}

		private void OnControlKeyUp(object sender, KeyEventArgs e)
		{
			this.RaiseKeyUp(e);
		}

		private void OnControlKeyPress(object sender, KeyPressEventArgs e)
		{
			this.RaiseKeyPress(e);
		}

		private void OnControlPaint(object sender, PaintEventArgs e)
		{
			this.RaisePaint(e);
		}

		#endregion
	}
}
