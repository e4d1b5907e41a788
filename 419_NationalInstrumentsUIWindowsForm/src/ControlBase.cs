/*
 * Provides an abstract Windows Forms control base whose appearance and caption state live in a
 * manager object created once in the constructor. Almost every property getter and setter first
 * checks for disposal and then forwards to that manager. Changes come back from the manager's
 * PropertyChanged event along two paths. OnPropertyChanged looks up a handler in a private list by
 * property key and calls a virtual On...Changed method, which raises the public ...Changed event
 * stored under the same key in the inherited Events list. OnIPropertyChanging turns the key into a
 * standard PropertyChangedEventArgs when the name matches a property of the control. Dispose
 * unhooks these subscriptions before base disposal, and the Disposed event then disposes the
 * manager and the private handler list.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;
using System.Drawing.Drawing2D;

using PropertyTable = System.Collections.Hashtable;
using System.Globalization;

namespace NationalInstruments.UI.WindowsForms
{
	#region ControlBase
	/// <summary>
	/// The base control class for all controls.
	/// </summary>
	public abstract class ControlBase
		: Control,IControlBase,ISupportInitialize
	{
		#region Internal Fields
		/// <summary>
		/// Holds property values, painting and image export for this control. It is assigned once
		/// from CreateManager in the constructor, read everywhere through the ControlBaseManager
		/// alias, and disposed when the Disposed event fires.
		/// </summary>
		private NationalInstruments.Restricted.ControlBaseManager manager;
		/// <summary>
		/// Private handler list keyed by manager property keys. It holds the internal notification
		/// handlers registered in the constructor and is separate from the inherited Events list,
		/// which holds public subscribers.
		/// </summary>
		private EventHandlerList events;
		/// <summary>
		/// True after the public Cursor setter assigned a non-null cursor. SansDesignTimeCursor
		/// changes the cursor without touching this flag.
		/// </summary>
		private bool isCursorSet;
		/// <summary>
		/// Maps a property name to the PropertyBinding created for it by BindInheritedProperties,
		/// so each name is bound at most once and UnbindProperties can dispose every binding.
		/// </summary>
		private PropertyTable propertyTraceList;
		#endregion Internal Fields

		#region IPropertyChanged Members
		/// <summary>
		/// Raises the standard PropertyChanged event only when the key resolves to a name. Keys
		/// that GetPropertyName filters out, such as Bounds or a name with no matching descriptor,
		/// raise nothing.
		/// </summary>
		private void OnIPropertyChanged(PropertyKey pkey)
		{
			string propertyName = GetPropertyName(pkey);
			if(propertyName != null)
				RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Looks up the standard PropertyChanged handler in the inherited Events list under
		/// ControlElement.EventPropertyChanged. With no subscriber the cast yields null and nothing
		/// is raised. Both manager key changes and PropertyChangeForwarder binding notifications
		/// end up here.
		/// </summary>
		internal void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			System.ComponentModel.PropertyChangedEventHandler changedHandler = 
				Events[ControlElement.EventPropertyChanged] as System.ComponentModel.PropertyChangedEventHandler;
			if(changedHandler != null)
				changedHandler(this,e);
		}
		/// <summary>
		/// Receives every manager PropertyChanged notification through the second constructor
		/// subscription. It passes only the key on, so a derived class can intercept it by
		/// overriding OnIPropertyChangedInternal.
		/// </summary>
		private void OnIPropertyChanging(object sender, Restricted.PropertyChangedEventArgs e)
		{ 
			OnIPropertyChangedInternal(e.PropertyKey);
		}
		/// <summary>
		/// Override point for derived controls. The base implementation only forwards to
		/// OnIPropertyChanged.
		/// </summary>
		internal virtual void OnIPropertyChangedInternal(PropertyKey propertyKey)
		{ 
			OnIPropertyChanged(propertyKey);
		}
		/// <summary>
		/// Returns null for Bounds, so a bounds change never produces a standard PropertyChanged
		/// notification. Other names are kept only if FindPropertyName confirms them.
		/// </summary>
		internal virtual string GetPropertyName(PropertyKey propertyKey)
		{ 
			if (propertyKey.PropertyName.Equals("Bounds"))
				return null;
			else
				return FindPropertyName(propertyKey);
		}
		/// <summary>
		/// Checks the key's name against the TypeDescriptor view of this instance and returns the
		/// name unchanged when a descriptor exists. For example a key named Caption returns
		/// "Caption" because the public Caption property exists, while a name with no descriptor
		/// returns null. The descriptor collection is fetched again on every call.
		/// </summary>
		internal string FindPropertyName(PropertyKey pkey)
		{
			PropertyDescriptorCollection testProperties = TypeDescriptor.GetProperties(this);
			if (testProperties[pkey.PropertyName] != null)
				return pkey.PropertyName;
			
			return null;
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Default constructor for the control.
		/// </summary>
		protected ControlBase()
		{
			// The manager must exist before the lines below, because they read its property keys
			// and subscribe to its events. CreateManager is virtual and runs here, before the body
			// of a derived constructor, so an override cannot rely on state that body sets up.
			manager = CreateManager();
			// First of two subscriptions to the manager's PropertyChanged. This one dispatches
			// each change to the per-key handler registered below in the private list.
			ControlBaseManager.PropertyChanged += new Restricted.PropertyChangedEventHandler(OnPropertyChanged);
			
			// Must be created before the AddHandler calls below, and OnPropertyChanged reads it
			// for every manager change.
			events = new EventHandlerList();
			// Each registration maps a manager property key to a protected On...Changed method.
			// When the manager reports a change under that key, OnPropertyChanged calls the
			// method, which raises the public event subscribed under the same key. For example a
			// change under PropertyCaptionFont calls OnCaptionFontChanged, which raises
			// CaptionFontChanged.
			PropertyChangedEvents.AddHandler(ControlElement.PropertyCanShowFocus,new PropertyChangedNotificationHandler(OnCanShowFocusChanged));
			PropertyChangedEvents.AddHandler(ControlElement.PropertyBorder,new PropertyChangedNotificationHandler(OnBorderChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyImmediateUpdates,new PropertyChangedNotificationHandler(OnImmediateUpdatesChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaption,new PropertyChangedNotificationHandler(OnCaptionChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionFont,new PropertyChangedNotificationHandler(OnCaptionFontChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionForeColor,new PropertyChangedNotificationHandler(OnCaptionForeColorChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionBackColor,new PropertyChangedNotificationHandler(OnCaptionBackColorChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionPosition,new PropertyChangedNotificationHandler(OnCaptionPositionChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionVisible,new PropertyChangedNotificationHandler(OnCaptionVisibleChanged));
			PropertyChangedEvents.AddHandler(ControlElement.PropertyBackgroundImageAlignment,new PropertyChangedNotificationHandler(OnBackgroundImageAlignmentChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyInnerBoundsExternal,new PropertyChangedNotificationHandler(OnInnerBoundsChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyHoverInterval, new PropertyChangedNotificationHandler(OnHoverIntervalChanged));
			PropertyChangedEvents.AddHandler(ControlBaseManager.PropertyCaptionVerticalOrientation, 
				new PropertyChangedNotificationHandler(OnCaptionVerticalOrientationChanged));

			// Caption drawing notifications from the manager are translated into the public
			// BeforeDrawCaption and AfterDrawCaption events by the two Handle methods. Dispose
			// removes both subscriptions.
			ControlBaseManager.BeforeDrawCaption += new ControlElementDrawEventHandler(HandleBeforeDrawCaption);
			ControlBaseManager.AfterDrawCaption += new ControlElementDrawEventHandler(HandleAfterDrawCaption);

			// this code is for double buffering
			SetStyle(ControlStyles.UserPaint 
				| ControlStyles.ResizeRedraw 
				| ControlStyles.StandardClick 
				| ControlStyles.Selectable
				| ControlStyles.UserMouse 
				| ControlStyles.SupportsTransparentBackColor
				| ControlStyles.StandardDoubleClick
				| ControlStyles.AllPaintingInWmPaint 
				| ControlStyles.OptimizedDoubleBuffer
				, true);
			
			// Test to see if cursor set
			isCursorSet = false;
			
			// Cleared so BackgroundImage returns the manager's image at all times except during
			// OnPaintBackground.
			paintingBackground = false;
			
			// Reset the mouse point
			mousePoint = InternalClonedMouse;

			// Starts false so the disposal checks throw normally. Dispose sets it when the control
			// has a site, and after that ThrowExceptionIfDisposed never throws.
			checkSiteMismatch = false;
			
			// Handle disposed event
			Disposed += new EventHandler(ControlBase_Disposed);

			// forward manager events
			ControlBaseManager.PropertyChanged += new Restricted.PropertyChangedEventHandler(OnIPropertyChanging);
			
			// create property trace list
			propertyTraceList = new PropertyTable();
		}
		/// <summary>
		/// Fires from inside base.Dispose, which the Dispose override calls after unhooking. The
		/// manager and the private handler list are therefore disposed only after every handler
		/// removal that needs them has run.
		/// </summary>
		private void ControlBase_Disposed(object sender, EventArgs e)
		{
			if (manager != null) ControlBaseManager.Dispose();
			if (events != null) events.Dispose();
		}
		/// <summary>
		/// Creates a PropertyBinding for each public property whose DeclaringType is exactly
		/// Control. Properties overridden in this class or a derived one report the overriding type
		/// and are skipped, as are properties declared further up, such as on Component. Names
		/// already in the trace list are skipped too, so a second call adds no duplicate bindings.
		/// </summary>
		internal void BindInheritedProperties()
		{
			PropertyDescriptorCollection testProperties = TypeDescriptor.GetProperties(this);
			foreach (System.Reflection.PropertyInfo info in this.GetType().GetProperties()) 
			{
				string propName = info.Name;
				if (info.DeclaringType == typeof(Control) && !propertyTraceList.ContainsKey(propName))
				{
					// Each binding reports through a new PropertyChangeForwarder into
					// RaisePropertyChanged. The descriptor comes from TypeDescriptor rather than
					// reflection, and the indexer yields null when TypeDescriptor has no property
					// of that name; that null is passed on as is.
					propertyTraceList[propName] = new PropertyBinding(
						new PropertyChangeForwarder(this), 
						this, 
						testProperties[propName]);
				}
			}
		}
		/// <summary>
		/// Disposes every binding and empties the list, so a later BindInheritedProperties call
		/// binds all names again. Dispose calls this while unhooking.
		/// </summary>
		internal void UnbindProperties()
		{
			foreach(PropertyBinding notif in propertyTraceList.Values)
				notif.Dispose();
			
			propertyTraceList.Clear();
		}
		#endregion // Constructor
		#region Cloning
		/// <summary>
		/// Gives the rest of the assembly access to the manager. GetService also hands it out for
		/// IDesignModeInfoProvider and INotifyContextChanged requests.
		/// </summary>
		internal NationalInstruments.Restricted.ControlBaseManager Manager
		{
			get
			{
				return manager;
			}
		}
		/// <summary>
		/// Reads the value stored by the Control base class and bypasses the BackColor override,
		/// which returns the manager's color. The BackColor setter writes both stores, and
		/// ResetBackColor sets the base store to Color.Empty.
		/// </summary>
		internal Color AmbientBackColor
		{
			get
			{
				return base.BackColor;
			}
		}
		/// <summary>
		/// Base-class foreground color, kept in step by the ForeColor setter and reset.
		/// </summary>
		internal Color AmbientForeColor
		{
			get
			{
				return base.ForeColor;
			}
		}
		/// <summary>
		/// Base-class font, bypassing the Font override that reads the manager.
		/// </summary>
		internal Font AmbientFont
		{
			get
			{
				return base.Font;
			}
		}
		#endregion
		#region Private Implementation
		/// <summary>
		/// Private alias for Manager that the rest of the class uses. Both return the same field.
		/// </summary>
		private NationalInstruments.Restricted.ControlBaseManager ControlBaseManager
		{
			get
			{
				return Manager;
			}
		}
		/// <summary>
		/// Exposes the private per-key handler list, not the inherited Events list that holds
		/// public subscribers.
		/// </summary>
		internal EventHandlerList PropertyChangedEvents
		{
			get
			{
				return events;
			}
		}
		internal bool IsCursorSet
		{
			get
			{
				return isCursorSet;
			}
		}
		/// <summary>
		/// True only while OnPaintBackground runs the base background painting.
		/// </summary>
		private bool PaintingBackground
		{
			get
			{
				return paintingBackground;
			}
		}


		/// <summary>
		/// Dispatches a manager change to the handler registered under the same key in the private
		/// list, and ignores keys with no registered handler. A change under PropertyBorder, for
		/// instance, calls OnBorderChanged, which raises BorderChanged to public subscribers.
		/// </summary>
		private void OnPropertyChanged(object sender, Restricted.PropertyChangedEventArgs e)
		{
			PropertyChangedNotificationHandler changedHandler = 
				PropertyChangedEvents[e.PropertyKey] as PropertyChangedNotificationHandler;
			if(changedHandler != null)
				changedHandler(EventArgs.Empty);
		}


		/// <summary>
		/// Returns the Default Size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				RaiseExceptionIfDisposed();
				// The size comes from a static member of the manager class, so every instance
				// reports the same default size. Reading it after disposal throws.
				return NationalInstruments.Restricted.ControlBaseManager.DefaultControlSize;
			}
		}
		#endregion

		#region Public Design Time Properties
		#region CanShowFocus
		/// <summary>
		/// Gets or sets whether or not the control can display focus state.
		/// </summary>
		[
		Category("Appearance"),
		Description("Determines whether the control draws a focus rectangle when the control has focus.")
		]
		public bool CanShowFocus
		{
			get
			{
				// Like most accessors in this class, the getter throws on a disposed control
				// unless it is in design mode or was sited when disposed. It then reads the value
				// from the manager, which is the only store for this property.
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CanShowFocus;
			}
			set
			{
				RaiseExceptionIfDisposed();
				ControlBaseManager.CanShowFocus = value;
			}
		}
		/// <summary>
		/// The designer finds ShouldSerialize and Reset methods by naming convention. Each pair
		/// here defers to the manager, using the same property key that drives change notification.
		/// </summary>
		private bool ShouldSerializeCanShowFocus()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyCanShowFocus);
		}
		private void ResetCanShowFocus()
		{
			ControlBaseManager.ResetValue(ControlElement.PropertyCanShowFocus);
		}
		#endregion
		#region Border
		/// <summary>
		/// Gets or sets the border style of the control.
		/// </summary>
		[
		Description("The border style of the control."),
		RefreshProperties(RefreshProperties.Repaint),
		Category("Appearance")
		]
		public Border Border
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.Border;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Null is rejected here with an argument-null exception naming Border, before the
				// manager sees it.
				if(value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("Border");
				ControlBaseManager.Border = value;
			}
		}
		private bool ShouldSerializeBorder()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyBorder);
		}
		private void ResetBorder()
		{
			ControlBaseManager.ResetValue(ControlElement.PropertyBorder);
		}
		#endregion
		#region BackColor
		/// <summary>
		/// Gets or sets the background color of the control.
		/// </summary>
		[
		Description("The background color of the control."),
		RefreshProperties(RefreshProperties.Repaint),
		Category("Appearance")
		]
		public override Color BackColor
		{
			get
			{
				RaiseExceptionIfDisposed();
				// Returns the manager's color, not the one stored in the Control base class.
				return ControlBaseManager.BackColor;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Compares with the manager's current color through the getter, so assigning the
				// same color does nothing here. A new color is written to the manager and to the
				// Control base store, and then BackColorChanged is raised.
				if(BackColor != value)
				{
					ControlBaseManager.BackColor = value;
					base.BackColor = value;
					OnBackColorChanged(EventArgs.Empty);
				}
			}
		}
		private bool ShouldSerializeBackColor()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyBackColor);
		}
		/// <summary>
		/// Resets the BackColor property to its original state.
		/// </summary>
		public override void ResetBackColor()
		{
			// Color.Empty clears the base store, so AmbientBackColor falls back to the inherited
			// value. The manager value is reset separately, and BackColorChanged is raised even
			// when neither value changed.
			base.BackColor = Color.Empty;
			ControlBaseManager.ResetValue(ControlElement.PropertyBackColor);
			OnBackColorChanged(EventArgs.Empty);
		}
		#endregion
		#region Cursor
		/// <summary>
		/// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		[
		AmbientValue(null),
		Description("The cursor that is displayed when the mouse pointer is over the control."),
		Category("Appearance")
		]
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				RaiseExceptionIfDisposed();
				// The cursor lives in the Control base class, not in the manager.
				return base.Cursor;
			}
			set
			{
				RaiseExceptionIfDisposed();
				base.Cursor = value;
				
				// Records whether a non-null cursor was set through this public setter. Assigning
				// null clears the flag.
				isCursorSet = value != null;
			}
		}
		/// <summary>
		/// Changes the displayed cursor without updating isCursorSet and without the disposal
		/// check, so IsCursorSet keeps reporting only what the public setter chose.
		/// </summary>
		internal void SansDesignTimeCursor(System.Windows.Forms.Cursor c)
		{
			base.Cursor = c;
		}
		#endregion
		#region BackgroundImage
		/// <summary>
		/// Gets or sets the image to display in the background of the control.
		/// </summary>
		[
		Localizable(true),
		Category("Appearance"),
		Description("The image to display in the background of the control.")
		]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				RaiseExceptionIfDisposed();
				// While OnPaintBackground runs, the getter returns null, so the base background
				// painting, which reads the BackgroundImage property, draws no image. At all other
				// times the manager's image is returned.
				if(PaintingBackground == false)
					return ControlBaseManager.BackgroundImage;
				else
					return null;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Compares references through the getter, so assigning the same Image instance
				// does nothing. Unlike BackColor and Font, the image is stored only in the manager
				// and never passed to the Control base.
				if(BackgroundImage != value)
				{
					ControlBaseManager.BackgroundImage = value;
					OnBackgroundImageChanged(EventArgs.Empty);
				}
			}
		}
		private bool ShouldSerializeBackgroundImage()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyBackgroundImage);
		}
		private void ResetBackgroundImage()
		{
			ControlBaseManager.ResetValue(ControlElement.PropertyBackgroundImage);
		}
		#endregion
		#region BackgroundImageAlignment
		/// <summary>
		/// Gets or sets the layout of the background image of the control.
		/// </summary>
		[
		Description("The alignment of the background image of the control."),
		Editor("NationalInstruments.UI.Internal.Design.ImageAlignmentEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor)),
		Category("Appearance")
		]
		public ImageAlignment BackgroundImageAlignment
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.BackgroundImageAlignment;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Enum.IsDefined rejects numeric values outside the declared members, such as an
				// arbitrary cast integer, with an invalid-enum-argument exception before the
				// manager is touched.
				if(!Enum.IsDefined(typeof(ImageAlignment),value))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ImageAlignment));
				ControlBaseManager.BackgroundImageAlignment = value;
			}
		}
		private bool ShouldSerializeBackgroundImageAlignment()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyBackgroundImageAlignment);
		}
		private void ResetBackgroundImageAlignment()
		{
			ControlBaseManager.ResetValue(ControlElement.PropertyBackgroundImageAlignment);
		}
		#endregion
		#region Font
		/// <summary>
		/// Gets or sets the font of the text that is displayed by the control.
		/// </summary>
		[
		Category("Appearance"),
		Description("The font of the text that is displayed by the control."),
		AmbientValue(null),
		Localizable(true)
		]
		public override Font Font
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.Font;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Font does not overload the equality operators, so this compares references. A
				// distinct but equal Font instance still goes through the update and raises
				// FontChanged.
				if(Font != value) // check for the null instance
				{
					ControlBaseManager.Font = value;
					base.Font = value;
					OnFontChanged(EventArgs.Empty);
				}
			}
		}
		private bool ShouldSerializeFont()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyFont);
		}
		/// <summary>
		/// Resets the Font property to its default value.
		/// </summary>
		public override void ResetFont()
		{
			// Resets the manager value first, then assigns null to the base font, which makes the
			// base fall back to its ambient font. Unlike the color resets, this method does not
			// call OnFontChanged itself.
			ControlBaseManager.ResetValue(ControlElement.PropertyFont);
			base.Font = null;
		}
		#endregion
		#region ForeColor
		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		[
		Description("The foreground color of the control."),
		Category("Appearance"),
		RefreshProperties(RefreshProperties.Repaint),
		AmbientValue(typeof(Color), "Empty")
		]
		public override Color ForeColor
		{
			get
			{
				RaiseExceptionIfDisposed();
				// Returns the manager's color. As with BackColor, the setter keeps the base store
				// in step.
				return ControlBaseManager.ForeColor;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// An unchanged color is skipped. A new one goes to the manager and the base store,
				// and then ForeColorChanged is raised.
				if(ForeColor != value)
				{
					ControlBaseManager.ForeColor = value;
					base.ForeColor = value;
					OnForeColorChanged(EventArgs.Empty);
				}
			}
		}
		private bool ShouldSerializeForeColor()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlElement.PropertyForeColor);
		}
		/// <summary>
		/// Resets the ForeColor property to its original state.
		/// </summary>
		public override void ResetForeColor()
		{
			// Mirrors ResetBackColor: the base color is cleared to Color.Empty, the manager value
			// is reset, and ForeColorChanged is raised unconditionally.
			base.ForeColor = Color.Empty;
			ControlBaseManager.ResetValue(ControlElement.PropertyForeColor);
			OnForeColorChanged(EventArgs.Empty);
		}
		#endregion
		#region Text
		/// <summary>
		/// Internal use only. This is shadowed by the Caption.
		/// </summary>
		[
		Description("The caption for the control."),
		Localizable(true),
		EditorBrowsable(EditorBrowsableState.Never),
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Category("Appearance"),
		Browsable(false)
		]
		public override string Text
		{
			get
			{
				// Text is an alias for Caption, so code using the standard Control.Text sees the
				// caption. After disposal it returns an empty string instead of throwing, and the
				// setter does nothing.
				if (!IsDisposed)
					return Caption;
				else
					return string.Empty;
			}
			set
			{
				if (!IsDisposed)
					Caption = value;
			}
		}
		#endregion
		#region Caption
		/// <summary>
		/// Gets or sets the caption for the control.
		/// </summary>
		[
		Description("The caption for the control."),
		Category("Appearance")
		]
		public string Caption
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.Caption;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// The manager stores the caption. When it reports a change under PropertyCaption,
				// OnPropertyChanged routes it to OnCaptionChanged and OnIPropertyChanging raises
				// the standard PropertyChanged for Caption.
				ControlBaseManager.Caption = value;
			}
		}
		private bool ShouldSerializeCaption()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaption);
		}
		private void ResetCaption()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaption);
		}
		#endregion
		#region CaptionFont
		/// <summary>
		/// Gets or sets the font of the caption displayed by the control.
		/// </summary>
		[
		Category("Appearance"),
		Description("The font of the caption displayed by the control.")
		]
		public Font CaptionFont
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionFont;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Null is not checked here; whatever is passed goes to the manager as is.
				ControlBaseManager.CaptionFont = value;
			}
		}
		private bool ShouldSerializeCaptionFont()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionFont);
		}
		private void ResetCaptionFont()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionFont);
		}
		#endregion
		#region CaptionForeColor
		/// <summary>
		/// Gets or sets the foreground color of the caption that is displayed by the control.
		/// </summary>
		[
		Category("Appearance"),
		Description("The foreground color of the caption that is displayed by the control."),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public Color CaptionForeColor
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionForeColor;
			}
			set
			{
				RaiseExceptionIfDisposed();
				ControlBaseManager.CaptionForeColor = value;
			}
		}
		private bool ShouldSerializeCaptionForeColor()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionForeColor);
		}
		private void ResetCaptionForeColor()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionForeColor);
		}
		#endregion
		#region CaptionBackColor
		/// <summary>
		/// Gets or sets the background color of the caption that is displayed by the control.
		/// </summary>
		[
		Category("Appearance"),
		Description("The background color of the caption that is displayed by the control."),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public Color CaptionBackColor
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionBackColor;
			}
			set
			{
				RaiseExceptionIfDisposed();
				ControlBaseManager.CaptionBackColor = value;
			}
		}
		private bool ShouldSerializeCaptionBackColor()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionBackColor);
		}
		private void ResetCaptionBackColor()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionBackColor);
		}
		#endregion
		#region CaptionPosition
		/// <summary>
		/// Gets or sets the position of the caption that is displayed by the control.
		/// </summary>
		[
		Description("The position of the caption that is displayed by the control."),
		Editor("NationalInstruments.UI.Internal.Design.ControlCaptionPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.Repaint),
		Category("Appearance")
		]
		public CaptionPosition CaptionPosition
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionPosition;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Same defined-member check as BackgroundImageAlignment, so only declared
				// CaptionPosition members reach the manager.
				if(!Enum.IsDefined(typeof(CaptionPosition),value))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(CaptionPosition));
				ControlBaseManager.CaptionPosition = value;
			}
		}
		private bool ShouldSerializeCaptionPosition()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionPosition);
		}
		private void ResetCaptionPosition()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionPosition);
		}
		#endregion
		#region CaptionVerticalOrientation
		/// <summary>
		/// Gets or sets the orientation of the caption when displayed to the left or right of the control.
		/// </summary>
		[
		Description("The orientation of the caption when displayed vertically to the left or right of the control."),
		Category("Appearance")
		]
		public VerticalCaptionOrientation CaptionVerticalOrientation
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionVerticalOrientation;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Rejects values outside the declared VerticalCaptionOrientation members.
				if(!Enum.IsDefined(typeof(VerticalCaptionOrientation),value))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(VerticalCaptionOrientation));
				ControlBaseManager.CaptionVerticalOrientation = value;
			}
		}
		private bool ShouldSerializeCaptionVerticalOrientation()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionVerticalOrientation);
		}
		private void ResetCaptionVerticalOrientation()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionVerticalOrientation);
		}
		#endregion
		#region CaptionVisible
		/// <summary>
		/// Gets or sets whether or not the control displays a caption.
		/// </summary>
		[
		Description("Determines whether the caption is displayed by the control."),
		Category("Appearance")
		]
		public bool CaptionVisible
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.CaptionVisible;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// CaptionVisibleChanged follows from the OnCaptionVisibleChanged registration made
				// in the constructor.
				ControlBaseManager.CaptionVisible = value;
			}
		}
		private bool ShouldSerializeCaptionVisible()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionVisible);
		}
		private void ResetCaptionVisible()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyCaptionVisible);
		}
		#endregion
		#region ImmediateUpdates
		/// <summary>
		/// Gets or sets whether or not the control updates immediately when invalidated.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether the control updates immediately when invalidated.")
		]
		public bool ImmediateUpdates
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.ImmediateUpdates;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Stored only in the manager. The key PropertyImmediateUpdates drives
				// ImmediateUpdatesChanged.
				ControlBaseManager.ImmediateUpdates = value;
			}
		}
		private bool ShouldSerializeImmediateUpdates()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyImmediateUpdates);
		}
		private void ResetImmediateUpdates()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyImmediateUpdates);
		}
		#endregion
		#region HoverInterval
		/// <summary>
		/// Gets or sets the amount of time necessary for the control to be in a state of mouse hover.
		/// </summary>
		[
		TypeConverter(typeof(FormattedTimeSpanConverter)),
		Category("Behavior"),
		Description("The time between when the mouse stops moving and when the MouseHover event is raised."),
		Editor("NationalInstruments.Internal.Design.TimeSpanEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))
		]
		public TimeSpan HoverInterval
		{
			get
			{
				RaiseExceptionIfDisposed();
				return ControlBaseManager.HoverInterval;
			}
			set
			{
				RaiseExceptionIfDisposed();
				// Rejects spans longer than Int32.MaxValue milliseconds, about 24.8 days, so the
				// value fits an int count of milliseconds. For example TimeSpan.FromDays(25) is
				// 2,160,000,000 ms and throws, while TimeSpan.FromDays(24) is 2,073,600,000 ms and
				// is accepted.
				if(value.TotalMilliseconds > Int32.MaxValue)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("HoverInterval");
				ControlBaseManager.HoverInterval = value;
			}
		}
		private bool ShouldSerializeHoverInterval()
		{
			return ControlBaseManager.ShouldSerializeValue(ControlBaseManager.PropertyHoverInterval);
		}
		private void ResetHoverInterval()
		{
			ControlBaseManager.ResetValue(ControlBaseManager.PropertyHoverInterval);
		}
		#endregion
		#region Interface Stuff
		/// <summary>
		/// These explicit interface members put the disposal check in front of the inherited
		/// Control properties they forward to.
		/// </summary>
		bool IControlBase.Enabled
		{
			get
			{
				RaiseExceptionIfDisposed();
				return Enabled;
			}
			set
			{
				RaiseExceptionIfDisposed();
				Enabled = value;
			}
		}
		bool IControlBase.Visible
		{
			get
			{
				RaiseExceptionIfDisposed();
				return Visible;
			}
			set
			{
				RaiseExceptionIfDisposed();
				Visible = value;
			}
		}
		int IControlBase.Width
		{
			get
			{
				RaiseExceptionIfDisposed();
				return Width;
			}
			set
			{
				RaiseExceptionIfDisposed();
				Width = value;
			}
		}
		int IControlBase.Height
		{
			get
			{
				RaiseExceptionIfDisposed();
				return Height;
			}
			set
			{
				RaiseExceptionIfDisposed();
				Height = value;
			}
		}
		#endregion
		#region InnerBounds
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle InnerBounds
		{
			get
			{
				RaiseExceptionIfDisposed();
				// Read-only, and hidden from the property grid and from serialization. The value
				// comes from the manager, and InnerBoundsChanged follows the manager's
				// PropertyInnerBoundsExternal key.
				return ControlBaseManager.InnerBoundsExternal;
			}
		}
		#endregion
		#endregion
		#region IDisposable Members
		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the 
		/// managed resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the disposing path unhooks anything. A finalizer call goes straight to the
			// base.
			if(disposing)
			{
				// Takes the same instance lock as AddEventHandler and RemoveEventHandler, so a
				// subscription cannot run in the middle of the teardown.
				lock(this)
				{
					// IsDisposed is still false on the first call because base.Dispose has not run
					// yet, so the unhooking runs once. A second Dispose finds IsDisposed true and
					// skips it.
					if(!IsDisposed)
					{ 
						// Tells the manager that disposal has begun before any handler is removed.
						ControlBaseManager.IsControlDisposing = true;

						// A sited control sets checkSiteMismatch, which switches off the throw in
						// ThrowExceptionIfDisposed from then on. Accessors called after disposal
						// then run without throwing.
						if(Site != null)
							checkSiteMismatch = true;
						
						// Removing with a new delegate works because delegate equality compares
						// the target and method, not the instance.
						ControlBaseManager.PropertyChanged -= new Restricted.PropertyChangedEventHandler(OnIPropertyChanging);
						// Disposes the bindings created by BindInheritedProperties and empties the
						// trace list.
						UnbindProperties();

						ControlBaseManager.AfterDrawCaption -= new ControlElementDrawEventHandler(HandleAfterDrawCaption);
						ControlBaseManager.BeforeDrawCaption -= new ControlElementDrawEventHandler(HandleBeforeDrawCaption);
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaptionPosition,new PropertyChangedNotificationHandler(OnCaptionPositionChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaptionBackColor,new PropertyChangedNotificationHandler(OnCaptionBackColorChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaptionForeColor,new PropertyChangedNotificationHandler(OnCaptionForeColorChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaptionFont,new PropertyChangedNotificationHandler(OnCaptionFontChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaption,new PropertyChangedNotificationHandler(OnCaptionChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyImmediateUpdates,new PropertyChangedNotificationHandler(OnImmediateUpdatesChanged));
						PropertyChangedEvents.RemoveHandler(ControlElement.PropertyBorder,new PropertyChangedNotificationHandler(OnBorderChanged));
						PropertyChangedEvents.RemoveHandler(ControlElement.PropertyCanShowFocus,new PropertyChangedNotificationHandler(OnCanShowFocusChanged));
						PropertyChangedEvents.RemoveHandler(ControlElement.PropertyBackgroundImageAlignment,new PropertyChangedNotificationHandler(OnBackgroundImageAlignmentChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyInnerBoundsExternal,new PropertyChangedNotificationHandler(OnInnerBoundsChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyHoverInterval, new PropertyChangedNotificationHandler(OnHoverIntervalChanged));
						PropertyChangedEvents.RemoveHandler(ControlBaseManager.PropertyCaptionVerticalOrientation, 
							new PropertyChangedNotificationHandler(OnCaptionVerticalOrientationChanged));
						// The dispatching subscription is removed last, after the per-key handlers
						// it would call have been taken out.
						ControlBaseManager.PropertyChanged -= new Restricted.PropertyChangedEventHandler(OnPropertyChanged);
					}
				}
			}
			// Runs for both disposing and finalizing calls. On the disposing path the Disposed
			// event raised from here disposes the manager and the private handler list.
			base.Dispose(disposing);
		}
		#endregion
		#region Miscellaneous Public Members
		#region ISite
		/// <summary>
		/// Returns the requested service for the control.
		/// </summary>
		object IServiceProvider.GetService(Type service)
		{
			// Routes the explicit interface call to the protected override below, so both paths
			// answer the same way.
			return GetService(service);
		}
		/// <summary>
		/// Returns an object that implements the ISupportUpdate interface if requested, the
		/// 'this' reference if it implements the requested type, or the base service otherwise.
		/// </summary>
		protected override object GetService(Type service)
		{
			// A few service types are answered before the site is asked. ISupportUpdate gets a new
			// wrapper, IDesignModeInfoProvider and INotifyContextChanged get the manager, and any
			// type this control is an instance of gets the control itself. A null type returns
			// null without reaching the base.
			object retval = null;
			if(service != null)
			{
				if(service == typeof(ISupportUpdate))
				{
					// A new wrapper is created on every request. Its BeginUpdate and EndUpdate
					// call the control's own methods.
					retval = new ControlBaseUpdateSupport(this);
				}
				else if(service == typeof(IDesignModeInfoProvider) || service == typeof(INotifyContextChanged))
				{
					retval = Manager;
				}
				else if(service.IsInstanceOfType(this))
				{
					retval = this;
				}
				else
				{
					retval = base.GetService(service);
				}
			}
			return retval;
		}
		#endregion
		public override string ToString()
		{
			RaiseExceptionIfDisposed();
			// Throws on a disposed control, unlike Text. A subclass named MyGauge with caption
			// Speed gives "MyGauge: Caption=Speed".
			return string.Format(CultureInfo.CurrentCulture, "{0}: Caption={1}", GetType().Name, Caption);
		}
		
		#region Manager Creation
		internal virtual NationalInstruments.Restricted.ControlBaseManager CreateManager()
		{
			// Overridable factory called once from the constructor. The broker wraps this control
			// so the manager can act on it.
			return new NationalInstruments.Restricted.ControlBaseManager(new WindowsFormsControlBroker(this));
		}
		#endregion
		#region InvertColors
		protected override void OnPaint(PaintEventArgs e)
		{
			RaiseExceptionIfDisposed();
			// An enabled control is painted by the manager directly. A disabled one is drawn
			// through Draw and then covered with the system window color at alpha 96 of 255, about
			// 38 percent, which gives it a washed-out look.
			if (Enabled)
			{
				ControlBaseManager.Paint(e);
			}
			else
			{
				Graphics g = e.Graphics;
				Rectangle bounds =  ClientRectangle;
				using (System.Drawing.Brush maskBrush = new SolidBrush(Color.FromArgb(96, SystemColors.Window)))
				{
					// draw the control on the provided Graphics
					Draw(new ComponentDrawArgs(g, bounds));
					// Filling after Draw puts the mask over everything the control drew, caption
					// included, within the client rectangle.
					g.FillRectangle(maskBrush, bounds);
				}
			}
			// The base call runs in both branches, so Paint subscribers draw on top of the control
			// and of the disabled mask.
			base.OnPaint(e);
		}
		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			RaiseExceptionIfDisposed();
			// While the flag is set, BackgroundImage returns null, so the base painting fills the
			// background without the image.
			paintingBackground = true;
			base.OnPaintBackground(pe);
			paintingBackground = false;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Drops MouseMove events whose position equals the last one passed on. mousePoint
			// starts at (-1,-1), so the first event at any non-negative position always passes.
			System.Drawing.Point newMousePoint = new System.Drawing.Point(e.X, e.Y);
			if (newMousePoint != mousePoint)
			{
				mousePoint = newMousePoint;
				base.OnMouseMove(e);
			}
		}
		#endregion
		#region Event Property Change Notification Members
		/// <summary>
		/// Called when the BackgroundImageAlignment value changes.
		/// </summary>
		protected virtual void OnBackgroundImageAlignmentChanged(EventArgs e)
		{
			// Each of these virtual methods raises the public event subscribed under its key in
			// the inherited Events list. A derived class can override one to add work or to
			// replace the raise.
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlElement.PropertyBackgroundImageAlignment);
		}
		/// <summary>
		/// Called when the ImmediateUpdates value changes.
		/// </summary>
		protected virtual void OnImmediateUpdatesChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyImmediateUpdates);
		}
		/// <summary>
		/// Called when the caption value changes.
		/// </summary>
		protected virtual void OnCaptionChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaption);
		}
		/// <summary>
		/// Called when the caption font value changes.
		/// </summary>
		protected virtual void OnCaptionFontChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionFont);
		}
		/// <summary>
		/// Called when the caption foreground color value changes.
		/// </summary>
		protected virtual void OnCaptionForeColorChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionForeColor);
		}
		/// <summary>
		/// Called when the Caption background color value changes.
		/// </summary>
		protected virtual void OnCaptionBackColorChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionBackColor);
		}
		/// <summary>
		/// Called when the Caption position value changes.
		/// </summary>
		protected virtual void OnCaptionPositionChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionPosition);
		}
		/// <summary>
		/// Called when the Caption vertical orientation value changes.
		/// </summary>
		protected virtual void OnCaptionVerticalOrientationChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionVerticalOrientation);
		}
		/// <summary>
		/// Called when the CaptionVisible value changes.
		/// </summary>
		protected virtual void OnCaptionVisibleChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyCaptionVisible);
		}
		/// <summary>
		/// Called when the Border value changes.
		/// </summary>
		protected virtual void OnBorderChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlElement.PropertyBorder);
		}
		/// <summary>
		/// Called when the CanShowFocus value changes.
		/// </summary>
		protected virtual void OnCanShowFocusChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e, ControlElement.PropertyCanShowFocus);
		}
		/// <summary>
		/// Called when the InnerBounds value changes.
		/// </summary>
		protected virtual void OnInnerBoundsChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			// Uses the external inner-bounds key, the same one registered in the constructor and
			// used by the InnerBoundsChanged accessor.
			RaiseEvent(e, ControlBaseManager.PropertyInnerBoundsExternal);
		}
		/// <summary>
		/// Called when the HoverInterval value changes.
		/// </summary>
		protected virtual void OnHoverIntervalChanged(EventArgs e)
		{
			RaiseExceptionIfDisposed();
			RaiseEvent(e,ControlBaseManager.PropertyHoverInterval);
		}
		#endregion
		#region Event Draw Caption Members
		/// <summary>
		/// Called before the Caption is drawn.
		/// </summary>
		protected virtual void OnBeforeDrawCaption(BeforeDrawCaptionEventArgs e)
		{
			// The BeforeDrawCaption accessor stores handlers in Events under the manager's
			// EventBeforeDrawCaption key. They receive the same args instance and can set Cancel
			// on it.
			RaiseExceptionIfDisposed();
			BeforeDrawCaptionEventHandler beforeDrawCaptionHandler = 
				Events[ControlBaseManager.EventBeforeDrawCaption] as BeforeDrawCaptionEventHandler;
			if(beforeDrawCaptionHandler != null)
				beforeDrawCaptionHandler(this,e);
		}
		private void HandleBeforeDrawCaption(object sender, Restricted.ControlElementDrawEventArgs e)
		{
			// Builds public args from the current caption properties plus the manager's graphics,
			// bounds and cancel flag. Cancel is then copied back, so the manager sees a
			// subscriber's decision.
			BeforeDrawCaptionEventArgs args = ToBeforeDrawCaptionEventArgs(e);

			OnBeforeDrawCaption(args);

			e.Cancel = args.Cancel;
		}
		/// <summary>
		/// Caption values are read through the public properties when the event fires, so each read
		/// passes the disposal check. CaptionVerticalOrientation and CaptionVisible are not part of
		/// the args.
		/// </summary>
		private BeforeDrawCaptionEventArgs ToBeforeDrawCaptionEventArgs(NationalInstruments.Restricted.ControlElementDrawEventArgs e)
		{
			return new BeforeDrawCaptionEventArgs(
				Caption,
				CaptionBackColor,
				CaptionForeColor,
				CaptionFont,
				CaptionPosition,
				e.Graphics,
				e.Bounds,
				e.Cancel);
		}
		/// <summary>
		/// Called after the Caption is drawn.
		/// </summary>
		protected virtual void OnAfterDrawCaption(AfterDrawCaptionEventArgs e)
		{
			RaiseExceptionIfDisposed();
			AfterDrawCaptionEventHandler afterDrawCaptionHandler = 
				Events[ControlBaseManager.EventAfterDrawCaption] as AfterDrawCaptionEventHandler;
			if(afterDrawCaptionHandler != null)
				afterDrawCaptionHandler(this,e);
		}
		private void HandleAfterDrawCaption(object sender, Restricted.ControlElementDrawEventArgs e)
		{
			// There is no cancel flag after drawing, so nothing is copied back to the manager.
			OnAfterDrawCaption(ToAfterDrawCaptionEventArgs(e));
		}
		private AfterDrawCaptionEventArgs ToAfterDrawCaptionEventArgs(Restricted.ControlElementDrawEventArgs e)
		{
			return new AfterDrawCaptionEventArgs(
				Caption, 
				CaptionBackColor, 
				CaptionForeColor, 
				CaptionFont, 
				CaptionPosition,
				e.Graphics,
				e.Bounds);
		}
		#endregion
		#region Drawing Methods
		/// <summary>
		/// Performs any processing that needs to occur when updates are beginning.
		/// </summary>
		public void BeginUpdate()
		{
			RaiseExceptionIfDisposed();
			// Forwards to the manager, which handles how BeginUpdate pairs with EndUpdate.
			// ControlBaseUpdateSupport exposes the same pair through GetService.
			ControlBaseManager.BeginUpdate();
		}
		/// <summary>
		/// Performs any processing that needs to occur when updates are ending.
		/// </summary>
		public void EndUpdate()
		{
			RaiseExceptionIfDisposed();
			ControlBaseManager.EndUpdate();
		}

		/// <summary>
		/// Draws the component.
		/// </summary>
		public void Draw(ComponentDrawArgs args)
		{
			RaiseExceptionIfDisposed();
			if (args == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("args");
			// When the target is a printer and the manager reports a 3D style, the control is
			// rendered to an image of the target size and that image is drawn. Every other target
			// is drawn directly through the manager. IsPrinter takes and releases an HDC on the
			// given Graphics to decide this.
			if (IsPrinter(args.Graphics) && ControlBaseManager.Uses3DStyle)
			{
				Image img = ToImage(args.Bounds.Size);
				try 
				{
					args.Graphics.DrawImage(img, args.Bounds);
				}
				finally
				{
					// The image is disposed in the finally block even if DrawImage throws.
					if (img != null)
						img.Dispose();
				}
			}
			else
				ControlBaseManager.DrawControl(new NationalInstruments.Restricted.ComponentDrawArgsInternal(args),true);
		}
		/// <summary>
		/// Creates an image of the control.
		/// </summary>
		public System.Drawing.Image ToImage()
		{
			RaiseExceptionIfDisposed();
			// Image creation and sizing are done entirely by the manager.
			return ControlBaseManager.ToImage();
		}
		/// <summary>
		/// Creates an image of the control with the specified size.
		/// </summary>
		public System.Drawing.Image ToImage(Size size)
		{
			RaiseExceptionIfDisposed();
			return ControlBaseManager.ToImage(size);
		}
		/// <summary>
		/// Writes an image of the control in a graphics format to the specified stream.
		/// </summary>
		public void ToStream(System.IO.Stream stream, ImageType type)
		{
			RaiseExceptionIfDisposed();
			// Both arguments are checked here, so a null fails with an argument-null exception
			// naming the parameter before the manager is called.
			if (stream == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("stream");
			if (type == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("type");
			ControlBaseManager.ToStream(stream, type);
		}
		/// <summary>
		/// Writes an image of the control in a graphics format to the specified stream, using the specified size.
		/// </summary>
		public void ToStream(System.IO.Stream stream, ImageType type, Size size)
		{
			RaiseExceptionIfDisposed();
			if (stream == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("stream");
			if (type == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("type");
			ControlBaseManager.ToStream(stream, type, size);
		}
		/// <summary>
		/// Creates an image of the control in a graphics format.
		/// </summary>
		public void ToFile(string filename, ImageType type)
		{
			RaiseExceptionIfDisposed();
			// Same null checks as ToStream. Writing the file is left to the manager.
			if (filename == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("filename");
			if (type == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("type");
			ControlBaseManager.ToFile(filename, type);
		}
		/// <summary>
		/// Creates an image of the control in a graphics format, using the specified size.
		/// </summary>
		public void ToFile(string filename, ImageType type, Size size)
		{
			RaiseExceptionIfDisposed();
			if (filename == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("filename");
			if (type == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("type");
			ControlBaseManager.ToFile(filename, type, size);
		}
		/// <summary>
		/// Draws the bitmap to the clipboard
		/// </summary>
		public void ToClipboard()
		{
			// Uses the control's current Size. The disposal check happens inside ToImage.
			ToClipboard(this.Size);
		}
		/// <summary>
		/// Draws the bitmap to the clipboard using the specified dimensions
		/// </summary>
		public void ToClipboard(System.Drawing.Size size)
		{
			// The image is disposed when the using block ends. Passing true to SetDataObject asks
			// the clipboard to keep the data after the application exits.
			using(Image image = ToImage(size))
			{
				DataObject dataObj = new DataObject(DataFormats.Bitmap,image);
				Clipboard.SetDataObject(dataObj,true);
			}
		}
		#endregion
		#endregion Miscellaneous Public Members
		#region Private Implementation
		#region Exception Handling
		/// <summary>
		/// Throws an exception if the control is disposed.
		/// </summary>
		[Obsolete("Use the ThrowExceptionIfDisposed method to achieve the same functionality."),EditorBrowsable(EditorBrowsableState.Never)]
		protected void RaiseExceptionIfDisposed()
		{
			// Forwards to ThrowExceptionIfDisposed, which applies the same rules.
			this.ThrowExceptionIfDisposed();
		}
		/// <summary>
		/// Throws an exception if the control is disposed.
		/// </summary>
		protected void ThrowExceptionIfDisposed()
		{
			// A throw needs all three conditions: the control is disposed, it is not in design
			// mode, and Dispose did not flag it as sited. A disposed control at design time, or
			// one that had a site when disposed, passes silently.
			if (!checkSiteMismatch && !DesignMode && this.IsDisposed)
				throw ExceptionBuilderBase.ObjectDisposed(this); 
		}
		#endregion
		#region Event Firing
		internal void RaiseEvent(EventArgs e, object key)
		{
			// The cast gives null when nothing is stored under the key or the stored delegate is
			// not an EventHandler, so a mismatched key raises nothing rather than throwing.
			EventHandler handler = Events[key] as EventHandler;
			if(handler != null)
				handler(this,e);
		}
		internal void RaiseMouseEvent(MouseEventArgs e, object key)
		{
			// Same lookup as RaiseEvent, with MouseEventHandler as the cast type.
			MouseEventHandler handler = Events[key] as MouseEventHandler;
			if(handler != null)
				handler(this,e);
		}
		internal void RaiseCollectionChangeEvent(CollectionChangeEventArgs e, object key)
		{
			// Same lookup, with CollectionChangeEventHandler as the cast type.
			CollectionChangeEventHandler handler = Events[key] as CollectionChangeEventHandler;
			if(handler != null)
				handler(this,e);
		}
		internal void RaisePlainEvent(EventArgs e, object key)
		{
			// Same behavior as RaiseEvent.
			EventHandler handler = Events[key] as EventHandler;
			if(handler != null)
				handler(this,e);
		}
		internal void AddEventHandler(object key, Delegate value)
		{
			lock(this)
			{
				// Subscribing to a disposed control throws under the ThrowExceptionIfDisposed
				// rules, while unsubscribing never checks, so handlers can always be removed.
				this.ThrowExceptionIfDisposed();
				Events.AddHandler(key,value);
			}
		}
		internal void RemoveEventHandler(object key, Delegate value)
		{
			lock(this)
			{
				// Removal also takes the instance lock, so it cannot interleave with Dispose.
				Events.RemoveHandler(key,value);
			}
		}
		/// <summary>
		/// Copies the state of this control's properties onto the given clonee.
		/// </summary>
		internal virtual void Clone(Control clonee)
		{
			// Delegates to PropertyCopier with Control as the type argument. Derived controls can
			// override this to copy more.
			PropertyCopier.CopyProperties<Control>(this, clonee);
		}
		#endregion
		#region Events
		#region Property Change Events
		#region BackgroundImageAlignmentChanged
		/// <summary>
		/// Occurs when the background image alignment value changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the background image alignment value changes.")
		]
		public event EventHandler BackgroundImageAlignmentChanged
		{
			add
			{
				// Public subscriptions go into the inherited Events list under the key that
				// OnPropertyChanged uses in the private list. That shared key is how
				// OnBackgroundImageAlignmentChanged finds them through RaiseEvent.
				AddEventHandler(ControlElement.PropertyBackgroundImageAlignment,value);
			}
			remove
			{
				RemoveEventHandler(ControlElement.PropertyBackgroundImageAlignment,value);
			}
		}
		#endregion
		#region ImmediateUpdatesChanged
		/// <summary>
		/// Occurs when the immediate updates value changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the immediate updates value changes.")
		]
		public event EventHandler ImmediateUpdatesChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyImmediateUpdates,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyImmediateUpdates,value);
			}
		}
		#endregion
		#region CaptionChanged
		/// <summary>
		/// Occurs when the caption changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption changes.")
		]
		public event EventHandler CaptionChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaption,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaption,value);
			}
		}
		#endregion
		#region CaptionVerticalOrientationChanged
		/// <summary>
		/// Occurs when the caption vertical orientation changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption vertical orientation changes.")
		]
		public event EventHandler CaptionVerticalOrientationChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionVerticalOrientation,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionVerticalOrientation,value);
			}
		}
		#endregion
		#region CaptionFontChanged
		/// <summary>
		/// Occurs when the caption font changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption font changes.")
		]
		public event EventHandler CaptionFontChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionFont,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionFont,value);
			}
		}
		#endregion
		#region CaptionForeColorChanged
		/// <summary>
		/// Occurs when the caption foreground color changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption foreground color changes.")
		]
		public event EventHandler CaptionForeColorChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionForeColor,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionForeColor,value);
			}
		}
		#endregion
		#region CaptionBackColorChanged
		/// <summary>
		/// Occurs when the caption background color changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption background color changes.")
		]
		public event EventHandler CaptionBackColorChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionBackColor,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionBackColor,value);
			}
		}
		#endregion
		#region CaptionPositionChanged
		/// <summary>
		/// Occurs when the caption position changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption position changes.")
		]
		public event EventHandler CaptionPositionChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionPosition,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionPosition,value);
			}
		}
		#endregion
		#region CaptionVisibleChanged
		/// <summary>
		/// Occurs when the caption visibility changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the caption visibility changes.")
		]
		public event EventHandler CaptionVisibleChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyCaptionVisible,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyCaptionVisible,value);
			}
		}
		#endregion
		#region BorderChanged
		/// <summary>
		/// Occurs when the border changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the border changes.")
		]
		public event EventHandler BorderChanged
		{
			add
			{
				AddEventHandler(ControlElement.PropertyBorder,value);
			}
			remove
			{
				RemoveEventHandler(ControlElement.PropertyBorder,value);
			}
		}
		#endregion
		#region CanShowFocusChanged
		/// <summary>
		/// Occurs when the ability of the control to show focus changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the ability of the control to show focus changes.")
		]
		public event EventHandler CanShowFocusChanged
		{
			add
			{
				AddEventHandler(ControlElement.PropertyCanShowFocus, value);
			}
			remove
			{
				RemoveEventHandler(ControlElement.PropertyCanShowFocus, value);
			}
		}
		#endregion
		#region HoverIntervalChanged
		/// <summary>
		/// Occurs when the hover interval of the control changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the hover interval of the control changes.")
		]
		public event EventHandler HoverIntervalChanged
		{
			add
			{
				AddEventHandler(ControlBaseManager.PropertyHoverInterval,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyHoverInterval,value);
			}
		}
		#endregion
		#region InnerBoundsChanged
		/// <summary>
		/// Occurs when the inner bounds of the control changes.
		/// </summary>
		[
		Category("Property Changed"),
		Description("Occurs when the inner bounds of the control changes.")
		]
		public event EventHandler InnerBoundsChanged
		{
			add
			{
				// Subscribers are stored under PropertyInnerBoundsExternal and raised by
				// OnInnerBoundsChanged.
				AddEventHandler(ControlBaseManager.PropertyInnerBoundsExternal, value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.PropertyInnerBoundsExternal, value);
			}
		}
		#endregion
		#endregion
		#region Draw Caption Events
		#region BeforeDrawCaption
		/// <summary>
		/// Occurs before the caption is drawn.
		/// </summary>
		[
		Category("Appearance"),
		Description("Occurs before the caption is drawn.")
		]
		public event BeforeDrawCaptionEventHandler BeforeDrawCaption
		{
			add
			{
				// Uses the manager's event key rather than a property key. OnBeforeDrawCaption
				// reads the handlers back with a BeforeDrawCaptionEventHandler cast.
				AddEventHandler(ControlBaseManager.EventBeforeDrawCaption,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.EventBeforeDrawCaption,value);
			}
		}
		#endregion
		#region AfterDrawCaption
		/// <summary>
		/// Occurs after the caption is drawn.
		/// </summary>
		[
		Category("Appearance"),
		Description("Occurs after the caption is drawn.")
		]
		public event AfterDrawCaptionEventHandler AfterDrawCaption
		{
			add
			{
				// Stored under the manager's after-draw key and read back by OnAfterDrawCaption.
				AddEventHandler(ControlBaseManager.EventAfterDrawCaption,value);
			}
			remove
			{
				RemoveEventHandler(ControlBaseManager.EventAfterDrawCaption,value);
			}
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#region ISupportInitialize
		/// <summary>
		/// Designer initialization code calls these through ISupportInitialize. They forward to the
		/// protected methods, which a derived class can also call.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			BeginInit();
		}
		/// <summary>
		/// Signals the control that initialization is starting.
		/// </summary>
		protected void BeginInit()
		{
			// Checks disposal and then tells the manager that initialization began. EndInit is the
			// matching call.
			ThrowExceptionIfDisposed();
			ControlBaseManager.BeginInit();
		}
		void ISupportInitialize.EndInit()
		{
			EndInit();
		}
		/// <summary>
		/// Signals the control that initialization is complete.
		/// </summary>
		protected void EndInit()
		{
			// Closes the bracket opened by BeginInit, again after the disposal check.
			ThrowExceptionIfDisposed();
			ControlBaseManager.EndInit();
		}
		#endregion
		#region Printer Detection
		/// <summary>
		/// Asks GDI for the device technology of the Graphics object's HDC and compares it with the
		/// raster printer code. A null Graphics counts as not a printer. The HDC is released in
		/// finally, because the Graphics cannot be used while its HDC is held.
		/// </summary>
		private static bool IsPrinter(Graphics graphics)
		{
			bool isPrinter = false;
			if (graphics != null)
			{
				IntPtr hdc = IntPtr.Zero;
				try
				{
					hdc = graphics.GetHdc();
					isPrinter = Win32.GetDeviceCaps(hdc, DeviceCapsTechnology) == RasterPrinterTechnology;
				}
				finally
				{
					if (hdc != IntPtr.Zero)
						graphics.ReleaseHdc(hdc);
				}
			}
			return isPrinter;
		}
		#endregion
		#region Interface Methods
		/// <summary>
		/// Reports disposal without the throwing check that the other interface members use.
		/// </summary>
		bool IControlBase.IsDisposed
		{
			get
			{
				return IsDisposed;
			}
		}
		#endregion Interface Methods
		#region Constants
		/// <summary>
		/// Starting value for mousePoint, so a first MouseMove at any non-negative position differs
		/// from it and is passed on.
		/// </summary>
		private static readonly System.Drawing.Point InternalClonedMouse = new System.Drawing.Point(-1,-1);
		private const string NameEmptyFont = "Empty";
		private const bool DirectBackColor = false;
		private const bool DirectCaptionBackColor = false;
		private const bool DirectCaptionForeColor = false;
		/// <summary>
		/// Index passed to Win32.GetDeviceCaps in IsPrinter; RasterPrinterTechnology is the result
		/// compared against it.
		/// </summary>
		private const int DeviceCapsTechnology = 2;
		private const int RasterPrinterTechnology = 2;
		#endregion //Constants
		/// <summary>
		/// Set during Dispose when a site is present. Once true, ThrowExceptionIfDisposed no longer
		/// throws.
		/// </summary>
		private bool checkSiteMismatch;
		/// <summary>
		/// Last position passed on by OnMouseMove, used to drop repeated MouseMove events at the
		/// same point.
		/// </summary>
		private System.Drawing.Point mousePoint;
		/// <summary>
		/// True only between the two assignments in OnPaintBackground.
		/// </summary>
		private bool paintingBackground;
		/// <summary>
		/// Observer handed to each PropertyBinding. It passes notifications to RaisePropertyChanged
		/// on the owning control, and after Refresh clears the reference, later notifications are
		/// ignored.
		/// </summary>
		private class PropertyChangeForwarder : IPropertyChangeObserver
		{
			private ControlBase outerHost;
			public PropertyChangeForwarder(ControlBase outerHost)
			{
				this.outerHost = outerHost;
			}
			public void HandlePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
			{
				if(outerHost != null)
				{
					outerHost.RaisePropertyChanged(e);
				}
			}
			public void Refresh()
			{
				outerHost = null;
			}
		}
		/// <summary>
		/// Wrapper that GetService returns for ISupportUpdate. It holds the control and forwards to
		/// its public BeginUpdate and EndUpdate, which perform the disposal check.
		/// </summary>
		private class ControlBaseUpdateSupport : ISupportUpdate
		{
			private ControlBase outerHost;
			public ControlBaseUpdateSupport(ControlBase outerHost)
			{
				this.outerHost = outerHost;
			}
			#region ISupportUpdate Members
			public void BeginUpdate()
			{
				outerHost.BeginUpdate();
			}
			public void EndUpdate()
			{
				outerHost.EndUpdate();
			}
			#endregion
		}
	}
	#endregion
}
