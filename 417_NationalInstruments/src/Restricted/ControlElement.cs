using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using System.Drawing;
using System.Windows.Forms;
using EventHandlerList = NationalInstruments.UI.Internal.EventHandlerList;

namespace NationalInstruments.Restricted
{
	#region ControlElement class

	/// <summary>
	/// Represents an element in an editor.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ControlElement : ICloneable, IDisposable, ISupportInitialize, INotifyContextChanged, IServiceProvider
	{
		#region Private constants

		private const bool mbDefaultCanShowFocus = false;
		private const ImageAlignment mDefaultBackgroundImageAlignment = ImageAlignment.Stretch;
		private const bool mbDefaultVisible = true;
		private const bool mbDefaultDisposed = false;
		private const DrawPhases mDefaultDrawPhases = DrawPhases.Background | DrawPhases.Foreground | DrawPhases.Children;
		private const DrawEventPhase meDefaultDrawEventPhase = DrawEventPhase.All;

		#endregion

		#region Public static fields

		/// <summary>
		/// Represents an empty, placeholder <see cref="ControlElement"/> object.
		/// </summary>
		public static readonly ControlElement Empty = new EmptyControlElement();

		#endregion

		#region Public static readonly values

		/// <summary>
		/// Key for the <see cref="Manager"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyManager = new PropertyKey("Manager");

		/// <summary>
		/// Key for the <see cref="Bounds"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyBounds = new PropertyKey("Bounds");

		/// <summary>
		/// Key for the <see cref="CanShowFocus"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyCanShowFocus = new PropertyKey("CanShowFocus");

		/// <summary>
		/// Key for the <see cref="Border"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyBorder = new PropertyKey("Border");

		/// <summary>
		/// Key for the <see cref="BackColor"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyBackColor = new PropertyKey("BackColor");

		/// <summary>
		/// Key for the <see cref="BackgroundImage"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyBackgroundImage = new PropertyKey("BackgroundImage");

		/// <summary>
		/// Key for the <see cref="BackgroundImageAlignment"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyBackgroundImageAlignment = new PropertyKey("BackgroundImageAlignment");

		/// <summary>
		/// Key for the <see cref="ForeColor"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyForeColor = new PropertyKey("ForeColor");

		/// <summary>
		/// Key for the <see cref="Font"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyFont = new PropertyKey("Font");

		/// <summary>
		/// Key for the <see cref="Tag"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyTag = new PropertyKey("Tag");

		/// <summary>
		/// Key for the <see cref="Visible"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyVisible = new PropertyKey("Visible");

		#endregion

		#region Public static event keys

		/// <summary>
		/// Key to the <see cref="AppearanceChanged"/> event.
		/// </summary>
		public static readonly object EventAppearanceChanged = new object();

		/// <summary>
		/// Key to the <see cref="LayoutChanged"/> event.
		/// </summary>
		public static readonly object EventLayoutChanged = new object();

		/// <summary>
		/// Key to the <see cref="PropertyChanged"/> event.
		/// </summary>
		public static readonly object EventPropertyChanged = new object();

		/// <summary>
		/// Key to the <see cref="BeforeDraw"/> event.
		/// </summary>
		public static readonly object EventBeforeDraw = new object();

		/// <summary>
		/// Key to the <see cref="AfterDraw"/> event.
		/// </summary>
		public static readonly object EventAfterDraw = new object();

		/// <summary>
		/// Key to the <see cref="Disposed"/> event.
		/// </summary>
		public static readonly object EventDisposed = new object();

		/// <summary>
		/// Key to the <see cref="AmbientValueRequested"/> event.
		/// </summary>
		public static readonly object EventAmbientValueRequested = new object();

		/// <summary>
		/// Key to the <see cref="ContextChanged"/> event.
		/// </summary>
		public static readonly object EventContextChanged = new object();

		#endregion

		#region Private static fields

		/// <summary>
		/// Elements start detached with Empty as their parent, so the inherited colour and font
		/// lookups always end at Empty's defaults.
		/// </summary>
		private static readonly ControlElement goParent = ControlElement.Empty;
		/// <summary>
		/// A null manager makes the SetManager call in the constructor a no-op, because mManager is
		/// also still null.
		/// </summary>
		private static readonly ControlManager gpManager = null;
		protected static readonly object DefaultObject = null;
		private static readonly Rectangle mDefaultBounds = Rectangle.Empty;
		private static readonly Border mDefaultBorder = Border.None;
		private static readonly Color mDefaultBackColor = Color.Empty;
		private static readonly Image mDefaultBackgroundImage = null;
		private static readonly Color mDefaultForeColor = Color.Empty;
		private static readonly Font mDefaultFont = null;

		#endregion

		#region EmptyControlElement class

		/// <summary>
		/// Placeholder used as the parent of root and detached elements. Its getters end the upward
		/// lookups of BackColor, ForeColor and Font by returning ControlBroker defaults instead of
		/// asking a parent, and it reports itself as invisible with empty bounds.
		/// </summary>
		private sealed class EmptyControlElement : ControlElement
		{
			/// <summary>
			/// Empty is initialised before the static fields declared after it, so while it is
			/// being built goParent and the default fields still hold their type defaults. Its
			/// overrides supply the values callers actually see.
			/// </summary>
			public EmptyControlElement() : base(null)
			{
			}

			#region Public Overrides

			/// <summary>
			/// Null rather than Empty, so a walk up the parent chain that reaches Empty stops here
			/// instead of looping on itself.
			/// </summary>
			public override ControlElement Parent
			{
				get
				{
					return null;
				}
			}

			public override Rectangle Bounds
			{
				get
				{
					return Rectangle.Empty;
				}
				// Setters are ignored so the shared placeholder can never be changed through one
				// element.
				set
				{
				}
			}

			public override Color BackColor
			{
				get
				{
					return ControlBroker.DefaultBackColor;
				}
				set
				{
				}
			}

			public override Color ForeColor
			{
				get
				{
					return ControlBroker.DefaultForeColor;
				}
				set
				{
				}
			}

			public override Font Font
			{
				get
				{
					return ControlBroker.DefaultFont;
				}
				set
				{
				}
			}

			public override bool Visible
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			/// <summary>
			/// A clone of the placeholder is a new, separate placeholder; Clone() would still run
			/// CopyTo on it.
			/// </summary>
			protected override ControlElement CreateClone()
			{
				return new EmptyControlElement();
			}

			#endregion
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a <see cref="ControlElement"/> object.
		/// </summary>
		protected ControlElement() : this(ControlElement.goParent, ControlElement.DefaultObject)
		{
		}

		/// <summary>
		/// Constructs a <see cref="ControlElement"/> object to draw a given object.
		/// </summary>
		/// <param name="obj">
		/// The object the control element draws.
		/// </param>
		protected ControlElement(object obj) : this(ControlElement.goParent, obj)
		{
		}

		/// <summary>
		/// Constructs a <see cref="ControlElement"/> object with a parent to draw a given object.
		/// </summary>
		/// <param name="parent">
		/// Parent of the control element.
		/// </param>
		/// <param name="obj">
		/// Object the control element draws.
		/// </param>
		protected ControlElement(ControlElement parent, object obj)
		{
			mParent = parent;
			// The manager is unchanged (null to null), so this returns before it touches Children,
			// which is only created on the next line. If this call is moved after
			// CreateChildrenCollection, or gpManager becomes non-null, the order matters.
			SetManager(ControlElement.gpManager, false);
			// CreateChildrenCollection is virtual and runs before any derived constructor body, so
			// an override must not rely on fields that a derived class sets in its constructor.
			mChildren = CreateChildrenCollection();
			mObject = obj;
			// Every add or remove of a child goes through OnChildrenChanged, which wires the
			// child's parent, manager and event bubbling.
			mChildren.CollectionChanged += new CollectionChangeEventHandler(OnChildrenChanged);
			mBounds = ControlElement.mDefaultBounds;
			mbCanShowFocus = ControlElement.mbDefaultCanShowFocus;
			mBorder = ControlElement.mDefaultBorder;
			mBackColor = ControlElement.mDefaultBackColor;
			mBackgroundImage = ControlElement.mDefaultBackgroundImage;
			mBackgroundImageAlignment = ControlElement.mDefaultBackgroundImageAlignment;
			mForeColor = ControlElement.mDefaultForeColor;
			mFont = ControlElement.mDefaultFont;
			mTag = null;
			mbVisible = mbDefaultVisible;
			mbDisposed = mbDefaultDisposed;
			mEvents = new EventHandlerList();
			mbInDraw = false;
			// By default only Background, Foreground and Children are drawn; Border,
			// BackgroundImage and Focus must be added explicitly.
			mDrawPhases = mDefaultDrawPhases;
			// With All, PreDraw runs once before any phase, and its cancel result skips the whole
			// draw.
			mPreDrawEventPhase = meDefaultDrawEventPhase;
			this.mbIsInitializing = false;
		}

		#endregion

		#region Private non-static fields

		private ControlElement mParent;
		private ControlManager mManager;
		private ControlElementCollection mChildren;
		private object mObject;
		private Rectangle mBounds;
		private bool mbCanShowFocus;
		private Border mBorder;
		private Color mBackColor;
		private Image mBackgroundImage;
		private ImageAlignment mBackgroundImageAlignment;
		private Color mForeColor;
		private Font mFont;
		private object mTag;
		private bool mbVisible;
		private bool mbDisposed;
		private DrawPhases mDrawPhases;
		private DrawEventPhase mPreDrawEventPhase;
		private bool mbIsInitializing;
		private EventHandlerList mEvents;
		private NotifyContextChanged mContextChanged;
		private NotifyContextChanged mOwnerContextChanged;

		#endregion

		#region Public properties

		/// <summary>
		/// Returns the control manager of which the control element is a part.
		/// </summary>
		public ControlManager Manager
		{
			get
			{
				return this.mManager;
			}
		}

		/// <summary>
		/// Returns the control owner of which the control element is a part.
		/// </summary>
		public virtual ControlBroker Owner
		{
			get
			{
				if (this.Manager == null)
				{
					return null;
				}

				return this.Manager.ControlBroker;
			}
		}

		/// <summary>
		/// Returns the parent control element of which the control element is a child within.
		/// </summary>
		public virtual ControlElement Parent
		{
			get
			{
				return this.mParent;
			}
		}

		/// <summary>
		/// Returns the control element's children.
		/// </summary>
		public virtual ControlElementCollection Children
		{
			get
			{
				return this.mChildren;
			}
		}

		/// <summary>
		/// Returns a bool indicating the control element is initializing.
		/// </summary>
		public bool IsInitializing
		{
			get
			{
				return mbIsInitializing;
			}
			set
			{
				mbIsInitializing = value;
			}
		}

		/// <summary>
		/// Returns the object drawn by the control element.
		/// </summary>
		public object Object
		{
			get
			{
				return this.mObject;
			}
		}

		/// <summary>
		/// Returns whether the control element has children within.
		/// </summary>
		public bool HasChildren
		{
			get
			{
				return (this.Children.Count > 0);
			}
		}

		/// <summary>
		/// Returns whether the control element or any of its ancestors are in DesignMode.
		/// </summary>
		public virtual bool DesignMode
		{
			get
			{
				// Stops at Empty so the placeholder is never asked; a root element is never in
				// design mode unless a subclass overrides this.
				return (Parent != null && Parent != Empty && Parent.DesignMode);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Rectangle"/> 
		/// which represents the bounds of the <see cref="ControlElement"/>.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get
			{
				return this.mBounds;
			}
			set
			{
				// Only a visible element takes new bounds. A hidden one collapses to empty bounds,
				// so the next layout after it is shown sizes it from scratch.
				if (Visible)
				{
					SetBounds(value);
				}
				else
				{
					// If control is not visible, re-layout when it becomes visible again
					if (mBounds != Rectangle.Empty)
					{
						mBounds = Rectangle.Empty;
						OnPropertyChanged(PropertyBounds);

						// Children are emptied as well, so none keeps stale bounds from before the
						// parent was hidden.
						ResetChildrenBounds(Children);
					}
				}
			}
		}

		/// <summary>
		/// Sets the <see cref="Rectangle"/> 
		/// which represents the bounds of the <see cref="ControlElement"/>.
		/// </summary>
		protected void SetBounds(Rectangle rectangle)
		{
			// Same-value assignments raise nothing. Layout code that sets bounds every pass
			// therefore only notifies on real changes.
			if (this.mBounds != rectangle)
			{
				this.mBounds = rectangle;
				OnPropertyChanged(PropertyBounds);
			}
		}

		/// <summary>
		/// Determines whether the ControlElement is dirty and needs re-layout.
		/// </summary>
		public virtual bool IsDirty
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Resets the bounds of the control element's children.
		/// </summary>
		public virtual void ResetChildrenBounds(ControlElementCollection children)
		{
			// Recurses through the whole subtree. Each child.Bounds assignment follows the child's
			// own Visible rule: a visible child gets SetBounds(Empty), and a hidden one gets the
			// collapse path.
			if (children.Count != 0)
			{
				foreach (ControlElement child in children)
				{
					child.Bounds = Rectangle.Empty;
					ResetChildrenBounds(child.Children);
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="Rectangle"/> that represents the location in which 
		/// child elements may be drawn.
		/// </summary>
		public virtual Rectangle InnerBounds
		{
			get
			{
				// Border.GetInnerRectangle removes the border width from Bounds; NormalizeSize is
				// applied to its result before it is used for hit testing.
				return RectangleInternal.NormalizeSize(Border.GetInnerRectangle(Bounds));
			}
		}

		/// <summary>
		/// Returns a bool indicating whether the control element is capable of showing focus and setting this value.
		/// </summary>
		public virtual bool CanShowFocus
		{
			get
			{
				return this.mbCanShowFocus;
			}
			set
			{
				if (this.mbCanShowFocus != value)
				{
					this.mbCanShowFocus = value;
					OnPropertyChanged(PropertyCanShowFocus);
					OnAppearanceChanged();
				}
			}
		}

		/// <summary>
		/// Returns a <see cref="Border"/> representing the border around the control element.
		/// </summary>
		public virtual Border Border
		{
			get
			{
				return this.mBorder;
			}
			set
			{
				if (this.mBorder != value)
				{
					this.mBorder = value;
					OnPropertyChanged(PropertyBorder);
					OnLayoutChanged();
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="BackColor"/> property is unspecified.
		/// </summary>
		protected bool IsBackColorUnspecified
		{
			get
			{
				return (this.mBackColor == Color.Empty);
			}
		}

		/// <summary>
		/// Returns the background color of the control element.
		/// </summary>
		public virtual Color BackColor
		{
			get
			{
				// An unspecified colour (Color.Empty) is inherited from the parent at read time,
				// so changing a parent's colour changes every child that never set its own.
				if (this.IsBackColorUnspecified)
				{
					return this.Parent.BackColor;
				}
				return this.mBackColor;
			}
			set
			{
				if (this.mBackColor != value)
				{
					this.mBackColor = value;
					this.OnPropertyChanged(PropertyBackColor);

					// A transparent element shows whatever is drawn under it. The whole owner area
					// is invalidated, not just this element's bounds.
					if (value == Color.Transparent)
					{
						if (this.Owner != null)
						{
							// There might be something beneath us, refresh
							this.OnAppearanceChanged(new AppearanceChangedEventArgs(this.Owner.Bounds));
						}
						else
						{
							this.OnAppearanceChanged();
						}
					}
					else
					{
						this.OnAppearanceChanged();
					}
				}
			}
		}

		/// <summary>
		/// Returns the image on the background.
		/// </summary>
		public Image BackgroundImage
		{
			get
			{
				return this.mBackgroundImage;
			}
			set
			{
				if (this.mBackgroundImage != value)
				{
					this.mBackgroundImage = value;
					this.OnPropertyChanged(PropertyBackgroundImage);
					this.OnAppearanceChanged();
				}
			}
		}

		/// <summary>
		/// Returns the alignment of the <see cref="BackgroundImage"/> over the background.
		/// </summary>
		public ImageAlignment BackgroundImageAlignment
		{
			get
			{
				return this.mBackgroundImageAlignment;
			}
			set
			{
				if (this.mBackgroundImageAlignment != value)
				{
					this.mBackgroundImageAlignment = value;
					this.OnPropertyChanged(PropertyBackgroundImageAlignment);
					this.OnAppearanceChanged();
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ForeColor"/> property is unspecified.
		/// </summary>
		protected bool IsForeColorUnspecified
		{
			get
			{
				return (this.mForeColor == Color.Empty);
			}
		}

		/// <summary>
		/// Returns the foreground color of the control element.
		/// </summary>
		public virtual Color ForeColor
		{
			// Same inheritance rule as BackColor: Color.Empty means inherit from the parent.
			get
			{
				if (this.IsForeColorUnspecified)
				{
					return this.Parent.ForeColor;
				}
				return this.mForeColor;
			}
			set
			{
				if (this.mForeColor != value)
				{
					this.mForeColor = value;
					this.OnPropertyChanged(PropertyForeColor);
					this.OnAppearanceChanged();
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="Font"/> property is unspecified.
		/// </summary>
		protected bool IsFontUnspecified
		{
			get
			{
				return (this.mFont == null);
			}
		}

		/// <summary>
		/// Returns the font used to draw in the control element.
		/// </summary>
		public virtual Font Font
		{
			// A null font means inherit from the parent chain, ending at ControlBroker.DefaultFont
			// on Empty.
			get
			{
				if (this.IsFontUnspecified)
				{
					return this.Parent.Font;
				}
				return this.mFont;
			}
			set
			{
				if (this.mFont != value)
				{
					// Null is stored as the default, so assigning null makes the font inherited
					// again.
					if (value == null)
					{
						this.mFont = ControlElement.mDefaultFont;
					}
					else
					{
						this.mFont = value;
					}
					this.OnPropertyChanged(PropertyFont);
					// A font change can change text sizes, so it raises a layout change, not just
					// an appearance change.
					this.OnLayoutChanged();
				}
			}
		}

		/// <summary>
		/// Returns an an object to store extra data in.
		/// </summary>
		public virtual object Tag
		{
			get
			{
				return this.mTag;
			}
			set
			{
				if (this.mTag != value)
				{ 
					this.mTag = value;
					OnPropertyChanged(PropertyTag);
				}
			}
		}

		/// <summary>
		/// Returns whether the control element is visible.
		/// </summary>
		public virtual bool Visible
		{
			get
			{
				return mbVisible;
			}
			set
			{
				if (this.mbVisible != value)
				{ 
					// The field is set before OnVisibleChanged runs, so handlers already see the
					// new value.
					this.mbVisible = value;
					// OnVisibleChanged raises LayoutChanged directly, not through
					// OnLayoutChanged(bool), so hiding still notifies listeners even though this
					// element is now invisible.
					OnVisibleChanged();
					OnPropertyChanged(PropertyVisible);
				}
			}
		}

		/// <summary>
		/// Returns whether the control element is disposed.
		/// </summary>
		public bool IsDisposed
		{
			get
			{
				return mbDisposed;
			}
		}

		/// <summary>
		/// Bit set of the phases Draw performs; the base class only reads it while drawing.
		/// </summary>
		internal DrawPhases DrawPhases
		{
			get
			{
				return mDrawPhases;
			}
			set
			{
				mDrawPhases = value;
			}
		}

		/// <summary>
		/// Chooses where PreDraw runs: All means before every phase, Background means just before
		/// the background image. Any other value means PreDraw is never called from Draw.
		/// </summary>
		internal DrawEventPhase PreDrawEventPhase
		{
			get
			{
				return mPreDrawEventPhase;
			}
			set
			{
				mPreDrawEventPhase = value;
			}
		}

		/// <summary>
		/// Returns whether the control element should ClipDrawingBounds.
		/// </summary>
		protected virtual bool ClipDrawingBounds
		{
			// When true, a child whose bounds differ from its parent's gets its own clip region in
			// DrawChildren.
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns whether the control element has To Always Draw.
		/// </summary>
		protected virtual bool AlwaysDraw
		{
			// When true, the element is drawn even if its bounds miss the clip rectangle.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the EventHandlerList used to store events.
		/// </summary>
		internal EventHandlerList Events
		{
			get
			{
				return this.mEvents;
			}
		}

		#endregion

		#region Public non-static methods

		/// <summary>
		/// Disposes the control element.
		/// </summary>
		public void Dispose()
		{
			// A second Dispose does nothing, because Dispose(bool) sets mbDisposed.
			if (!IsDisposed)
			{
				Dispose(true);

				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Called by Dispose() to dispose of the control element
		/// and dispose of its children.
		/// </summary>
		/// <param name="disposing">
		/// A bool indicating the control element is disposing.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					// The event lock keeps notifications from the children's disposal from
					// reaching this element's listeners while the subtree is torn down.
					this.Events.BeginEventLock();
					this.DisableINotifyContextChanged();
					// Reverse order, because a disposing child may be removed from this
					// collection, which would shift later indices.
					for (int i = this.Children.Count - 1; i >= 0; i--)
					{
						this.Children[i].Dispose();
					}
					this.Events.EndEventLock();

					// Disposed is raised while the events list is still alive and IsDisposed is
					// still false, so handlers can still unsubscribe. After this, OnLayoutChanged,
					// OnAppearanceChanged and OnPropertyChanged raise nothing.
					this.OnDisposed();
					if (this.mEvents != null)
					{
						this.mEvents.Dispose();
					}

					mbDisposed = true;
				}
			}
		}

		void INotifyContextChanged.Enable()
		{
			this.EnableINotifyContextChanged();
		}

		void INotifyContextChanged.Disable()
		{
			DisableINotifyContextChanged();
		}

		/// <summary>
		/// Starts listening for context changes of the drawn object and of the owner's control.
		/// </summary>
		public void EnableINotifyContextChanged()
		{
			// One listener watches the drawn object and, when an owner exists, a second watches
			// the owner's control. Both forward to OnContextChanged.
			this.mContextChanged = new NotifyContextChanged(this.mObject);
			this.mContextChanged.Enable();
			this.mContextChanged.ContextChanged += new EventHandler(this.OnContextChanged);
			if (this.Owner != null)
			{
				// Only built when attached to a manager with a broker. OnManagerChanged builds it
				// later if the element is attached after this call.
				this.mOwnerContextChanged = new NotifyContextChanged(this.Owner.Control);
				this.mOwnerContextChanged.Enable();
				this.mOwnerContextChanged.ContextChanged += new EventHandler(this.OnContextChanged);
			}
		}

		/// <summary>
		/// Stops listening for context changes.
		/// </summary>
		public void DisableINotifyContextChanged()
		{
			if (this.mContextChanged != null)
			{
				// A new delegate instance for the same target and method is equal to the one
				// added, so this removes the earlier subscription.
				this.mContextChanged.ContextChanged -= new EventHandler(this.OnContextChanged);
				this.mContextChanged.Disable();
				this.mContextChanged = null;
			}
			if (this.mOwnerContextChanged != null)
			{
				this.mOwnerContextChanged.ContextChanged -= new EventHandler(this.OnContextChanged);
				this.mOwnerContextChanged.Disable();
				this.mOwnerContextChanged = null;
			}
		}

		/// <summary>
		/// Returns the service of a given type from the control element or its ancestors.
		/// </summary>
		/// <param name="serviceType">
		/// The type of the service being requested.
		/// </param>
		/// <returns>
		/// The object providing the service, or null if none is found.
		/// </returns>
		public virtual object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType != null)
			{
				// The element itself satisfies a request for any type it derives from or
				// implements. Otherwise the request walks up to the root and returns null there or
				// for a null type.
				if (serviceType.IsInstanceOfType(this))
				{
					service = this;
				}
				else if (Parent != null && Parent != Empty)
				{
					service = Parent.GetService(serviceType);
				}
			}
			return service;
		}

		/// <summary>
		/// Positions child elements and sizes elements to fit.
		/// </summary>
		/// <param name="layoutArgs">
		/// The arguments used for layout.
		/// </param>
		/// <remarks>
		/// Override this virtual method to custom layout for a control element.  By default nothing happens.
		/// </remarks>
		internal virtual void Layout(LayoutArgs layoutArgs)
		{
		}

		/// <summary>
		/// Hidden elements take no space in layout, whatever CalculatePreferredSize would return.
		/// </summary>
		internal Size GetPreferredSize(LayoutArgs layoutArgs)
		{
			return (this.Visible) ? CalculatePreferredSize(layoutArgs) : Size.Empty;
		}

		internal virtual Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			return Size.Empty;
		}

		/// <summary>
		/// Paints the control element to the given graphics.
		/// </summary>
		/// <param name="e">
		/// The <see cref="PaintEventArgs"/> used to paint the control element.
		/// </param>
		public void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Only PaintEventArgs.ClipRectangle limits the drawing; elements outside it are
			// skipped unless AlwaysDraw is true.
			if (Visible)
			{
				Draw(new ComponentDrawArgsInternal(e.Graphics, this.Bounds), e.ClipRectangle);
			}
		}

		/// <summary>
		/// Draws the control element to a given graphics with layout.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		public void Draw(ComponentDrawArgsInternal args)
		{
			// Not contained, so LayoutChanged is raised after the draw.
			this.DrawWithLayout(args, false);
		}

		/// <summary>
		/// Draws the control element to the given graphics without layout.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		public void DrawWithoutLayout(ComponentDrawArgsInternal args)
		{
			// An empty clip rectangle means no element is skipped for lying outside a clip region.
			Draw(args, Rectangle.Empty);
		}

		/// <summary>
		/// Draws the control element to the given graphics with layout and
		/// raises the layout change after drawing has been completed.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		/// <param name="isContained">
		/// Indicates whether the ControlElement is contained and should not raise the layout change.
		/// </param>
		public void DrawWithLayout(ComponentDrawArgsInternal args, bool isContained)
		{
			// Layout before drawing, so bounds of children and controlElement are correct
			this.Layout(new LayoutArgs(args.Graphics, args.Bounds));

			// The hooks run around the draw itself, after layout, so they see final bounds.
			this.PreDrawWithLayout(args);
			this.Draw(args, Rectangle.Empty);
			this.PostDrawWithLayout(args);
			// Nested draws pass true so that only the outermost draw announces the layout change
			// once.
			if (!isContained)
			{
				// Wait until after drawing before raising the layout change
				this.OnLayoutChanged(false);
			}
		}

		/// <summary>
		/// Allows derived classes to register to this event
		/// for custom drawing before a child ControlElement is drawn.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void PreDrawWithLayout(ComponentDrawArgsInternal args)
		{
		}

		/// <summary>
		/// Allows derived classes to register to this event
		/// for custom drawing after a child ControlElement is drawn.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void PostDrawWithLayout(ComponentDrawArgsInternal args)
		{
		}

		/// <summary>
		/// Raises the <see cref="BeforeDraw"/> event.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		/// <returns>
		/// True if a handler cancelled drawing, false otherwise.
		/// </returns>
		protected bool InternalPreDraw(ComponentDrawArgsInternal args)
		{
			// Handlers set Cancel on these args to stop drawing; the value is read back after the
			// event.
			ControlElementDrawEventArgs e = new ControlElementDrawEventArgs(
				this, args.Graphics, args.Bounds, false, args.Object);
			OnBeforeDraw(e);
			return e.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="AfterDraw"/> event.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected void InternalPostDraw(ComponentDrawArgsInternal args)
		{
			ControlElementDrawEventArgs e = new ControlElementDrawEventArgs(
				this, args.Graphics, args.Bounds, false, args.Object);
			OnAfterDraw(e);
		}

		/// <summary>
		/// Allows derived classes to register to this event
		/// for custom drawing before the ControlElement is drawn.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual bool PreDraw(ComponentDrawArgsInternal args)
		{
			return false;
		}

		/// <summary>
		/// Allows derived classes to register to this event
		/// for custom drawing after the ControlElement is drawn.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void PostDraw(ComponentDrawArgsInternal args)
		{
		}

		/// <summary>
		/// Clips to this element's bounds for the whole draw, and passes isContained true so
		/// appearance notifications are muted while drawing.
		/// </summary>
		private void Draw(ComponentDrawArgsInternal args, Rectangle clipRectangle)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				Draw(args, clipRectangle, true);
			}
		}

		private void Draw(ComponentDrawArgsInternal args, Rectangle clipRectangle, bool isContained)
		{
			// A dirty element lays itself out before drawing, even when reached through
			// DrawWithoutLayout.
			if (this.IsDirty)
			{
				this.Layout(new LayoutArgs(args.Graphics, args.Bounds));
			}

			// Example: bounds (0,0,50,50) and clip (100,100,10,10) do not intersect, so nothing is
			// drawn, PreDraw and PostDraw are not called, and no events are disabled.
			if (clipRectangle == Rectangle.Empty || this.Intersects(clipRectangle) || this.AlwaysDraw)
			{
				if (isContained)
				{
					// Property changes made by draw code would otherwise raise AppearanceChanged
					// and request a repaint from inside the paint. This is only muted at the top
					// level; children are drawn with isContained false.
					DisableEvents(ControlElement.EventAppearanceChanged);
				}

				try
				{
				// control should call PreDraw here when PreDrawEventPhase is All
				bool cancel = false;
				if (PreDrawEventPhase == DrawEventPhase.All)
				{
					// A true result cancels every phase and PostDraw.
					cancel = PreDraw(args);
				}

				if (!cancel)
				{
					// Clip children to not draw outside parent bounds
					GraphicsScope scope = null;
					try
					{
						// Draw border
						if ((DrawPhases & DrawPhases.Border) == DrawPhases.Border)
						{
							// The border is drawn on the full bounds. Every later phase, and
							// PostDraw, gets args shrunk to the inner rectangle, with the clip
							// narrowed to match.
							DrawBorder(args);

							// Get new child bounds to not draw within border
							args = new ComponentDrawArgsInternal(
								args.Graphics,
								Border.GetInnerRectangle(args.Bounds));

							scope = GraphicsScope.CreateClipScope(args.Graphics, args.Bounds);
						}

						// Draw background
						if ((DrawPhases & DrawPhases.Background) == DrawPhases.Background && this.BackColor != Color.Transparent)
						{
							this.DrawBackground(args);
						}

						// Draw background image
						if ((DrawPhases & DrawPhases.BackgroundImage) == DrawPhases.BackgroundImage)
						{
							// In Background mode, cancelling here skips the image, focus,
							// foreground, children and PostDraw, but the background colour has
							// already been drawn.
							if (PreDrawEventPhase == DrawEventPhase.BackgroundImage)
							{
								cancel = this.PreDraw(args);
								if (!cancel)
								{
									this.DrawBackgroundImage(args);
								}
							}
							else
							{
								this.DrawBackgroundImage(args);
							}
						}

						// Draw focus indication
						if ((DrawPhases & DrawPhases.Focus) == DrawPhases.Focus)
						{
							// Focus is drawn only when CanShowFocus is true and nothing was
							// cancelled.
							if (this.CanShowFocus && !cancel)
							{
								this.DrawFocus(args);
							}
						}

						// Draw foreground
						if ((DrawPhases & DrawPhases.Foreground) == DrawPhases.Foreground && !cancel)
						{
							this.DrawForeground(args);
						}

						// Draw children
						if ((DrawPhases & DrawPhases.Children) == DrawPhases.Children && !cancel)
						{
							this.DrawChildren(args, clipRectangle);
						}
					}
					finally
					{
						// Restore clip in case user changed args
						if (scope != null)
						{
							scope.Dispose();
							scope = null;
						}
					}
				}

				// PostDraw receives the args as last reassigned, that is the inner rectangle when
				// a border was drawn.
				if (!cancel)
				{
					// call PostDraw
					this.PostDraw(args);
				}

				}
				finally
				{
				if (isContained)
				{
					// This must pair with the DisableEvents above. It runs even if a phase throws.
					this.EnableEvents(ControlElement.EventAppearanceChanged);
				}
				}
			}
		}

		/// <summary>
		/// Paints the focus indication on the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void DrawFocus(ComponentDrawArgsInternal args)
		{
		}

		/// <summary>
		/// Paints the border around the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void DrawBorder(ComponentDrawArgsInternal args)
		{
			// The drawn object is passed to the border, which may use it when drawing.
			this.Border.Draw(this.Object, new BorderDrawArgs(args.Graphics, args.Bounds));
		}

		/// <summary>
		/// Paints the background of the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void DrawBackground(ComponentDrawArgsInternal args)
		{
			GraphicsInternal.DrawBackground(args, this.BackColor);
		}

		/// <summary>
		/// Paints the image on the background of the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void DrawBackgroundImage(ComponentDrawArgsInternal args)
		{
			GraphicsInternal.DrawBackgroundImage(
				args,
				this.BackgroundImage,
				this.BackgroundImageAlignment);
		}

		/// <summary>
		/// Paints the foreground of the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		protected virtual void DrawForeground(ComponentDrawArgsInternal args)
		{
		}

		/// <summary>
		/// Paints the children of the control element.
		/// </summary>
		/// <param name="args">
		/// The <see cref="ComponentDrawArgsInternal"/> used to draw the control element.
		/// </param>
		/// <param name="clipRectangle">
		/// A <see cref="Rectangle"/> used to clip the drawing bounds.
		/// </param>
		protected void DrawChildren(ComponentDrawArgsInternal args, Rectangle clipRectangle)
		{
			// Iterate without foreach to increase speed
			int controlsCount = this.mChildren.Count;
			ControlElement controlElement;
			GraphicsScope scope = null;
			// The count is read once before the loop, so this loop must not add or remove children
			// while drawing.
			for (int i = 0; i < controlsCount; i++)
			{
				controlElement = this.mChildren[i];

				if (!controlElement.Visible)
				{
					continue;
				}

				try
				{
					// Clip for child if not identical to parents bounds
					if (controlElement.Bounds != this.Bounds && controlElement.ClipDrawingBounds)
					{
						scope = GraphicsScope.CreateClipScope(args.Graphics, controlElement.Bounds);
					}

					// Children are drawn with isContained false, and each decides its own skip
					// using the same clip rectangle as the parent.
					controlElement.Draw(
						new ComponentDrawArgsInternal(args.Graphics, controlElement.Bounds),
						clipRectangle,
						false);
				}
				finally
				{
					// The child's clip is restored before the next sibling, so siblings are not
					// clipped to each other.
					if (scope != null)
					{
						scope.Dispose();
						scope = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns whether a given point intersects this control element.
		/// </summary>
		/// <param name="point">
		/// Point to hit test with the control element.
		/// </param>
		/// <returns>
		/// True if the point intersects the control element, false otherwise.
		/// </returns>
		public virtual bool Intersects(Point point)
		{
			// Uses InnerBounds, so points over the border do not hit the element, unlike
			// Intersects(Rectangle), which uses the full Bounds.
			return RectangleInternal.Contains(this.InnerBounds, point);
		}

		/// <summary>
		/// Returns whether the control element intersects a
		/// given rectangle.
		/// </summary>
		/// <param name="rectangle">
		/// Rectangle to hit test for intersection with the
		/// control element.
		/// </param>
		/// <returns>
		/// Returns true if the <see cref="ControlElement"/>
		/// intersects with the given <see cref="Rectangle"/>.
		/// </returns>
		public bool Intersects(Rectangle rectangle)
		{
			return this.Bounds.IntersectsWith(rectangle);
		}

		/// <summary>
		/// Returns the child control element which intersects a given point.
		/// </summary>
		/// <param name="point">
		/// Point to hit test for intersection with the control elements.
		/// </param>
		/// <returns>
		/// The control element corresponding to the intersected point,
		/// <see cref="ControlElement.Empty"/> if no child control element is hit.
		/// </returns>
		/// <seealso cref="ControlElement.Intersects(Point)"/>
		public virtual ControlElement HitTest(Point point)
		{
			// Children are tested before the element itself, so the deepest hit wins. Among
			// overlapping siblings, the first in collection order wins, although the last one is
			// drawn on top.
			if (Intersects(point) && Visible)
			{
				if (HasChildren)
				{
					foreach (ControlElement child in Children)
					{
						ControlElement hitTest = child.HitTest(point);
						if (hitTest != ControlElement.Empty)
						{
							return hitTest;
						}
					}
					return this;
				}
				return this;
			}
			return ControlElement.Empty;
		}

		/// <summary>
		/// Returns the first ancestor control element of a given type for the control element.
		/// </summary>
		/// <param name="type">
		/// <see cref="Type"/> to search for ancestor.
		/// </param>
		/// <returns>
		/// The first ancestor control element of the given type of the
		/// control element, <see cref="ControlElement.Empty"/> if no 
		/// ancestor of the given type.
		/// </returns>
		public virtual ControlElement GetAncestor(Type type)
		{
			ControlElement parent = Parent;
			// Ends at Empty. If no ancestor matches, Empty is returned, never null, provided the
			// chain ends at Empty.
			while (parent != ControlElement.Empty)
			{
				// Matches subclasses and interfaces as well as the exact type.
				if (type.IsInstanceOfType(parent))
				{
					break;
				}
				parent = parent.Parent;
			}
			return parent;
		}

		/// <summary>
		/// Returns whether a property should be serialized.
		/// </summary>
		/// <param name="propertyKey">
		/// The <see cref="PropertyKey"/> used to determine
		/// whether the property should be serialized.
		/// </param>
		public virtual bool ShouldSerializeValue(object propertyKey)
		{
			// CanShowFocus defaults to false, so only true is written.
			if (propertyKey == PropertyCanShowFocus)
			{
				return CanShowFocus;
			}
			
			if (propertyKey == PropertyBorder)
			{
				return Border != ControlElement.mDefaultBorder;
			}
			
			if (propertyKey == PropertyBackColor)
			{
				// The field is compared, not the property, so a colour inherited from the parent
				// is not serialized.
				return !this.mBackColor.Equals(ControlElement.mDefaultBackColor);
			}
			
			if (propertyKey == PropertyBackgroundImage)
			{
				// Reference comparison against null: any assigned image is serialized.
				return this.mBackgroundImage != ControlElement.mDefaultBackgroundImage;
			}
			
			if (propertyKey == PropertyBackgroundImageAlignment)
			{
				return ( this.mBackgroundImageAlignment != ControlElement.mDefaultBackgroundImageAlignment);
			}
			
			if (propertyKey == PropertyForeColor)
			{
				return !mForeColor.Equals(ControlElement.mDefaultForeColor);
			}
			
			if (propertyKey == PropertyFont)
			{
				// Compares the field, so an inherited font counts as default.
				return mFont != ControlElement.mDefaultFont;
			}
			
			if (propertyKey == PropertyTag)
			{
				return Tag != null;
			}
			
			if (propertyKey == PropertyVisible)
			{
				// Visible defaults to true, so only false is written.
				return !this.Visible;
			}
			// An unrecognised key is always serialized, so subclasses that do not handle their own
			// keys still keep their values.
			return true;
		}

		/// <summary>
		/// Reset a given property to it's default value.
		/// </summary>
		/// <param name="propertyKey">
		/// The <see cref="PropertyKey"/> used to identify the
		/// property to reset.
		/// </param>
		public virtual void ResetValue(object propertyKey)
		{
			// Each reset goes through the public setter, so the usual PropertyChanged, layout and
			// appearance notifications are raised. An unrecognised key does nothing.
			if (propertyKey == PropertyCanShowFocus)
			{
				CanShowFocus = ControlElement.mbDefaultCanShowFocus;
			}
			else if (propertyKey == PropertyBorder)
			{
				Border = ControlElement.mDefaultBorder;
			}
			else if (propertyKey == PropertyBackColor)
			{
				BackColor = ControlElement.mDefaultBackColor;
			}
			else if (propertyKey == PropertyBackgroundImage)
			{
				BackgroundImage = ControlElement.mDefaultBackgroundImage;
			}
			else if (propertyKey == PropertyBackgroundImageAlignment)
			{
				BackgroundImageAlignment = ControlElement.mDefaultBackgroundImageAlignment;
			}
			else if (propertyKey == PropertyForeColor)
			{
				ForeColor = ControlElement.mDefaultForeColor;
			}
			else if (propertyKey == PropertyFont)
			{
				Font = ControlElement.mDefaultFont;
			}
			else if (propertyKey == PropertyTag)
			{
				Tag = null;
			}
			else if (propertyKey == PropertyVisible)
			{
				Visible = true;
			}
		}

		/// <summary>
		/// Creates the children collection to hold the control's child elements.
		/// </summary>
		/// <returns>
		/// The <see cref="ControlElementCollection"/> used to hold
		/// the child elements.
		/// </returns>
		protected virtual ControlElementCollection CreateChildrenCollection()
		{
			return new ControlElementCollection();
		}

		/// <summary>
		/// Sets the control element's and children's control managers.
		/// </summary>
		/// <param name="newManager">
		/// The new ControlManager to set.
		/// </param>
		protected void SetManager(ControlManager newManager)
		{
			SetManager(newManager, true);
		}

		/// <summary>
		/// Sets the control element's and children's control managers.
		/// </summary>
		/// <param name="newManager">
		/// The new ControlManager to set.
		/// </param>
		/// <param name="raiseEvents">
		/// Whether to call <see cref="ControlElement.OnManagerChanging"/> and 
		/// <see cref="ControlElement.OnManagerChanged"/>.
		/// </param>
		protected void SetManager(ControlManager newManager, bool raiseEvents)
		{
			// Same manager means nothing happens, and children are not visited. This relies on
			// children always sharing their parent's manager.
			if (this.mManager != newManager)
			{
				if (raiseEvents)
				{
					// Raised while mManager still holds the old manager, so handlers can detach
					// from it.
					OnManagerChanging(new ControlElementManagerChangingEventArgs(newManager));
				}

				this.mManager = newManager;

				if (raiseEvents)
				{
					OnManagerChanged(EventArgs.Empty);
					OnPropertyChanged(PropertyManager);
				}

				// The manager is pushed down the whole subtree with the same raiseEvents choice.
				foreach (ControlElement child in Children)
				{
					child.SetManager(newManager, raiseEvents);
				}
			}
		}

		/// <summary>
		/// Called before the control manager changes.
		/// </summary>
		protected virtual void OnManagerChanging(ControlElementManagerChangingEventArgs e)
		{
			// Only acts when context listening is enabled and an owner listener exists. The
			// owner's control is about to change, so the old listener is dropped and
			// ContextChanged is raised once.
			if (mContextChanged != null && mOwnerContextChanged != null)
			{
				this.OnContextChanged(this, EventArgs.Empty);
				mOwnerContextChanged.ContextChanged -= new EventHandler(OnContextChanged);
				mOwnerContextChanged.Disable();
				mOwnerContextChanged = null;
			}
		}

		/// <summary>
		/// Called after the control manager changed.
		/// </summary>
		protected virtual void OnManagerChanged(EventArgs e)
		{
			// Rebuilds the owner listener for the new broker's control. Without a broker, only the
			// object listener remains.
			if (this.mContextChanged != null && this.Owner != null)
			{
				this.OnContextChanged(this, EventArgs.Empty);
				this.mOwnerContextChanged = new NotifyContextChanged(this.Owner.Control);
				this.mOwnerContextChanged.Enable();
				this.mOwnerContextChanged.ContextChanged += new EventHandler(OnContextChanged);
			}
		}

		/// <summary>
		/// Returns whether a delegate has been attached to event handlers in any of the
		/// chained delegates.
		/// </summary>
		/// <param name="eventHandlers">
		/// The delegates to examine.
		/// </param>
		/// <param name="matchHandler">
		/// The matching delegate to search for.
		/// </param>
		/// <returns>
		/// True if the matchHandler exists within the chained delegate eventHandlers
		/// </returns>
		protected static bool ContainsDelegate(Delegate eventHandlers, Delegate matchHandler)
		{
			bool contains = false;
			if (eventHandlers != null)
			{
				foreach (Delegate d in eventHandlers.GetInvocationList())
				{
					// Delegate.Equals compares target and method, so a separately created delegate
					// for the same handler matches.
					if (d.Equals(matchHandler))
					{
						contains = true;
						break;
					}
				}
			}
			return contains;
		}

		/// <summary>
		/// Called when children control elements are changed.
		/// </summary>
		/// <param name="sender">
		/// The source of the CollectionChangedEvent
		/// </param>
		/// <param name="e">
		/// A CollectionChangedEventArgs that contains the event data.
		/// </param>
		protected virtual void OnChildrenChanged(object sender, CollectionChangeEventArgs e)
		{
			ControlElement controlElement = e.Element as ControlElement;
			bool layoutChanged = false;

			// Elements that are not ControlElement are ignored, and so is any action other than
			// Add or Remove.
			if (controlElement != null)
			{
				switch (e.Action)
				{
					case CollectionChangeAction.Add:
						layoutChanged = OnChildrenAdded(sender, e);
						break;
					case CollectionChangeAction.Remove:
						layoutChanged = OnChildrenRemoved(sender, e);
						break;
				}

				if (layoutChanged)
				{
					OnLayoutChanged();
				}
			}
		}

		/// <summary>
		/// Called when children control elements are added.
		/// </summary>
		/// <param name="sender">
		/// The source of the CollectionChangedEvent
		/// </param>
		/// <param name="e">
		/// A CollectionChangedEventArgs that contains the event data.
		/// </param>
		protected virtual bool OnChildrenAdded(object sender, CollectionChangeEventArgs e)
		{
			ControlElement controlElement = e.Element as ControlElement;
			Debug.Assert(controlElement != null, "The add handler can only add a ControlElement");

			// The child's parent is set before its manager, so colour inheritance and GetService
			// resolve through this element during the manager events.
			controlElement.mParent = this;
			// The one-argument overload raises the manager events on the child and its subtree.
			controlElement.SetManager(this.mManager);
			// Child appearance and layout changes bubble up through this element's own events.
			controlElement.AppearanceChanged += new AppearanceChangedEventHandler(this.OnChildAppearanceChangedInternal);
			controlElement.LayoutChanged += new EventHandler(this.OnChildLayoutChangedInternal);

			return true;
		}

		/// <summary>
		/// Called when children control elements are removed.
		/// </summary>
		/// <param name="sender">
		/// The source of the CollectionChangedEvent
		/// </param>
		/// <param name="e">
		/// A CollectionChangedEventArgs that contains the event data.
		/// </param>
		protected virtual bool OnChildrenRemoved(object sender, CollectionChangeEventArgs e)
		{
			ControlElement controlElement = e.Element as ControlElement;
			Debug.Assert(controlElement != null, "The remove handler can only remove a ControlElement");

			// A removed child is detached to Empty, not null, so its inherited lookups still end
			// at Empty.
			controlElement.mParent = ControlElement.Empty;
			controlElement.SetManager(null);
			// Must remove the same handlers added in OnChildrenAdded, or the former parent keeps
			// receiving and rebubbling the child's events.
			controlElement.AppearanceChanged -= new AppearanceChangedEventHandler(this.OnChildAppearanceChangedInternal);
			controlElement.LayoutChanged -= new EventHandler(this.OnChildLayoutChangedInternal);

			return true;
		}

		/// <summary>
		/// Populates the given control element's properties with this control element's properties.
		/// </summary>
		/// <param name="clone">
		/// The <see cref="ControlElement"/> to populate.
		/// </param>
		protected virtual void CopyTo(ControlElement clone)
		{
			// skip the parent

			clone.mParent = ControlElement.Empty;

			// skip the manager

			clone.mManager = null;

			// skip the events

			// clone remaining values

			clone.mBounds = this.mBounds;
			// Value fields are copied. Border is copied by reference.
			clone.mbCanShowFocus = this.mbCanShowFocus;
			clone.mBorder = this.mBorder;
			clone.mBackColor = this.mBackColor;

			// clone the background image

			if (this.mBackgroundImage != null)
			{
				// The image and font are copied so that disposing one element's copy does not
				// affect the other. The tag is shared by reference.
				clone.mBackgroundImage = this.mBackgroundImage.Clone() as Image;
			}

			clone.mBackgroundImageAlignment = this.mBackgroundImageAlignment;
			clone.mForeColor = this.mForeColor;

			// clone the font

			if (this.mFont != null)
			{
				clone.mFont = this.mFont.Clone() as Font;
			}

			// skip the object, better be immutable

			clone.mTag = this.mTag;

			// The copy also receives the disposed flag of the source.
			clone.mbVisible = this.mbVisible;

			// clone these as well

			clone.mbDisposed = this.mbDisposed;

			clone.mDrawPhases = this.mDrawPhases;
			clone.mPreDrawEventPhase = this.mPreDrawEventPhase;

			// clone children

			for (int i = 0; i < this.mChildren.Count; i++)
			{
				ControlElement cloneParent = this.mChildren[i];
				// Only children that draw no object are cloned. Children bound to an object are
				// left to subclasses.
				if (cloneParent.Object == null)
				{
					// Reuse an existing child of a compatible type, so inherited children are not duplicated
					if (i < clone.mChildren.Count 
						&& clone.mChildren[i] != null 
						&& clone.mChildren[i].GetType().IsAssignableFrom(cloneParent.GetType()))
					{
						// Example: if the clone's constructor already made a child of a compatible
						// type at index 0, it is filled in place instead of adding a second one.
						// Extra children in the clone are kept.
						cloneParent.Clone(clone.mChildren[i]);
					}
					else
					{
						// Adding goes through OnChildrenAdded, which sets the copy's parent to the
						// clone and its manager to the clone's (null) manager.
						clone.mChildren.Add(cloneParent.Clone() as ControlElement);
					}
				}
			}
		}

		/// <summary>
		/// Creates a new control element of this control element's type to be populated by <see cref="CopyTo"/>.
		/// </summary>
		/// <returns>
		/// The new control element.
		/// </returns>
		protected abstract ControlElement CreateClone();

		/// <summary>
		/// Creates a copy of the control element.
		/// </summary>
		/// <returns>
		/// A copy of this object.
		/// </returns>
		public object Clone()
		{
			// CreateClone supplies a fresh instance of the concrete type, and CopyTo fills it.
			// Overrides of CopyTo should call the base so that the children and base fields are
			// copied.
			ControlElement clone = this.CreateClone();
			this.CopyTo(clone);
			return clone;
		}

		/// <summary>
		/// Copies this control element's properties to a given control element.
		/// </summary>
		/// <param name="controlElementClone">
		/// The control element that receives the properties.
		/// </param>
		public void Clone(ControlElement controlElementClone)
		{
			CopyTo(controlElementClone);
		}

		/// <summary>
		/// Begins an event lock.
		/// </summary>
		public void BeginEventLock()
		{
			Events.BeginEventLock();
		}

		/// <summary>
		/// Ends the event lock by decrementing the lock count.
		/// </summary>
		/// <returns>
		/// True if the lockCount is zero, false otherwise.
		/// </returns>
		public bool EndEventLock()
		{
			return Events.EndEventLock();
		}

		/// <summary>
		/// Returns whether the event is locked on an event count basis.
		/// </summary>
		public bool IsEventLocked()
		{
			return Events.IsLocked();
		}

		/// <summary>
		/// Resets the array of disabled events.
		/// </summary>
		public void ResetDisabledEvents()
		{
			Events.ResetDisabled();
		}

		/// <summary>
		/// Enables events indicated by eventKeys.
		/// </summary>
		/// <param name="eventKeys">
		/// An array of event keys to enable.
		/// </param>
		public void EnableEvents(params object[] eventKeys)
		{
			Events.Enable(eventKeys);
		}

		/// <summary>
		/// Disables events indicated by eventKeys.
		/// </summary>
		/// <param name="eventKeys">
		/// An array of event keys to disable.
		/// </param>
		public void DisableEvents(params object[] eventKeys)
		{
			Events.Disable(eventKeys);
		}

		/// <summary>
		/// Returns whether a given event key is disabled (either by event lock or explicitly disabled).
		/// </summary>
		/// <param name="eventKey">
		/// The object used to key the event to disable.
		/// </param>
		public bool IsEventDisabled(object eventKey)
		{
			return Events.IsDisabled(eventKey);
		}

		/// <summary>
		/// Returns whether an event key is disabled or locked.
		/// </summary>
		/// <param name="key">
		/// The object used to key the event.
		/// </param>
		public bool IsEventLockedOrDisabled(object key)
		{
			return Events.IsLockedOrDisabled(key);
		}

		/// <summary>
		/// Adds a given delegate to the control element's EventHandlerList.
		/// </summary>
		/// <param name="eventKey">
		/// The event key to add.
		/// </param>
		/// <param name="handler">
		/// The delegate to add.
		/// </param>
		public void AddEventHandler(object eventKey, Delegate handler)
		{
			// Handler changes lock on the element, the same lock Dispose takes.
			lock (this)
			{
				if (Events != null)
				{
					Events.AddHandler(eventKey, handler);
				}
			}
		}

		/// <summary>
		/// Removes a given delegate from the control element's EventHandlerList.
		/// </summary>
		/// <param name="eventKey">
		/// The event key to remove.
		/// </param>
		/// <param name="handler">
		/// The delegate to remove.
		/// </param>
		public void RemoveEventHandler(object eventKey, Delegate handler)
		{
			lock (this)
			{
				if (Events != null)
				{
					Events.RemoveHandler(eventKey, handler);
				}
			}
		}

		/// <summary>
		/// Occurs when a item has layout changed.
		/// </summary>
		public event EventHandler LayoutChanged
		{
			add
			{
				this.AddEventHandler(ControlElement.EventLayoutChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventLayoutChanged, value);
			}
		}

		/// <summary>
		/// Subscribed to the LayoutChanged event of children control elements.
		/// </summary>
		private void OnChildLayoutChangedInternal(object sender, EventArgs e)
		{
			this.OnChildLayoutChanged(e);
			// The original child is passed as sender, so listeners higher up can tell which
			// element changed.
			this.BubbleLayoutChanged(sender, e);
		}

		/// <summary>
		/// Called when a child item has layout changed.
		/// </summary>
		protected virtual void OnChildLayoutChanged(EventArgs e)
		{
		}

		/// <summary>
		/// Called to bubble up the LayoutChanged event from the children control elements.
		/// </summary>
		protected virtual void BubbleLayoutChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = Events[EventLayoutChanged] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		/// <summary>
		/// Called when an item is modified on the plot and the appearance and layout may have changed.
		/// </summary>
		protected virtual void OnLayoutChanged(EventArgs e, bool raiseAppearanceChanged)
		{
			if (!IsDisposed)
			{
				// Layout listeners run before the appearance notification, so they can relayout
				// before a repaint is requested.
				EventHandler eventHandler = Events[EventLayoutChanged] as EventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}

				if (raiseAppearanceChanged)
				{
					// An empty rectangle, not this element's bounds, is passed with layout-driven
					// appearance changes.
					RaiseAppearanceChanged(Rectangle.Empty);
				}
			}
		}

		/// <summary>
		/// Called when the layout of an item has changed and the appearance may have changed.
		/// </summary>
		protected virtual void OnLayoutChanged(bool raiseAppearanceChanged)
		{
			// Hidden elements raise no layout change, except through OnVisibleChanged.
			if (Visible)
			{
				RaiseLayoutChanged(raiseAppearanceChanged);	
			}
		}

		/// <summary>
		/// Called when an item is modified on the plot and the appearance and layout may have changed.
		/// </summary>
		protected void OnLayoutChanged()
		{
			OnLayoutChanged(true);
		}

		/// <summary>
		/// Raises the LayoutChanged event.
		/// </summary>
		protected void RaiseLayoutChanged(bool raiseAppearanceChanged)
		{
			OnLayoutChanged(EventArgs.Empty, raiseAppearanceChanged);
		}

		/// <summary>
		/// Called when an item is made visible or invisible.
		/// </summary>
		protected virtual void OnVisibleChanged()
		{
			this.RaiseLayoutChanged(true);
		}

		/// <summary>
		/// Occurs when an item's appearance changed.
		/// </summary>
		public event AppearanceChangedEventHandler AppearanceChanged
		{
			add
			{
				this.AddEventHandler(ControlElement.EventAppearanceChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventAppearanceChanged, value);
			}
		}

		/// <summary>
		/// Subscribed to the AppearanceChanged event of children control elements.
		/// </summary>
		private void OnChildAppearanceChangedInternal(object sender, AppearanceChangedEventArgs e)
		{
			OnChildAppearanceChanged(e);
			// The child's own args and sender are forwarded unchanged.
			BubbleAppearanceChanged(sender, e);
		}

		/// <summary>
		/// Called when a child item has appearance changed.
		/// </summary>
		internal virtual void OnChildAppearanceChanged(AppearanceChangedEventArgs e)
		{
		}

		/// <summary>
		/// Called to bubble up the AppearanceChanged event from the children control elements.
		/// </summary>
		internal void BubbleAppearanceChanged(object sender, AppearanceChangedEventArgs e)
		{
			AppearanceChangedEventHandler eventHandler = Events[EventAppearanceChanged] as AppearanceChangedEventHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		/// <summary>
		/// Called when an item is modified on the plot and the appearance may have changed.
		/// </summary>
		internal virtual void OnAppearanceChanged(AppearanceChangedEventArgs e)
		{
			if (!IsDisposed)
			{
				AppearanceChangedEventHandler eventHandler = Events[EventAppearanceChanged] as AppearanceChangedEventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}
			}
		}

		/// <summary>
		/// Invalidates the control element's appearance without layout.
		/// </summary>
		public void Invalidate()
		{
			Invalidate(false);
		}

		/// <summary>
		/// Invalidates the control element's appearance.
		/// </summary>
		/// <param name="forceLayout">
		/// A bool indicating whether to force layout when invalidating.
		/// </param>
		public void Invalidate(bool forceLayout)
		{
			if (forceLayout)
			{
				OnLayoutChanged();
			}
			else
			{
				OnAppearanceChanged();
			}
		}

		/// <summary>
		/// Called when an item is modified on the plot and the appearance may have changed.
		/// </summary>
		protected void OnAppearanceChanged()
		{
			// Hidden elements raise no appearance change; RaiseAppearanceChanged skips this check.
			if (Visible)
			{
				RaiseAppearanceChanged();
			}
		}

		/// <summary>
		/// Raises the AppearanceChanged event.
		/// </summary>
		protected void RaiseAppearanceChanged(Rectangle bounds)
		{
			OnAppearanceChanged(new AppearanceChangedEventArgs(bounds));
		}

		/// <summary>
		/// Raises the AppearanceChanged event.
		/// </summary>
		protected void RaiseAppearanceChanged()
		{
			RaiseAppearanceChanged(Bounds);
		}

		/// <summary>
		/// Occurs when a property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.AddEventHandler(ControlElement.EventPropertyChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventPropertyChanged, value);
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		protected void OnPropertyChanged(PropertyKey propertyKey)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (!IsDisposed)
			{
				PropertyChangedEventHandler eventHandler = Events[EventPropertyChanged] as PropertyChangedEventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}
			}
		}

		/// <summary>
		/// Occurs when a item is disposed.
		/// </summary>
		public event EventHandler Disposed
		{
			add
			{
				this.AddEventHandler(ControlElement.EventDisposed, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventDisposed, value);
			}
		}

		/// <summary>
		/// Raises the Disposed event.
		/// </summary>
		protected void OnDisposed()
		{
			OnDisposed(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the Disposed event.
		/// </summary>
		protected virtual void OnDisposed(EventArgs e)
		{
			EventHandler eventHandler = Events[EventDisposed] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Occurs when an item requests an ambient value.
		/// </summary>
		public event AmbientValueRequestedEventHandler AmbientValueRequested
		{
			add
			{
				this.AddEventHandler(ControlElement.EventAmbientValueRequested, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventAmbientValueRequested, value);
			}
		}

		/// <summary>
		/// Raises the AmbientValueRequested event.
		/// </summary>
		protected virtual void OnAmbientValueRequested(AmbientValueRequestedEventArgs e)
		{
			AmbientValueRequestedEventHandler eventHandler = Events[EventAmbientValueRequested] as AmbientValueRequestedEventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Occurs before a control element draws.
		/// </summary>
		public event ControlElementDrawEventHandler BeforeDraw
		{
			add
			{
				this.AddEventHandler(ControlElement.EventBeforeDraw, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventBeforeDraw, value);
			}
		}

		private bool mbInDraw;

		private void OnBeforeDraw(ControlElementDrawEventArgs e)
		{
			// One flag guards both BeforeDraw and AfterDraw, so a draw started from a handler
			// raises neither event again for this element.
			if (!mbInDraw)
			{
				mbInDraw = true;

				ControlElementDrawEventHandler eventHandler = Events[EventBeforeDraw] as ControlElementDrawEventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}

				mbInDraw = false;
			}
		}

		/// <summary>
		/// Occurs after a control element draws.
		/// </summary>
		public event ControlElementDrawEventHandler AfterDraw
		{
			add
			{
				this.AddEventHandler(ControlElement.EventAfterDraw, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventAfterDraw, value);
			}
		}

		/// <summary>
		/// Raises the AfterDraw event.
		/// </summary>
		private void OnAfterDraw(ControlElementDrawEventArgs e)
		{
			if (!mbInDraw)
			{
				mbInDraw = true;

				ControlElementDrawEventHandler eventHandler = Events[EventAfterDraw] as ControlElementDrawEventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}

				mbInDraw = false;
			}
		}

		/// <summary>
		/// Raises the ContextChanged event.
		/// </summary>
		protected virtual void OnContextChanged(object sender, EventArgs e)
		{
			// This element is reported as the sender, not the NotifyContextChanged that signalled.
			EventHandler eventHandler = Events[EventContextChanged] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Occurs when the context of the drawn object or of the owner's control changed.
		/// </summary>
		public event EventHandler ContextChanged
		{
			add
			{
				this.AddEventHandler(ControlElement.EventContextChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(ControlElement.EventContextChanged, value);
			}
		}

		/// <summary>
		/// Begins the initialization of a control element.
		/// </summary>
		public virtual void BeginInit()
		{
			// Only sets the flag; nothing in this class suppresses notifications while
			// initializing.
			IsInitializing = true;
		}

		/// <summary>
		/// Ends the initialization of a control element.
		/// </summary>
		public virtual void EndInit()
		{
			IsInitializing = false;
		}

		#endregion
	}
	#endregion
}
