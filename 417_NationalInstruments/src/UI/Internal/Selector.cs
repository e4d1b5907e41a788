using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	///-------------------------------------------------------------------------
	/// Selector
	///
	/// Class that is responsible for handling selection operations on a generic
	/// context.
	///
	/// The class gets its context from the ISelectorContext interface, which
	/// supplies the panel's Bounds and the services used for mouse and keyboard
	/// input, screen refresh and screen mapping.
	///-------------------------------------------------------------------------
	internal class Selector : IDisposable
	{
		#region Selector Static Variables

		//Selector defaults
		private static readonly SelectionStyle Default_Style = SelectionStyle.Translucent;
		/// <summary>
		/// SystemColors.ActiveCaption follows the user's theme instead of a fixed colour.
		/// </summary>
		private static readonly Color Default_Color = SystemColors.ActiveCaption;
		private const SelectorStyles Default_SelectorStyle = SelectorStyles.None;
		private const Keys Default_SelectModifier = Keys.None;
		private const Keys Default_ProportionalModifier = Keys.None;

		//Animation defaults
		private const int Default_FrameCount = 10;
		/// <summary>
		/// Frame delay in milliseconds: ten frames of 20 ms block the calling thread for about 0.2
		/// s.
		/// </summary>
		private const int Default_Interval = 20;
		#endregion Selector Static Variables

		#region Private Non Static Members

		//variables
		private ISelectorContext context;
		private SelectorStyles selectorStyle;
		private SelectionStyle selectionStyle;
		private Color selectionColor;
		private Rectangle selection;
		private Keys sizerModifier;
		private Keys proportionalModifier;
		private Point startPoint;
		private bool selecting;
		private bool enabled;

		/// <summary>
		/// Backing field for the Select event, whose add and remove are locked.
		/// </summary>
		private SelectionEventHandler m_SelectHandler;
		
		#endregion Private Non Static Members

		#region Constructors/Destructor
		///-------------------------------------------------------------------------
		/// ctor
		/// @brief This constructor is responsible for initializing a Selector
		/// @arg context:ISelectorContext that context which the selection will be
		///  gathered from.
		/// @arg style:SelectorStyles the style of selection, i.e. vertical,
		///  proportional
		/// @arg selectionStyle:SelectionStyle opaque, translucent, rubberBand
		/// @arg selectionColor:Color the color of the selection
		/// @arg modifier:Key the key to select/unselect and begin or end
		/// selection operations
		/// @return void
		///-------------------------------------------------------------------------
		public Selector(ISelectorContext context,
			SelectorStyles style, SelectionStyle selectionStyle, Color selectionColor, 
			Keys modifier, Keys proportionalModifier)
		{
			this.context = context;
			this.selectorStyle = style;
			this.selectionStyle = selectionStyle;
			this.selectionColor = selectionColor;
			this.selection = Rectangle.Empty;
			this.sizerModifier = modifier;
			this.proportionalModifier = proportionalModifier;
			this.startPoint = Point.Empty;
			this.selecting = false;
			// Input handlers are attached only when Enabled first becomes true, so a new selector
			// ignores the mouse.
			this.enabled = false;
		}
		public Selector(ISelectorContext context, 
			SelectorStyles style)
			: this(context, //context
			style, Default_Style, Default_Color, 
			Default_SelectModifier, Default_ProportionalModifier)
		{
		}

		public Selector(ISelectorContext context, 
			Keys modifier, Keys proportionalModifier)
			: this(context, //context
			Default_SelectorStyle, Default_Style, Default_Color, 
			modifier, proportionalModifier)
		{
		}

		public Selector(ISelectorContext context, 
			SelectionStyle selectionStyle, Color selectionColor,
			Keys modifier, Keys proportionalModifier)
			: this(context, //context
			Default_SelectorStyle, selectionStyle, selectionColor, 
			modifier, proportionalModifier)
		{
		}

		public Selector(ISelectorContext context, 
			SelectorStyles style, Keys modifier)
			: this(context, //context
			style, Default_Style, Default_Color, 
			modifier, Default_ProportionalModifier)
		{
		}

		public Selector(ISelectorContext context, 
			Keys modifier)
			: this(context, //context
			Default_SelectorStyle, Default_Style, Default_Color, 
			modifier, Default_ProportionalModifier)
		{
		}

		public Selector(ISelectorContext context)
			: this(context, //context
			Default_SelectorStyle, Default_Style, Default_Color, 
			Default_SelectModifier, Default_ProportionalModifier)
		{
		}

		///-------------------------------------------------------------------------
		/// ~Dtor
		/// @brief Finalizer; releases no managed resources.
		/// @return void
		///-------------------------------------------------------------------------
		~Selector()
		{
			// The finalizer passes false, so events are unsubscribed only through Dispose.
			Dispose(false);
		}

		private void UnsubscribeToIInputReceiverEvents()
		{
			IMouseHandlerService mouseService = this.context.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (mouseService != null)
			{
				mouseService.MouseDown -= new MouseEventHandler(MouseDownHandler);
				mouseService.MouseMove -= new MouseEventHandler(MouseMoveHandler);
				mouseService.MouseUp -= new MouseEventHandler(MouseUpHandler);
			}
			IKeyboardHandlerService keyboardService = this.context.GetService(typeof(IKeyboardHandlerService)) as IKeyboardHandlerService;
			if (keyboardService != null)
			{
				keyboardService.KeyUp -= new KeyEventHandler(OnKeyUpHandler);
			}
		}

		#endregion Constructors/Destructor

		#region IDispose Implementation
		public void Dispose()
		{
			Dispose(true);
			
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool managedResources)
		{
			if (managedResources)
			{
				UnsubscribeToIInputReceiverEvents();
			}
		}
		#endregion
		
		#region Public Non Static Properties
		///-------------------------------------------------------------------------
		/// Context
		///
		/// @brief Get the ISelectorContext property that this Selector is set to
		/// work on.  The selection is gathered from the ISelectorContext.
		/// @type ISelectorContext - returns the context for the Selector
		///-------------------------------------------------------------------------
		public ISelectorContext Context
		{
			get
			{
				return this.context;
			}
		}
		
		///-------------------------------------------------------------------------
		/// Enabled
		///
		/// @brief Set the Enabled state for the selection functionality.  If Enabled
		///  is true, selection will take place.  If not, it will not.
		/// @type Boolean - Get/Set
		///-------------------------------------------------------------------------
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				// The equality check keeps handlers from being attached twice; a second += would
				// raise every mouse event twice per selector.
				if (this.enabled != value)
				{
					this.enabled = value;

					IMouseHandlerService mouseService = this.context.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
					if (mouseService != null)
					{
						if (this.enabled)
						{
							mouseService.MouseDown += new MouseEventHandler(MouseDownHandler);
							mouseService.MouseMove += new MouseEventHandler(MouseMoveHandler);
							mouseService.MouseUp += new MouseEventHandler(MouseUpHandler);

						}
						else
						{
							mouseService.MouseDown -= new MouseEventHandler(MouseDownHandler);
							mouseService.MouseMove -= new MouseEventHandler(MouseMoveHandler);
							mouseService.MouseUp -= new MouseEventHandler(MouseUpHandler);

							// Disabling in the middle of a drag drops the gesture and repaints the
							// whole context so no partial selection is left on screen.
							this.ResetSelection();

							this.InvalidateSelection();
						}
					}
					IKeyboardHandlerService keyboardService = this.context.GetService(typeof(IKeyboardHandlerService)) as IKeyboardHandlerService;
					if (keyboardService != null)
					{
						if (this.enabled)
						{
							keyboardService.KeyUp += new KeyEventHandler(OnKeyUpHandler);
						}
						else
						{
							keyboardService.KeyUp -= new KeyEventHandler(OnKeyUpHandler);
						}
					}
				}
			}
		}
		///-------------------------------------------------------------------------
		/// Style
		///
		/// @brief Set the selection that defines the direction(s) of the selection
		/// within the context (i.e. vertical, proportional...)
		/// @type SelectorStyles - Get/Set
		///-------------------------------------------------------------------------
		public SelectorStyles Style
		{
			get
			{
				return selectorStyle;
			}
			set
			{
				selectorStyle = value;
			}
		}
		///-------------------------------------------------------------------------
		/// SelectionStyle
		///
		/// @brief Set the selection that defines the style of the selection
		/// within the context (i.e. translucent, opaque...)
		/// @type SelectionStyle - Get/Set
		///-------------------------------------------------------------------------
		public SelectionStyle SelectionStyle
		{
			get
			{
				return selectionStyle;
			}
			set
			{
				selectionStyle = value;
			}
		}
		///-------------------------------------------------------------------------
		/// SelectionColor
		///
		/// @brief Set the Color of a selection
		/// @type Color - Get/Set
		///-------------------------------------------------------------------------
		public Color SelectionColor
		{
			get
			{
				return selectionColor;
			}
			set
			{
				selectionColor = value;
			}
		}
		///-------------------------------------------------------------------------
		/// Modifier
		///
		/// @brief Set the Key that will be set as the modifier to selection
		/// within the context (i.e. shift, control)
		/// @type Keys - Get/Set
		///-------------------------------------------------------------------------
		public Keys Modifier
		{
			get
			{
				return sizerModifier;
			}
			set
			{
				sizerModifier = value;
			}

		}
		///-------------------------------------------------------------------------
		/// ProportionalModifier
		///
		/// @brief Set the Key that will be set as the proportional modifier to
		///  selection within the context (i.e. shift, control)
		/// @type Keys - Get/Set
		///-------------------------------------------------------------------------
		public Keys ProportionalModifier
		{
			get
			{
				return proportionalModifier;
			}
			set
			{
				proportionalModifier = value;
			}
		}
		#endregion Public Non Static Properties

		#region Private Non Static Helper Methods
		///-------------------------------------------------------------------------
		/// IsModifierKeyDown
		///
		/// @brief Checks to see if the selected modifier key was pressed down
		/// @return Boolean - True if the modifier was pressed, false if not
		///-------------------------------------------------------------------------
		private bool IsModifierKeyDown()
		{
			// With no modifier configured, selection needs no key and this always returns true.
			if (this.sizerModifier != Keys.None)
			{
				IKeyboardHandlerService keyboardService = this.context.GetService(typeof(IKeyboardHandlerService)) as IKeyboardHandlerService;
				if (keyboardService != null)
				{
					// Every bit of the modifier must be down, so a Control|Shift modifier needs
					// both keys; additional keys do not block it.
					return (this.sizerModifier & keyboardService.ModifierKeys) == this.sizerModifier;
				}
			}

			return true;
		}
		///-------------------------------------------------------------------------
		/// IsProportionalModifierKeyDown
		///
		/// @brief Checks to see if the selected proportional modifier key was
		///  pressed down
		/// @return Boolean - True if the modifier was pressed, false if not
		///-------------------------------------------------------------------------
		private bool IsProportionalModifierKeyDown()
		{
			if (this.proportionalModifier != Keys.None)
			{
				IKeyboardHandlerService keyboardService = this.context.GetService(typeof(IKeyboardHandlerService)) as IKeyboardHandlerService;
				if (keyboardService != null)
				{
					// The proportional mode also requires the selection modifier, so it applies
					// only inside an active selection gesture.
					if (this.sizerModifier != Keys.None)
					{
						return ((this.sizerModifier | this.proportionalModifier) & keyboardService.ModifierKeys) == (this.sizerModifier | this.proportionalModifier);
					}
					else
					{
						return (this.proportionalModifier & keyboardService.ModifierKeys) == this.proportionalModifier;
					}
				}
			}

			return false;
		}
		///-------------------------------------------------------------------------
		/// SetCapture
		///
		/// @brief Sets or releases the mouse capture of the context
		/// @arg capture:Boolean true to capture the mouse, false to release it
		/// @return void
		///-------------------------------------------------------------------------
		private void SetCapture(bool capture)
		{
			IMouseHandlerService IIRService = this.context.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (IIRService != null)
			{
				IIRService.Capture = capture;
			}
		}
		#endregion Private Non Static Helper Methods

		#region Event Handlers
		///-------------------------------------------------------------------------
		/// MouseDownHandler
		///
		/// @brief Check if the event is valid selection gesture, and if mouse is down,
		/// prepare to start selecting by setting start point for the selection.
		/// @arg sender:Object the sender of the event
		/// @arg e:MouseEventArgs the event args that specify if the mouse was left down
		/// @return void
		///-------------------------------------------------------------------------
		private void MouseDownHandler(object sender, MouseEventArgs e)
		{
			// Only a left-button press with the modifier held begins a drag; the mouse is captured
			// so the move and up events still arrive outside the control.
			if ((e.Button == MouseButtons.Left) && IsModifierKeyDown())
			{
				this.selecting = true;
				this.startPoint = new Point(e.X, e.Y);
				SetCapture(true);
			}
		}
		///-------------------------------------------------------------------------
		/// MouseMoveHandler
		///
		/// @brief Check for mouse left down and a seleciton state of true.  Draw a 
		/// rectangle with these conditions, for a visual representation of how big a
		/// given selection will be.
		/// @arg sender:Object the sender of the event
		/// @arg e:MouseEventArgs the event args that specify if the mouse was left down
		/// @return void
		///-------------------------------------------------------------------------
		private void MouseMoveHandler(object sender, MouseEventArgs e)
		{
			// Releasing the modifier during the drag cancels the selection instead of completing
			// it.
			if ((e.Button == MouseButtons.Left) && this.selecting)
			{
				if (IsModifierKeyDown())
				{
					// A move only invalidates; the rectangle is recomputed from the current mouse
					// position at the next Draw.
					this.InvalidateSelection();
				}
				else
				{
					SetCapture(false);

					this.ResetSelection();
				}
			}
		}
		///-------------------------------------------------------------------------
		/// MouseUpHandler
		///
		/// @brief Check if the event is valid selection gesture, and if mouse is up,
		/// prepare to end the selection.  Also set the selecting state to false
		/// @arg sender:Object the sender of the event
		/// @arg e:MouseEventArgs the event args that specify if the mouse was left up
		/// @return void
		///-------------------------------------------------------------------------
		private void MouseUpHandler(object sender, MouseEventArgs e)
		{
			// Always repainting on mouse up erases the last drawn rectangle, even when no drag was
			// active.
			this.InvalidateSelection();
			
			if ((e.Button == MouseButtons.Left) && this.selecting)
			{
				SetCapture(false);
					
				// The selection is raised only if the modifier is still held at release; either
				// way the state is then cleared.
				if (IsModifierKeyDown())
				{
					OnSelectionComplete();
				}

				this.ResetSelection();
			}
		}
		///-------------------------------------------------------------------------
		/// KeyUpHandler
		///
		/// @brief Handle the key up events - invalidates the selection when the
		///  selection modifier key is released while selecting
		/// @arg sender:Object the sender of the event
		/// @arg e:KeyEventArgs the event args that specify the released key
		/// @return void
		///-------------------------------------------------------------------------
		private void OnKeyUpHandler(object sender, KeyEventArgs e)
		{
			if(this.selecting && this.sizerModifier != Keys.None)
			{
				// KeyCode reports ShiftKey or ControlKey for a modifier, while the stored value is
				// the Shift or Control flag, so both forms are matched.
				if (this.sizerModifier == e.KeyCode ||
					(this.sizerModifier == Keys.Shift && e.KeyCode == Keys.ShiftKey) ||
					(this.sizerModifier == Keys.Control && e.KeyCode == Keys.ControlKey))
				{

					// Repainting lets Draw notice the modifier is gone and cancel the selection.
					this.InvalidateSelection();
				}
			}
		}
		#endregion Event Handlers

		#region Drawing

		private void InvalidateSelection()
		{
			// The whole context is invalidated, not just the rectangle, so the old and new
			// selection areas are both repainted.
			InvalidateSelection(this.context.Bounds);
		}

		private void InvalidateSelection(Rectangle selection)
		{
			IScreenRefreshService refreshService = this.context.GetService(typeof(IScreenRefreshService)) as IScreenRefreshService;
			if (refreshService != null)
			{
				refreshService.Invalidate(selection);
			}
		}

		///-------------------------------------------------------------------------
		/// Draw
		///
		/// @brief Draw visual indications of selection on the selector context.
		/// @arg context:Object the context to draw on.
		/// @arg graphics:Graphics the Graphics object used to perform the draw.
		/// @return void
		///-------------------------------------------------------------------------
		public void Draw(object context, Graphics graphics)
		{
			// Draw also cancels the gesture when the modifier is released, which covers key
			// releases the KeyUp check does not match.
			if(this.selecting)
			{
				if(this.IsModifierKeyDown())
				{
					DrawActiveSelection(context, graphics);
				}
				else
				{
					SetCapture(false);

					this.ResetSelection();
				}
			}
		}
		///-------------------------------------------------------------------------
		/// DrawActiveSelection
		///
		/// @brief Draw the selction rectangle actively being drawn in the context.
		/// @arg context:Object the context to draw on.
		/// @arg graphics:Graphics the Graphics object used to perform the draw.
		/// @return void
		///-------------------------------------------------------------------------
		private void DrawActiveSelection(object context, Graphics graphics)
		{
			IMouseHandlerService mouseService = this.context.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (mouseService != null)
			{
				// The selection is taken from the live mouse position at paint time, not from the
				// last mouse event.
				this.selection = ValidateSelection(startPoint, mouseService.MousePosition);
			}

			DrawSelection(context, graphics);
		}
		///-------------------------------------------------------------------------
		/// DrawSelection
		///
		/// @brief Draw the selction rectangle in the context.
		/// @arg context:Object the context to draw on.
		/// @arg graphics:Graphics the Graphics object used to perform the draw.
		/// @return void
		///-------------------------------------------------------------------------
		private void DrawSelection(object context, Graphics graphics)
		{
			selectionStyle.Draw(context, new SelectionStyleDrawArgs(graphics, selection, selectionColor));
		}
		#endregion Drawing

		#region Animation
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the default
		/// settings, with the start rectangle passed in as a paramater
		/// @arg start:Rectangle
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start)
		{
			DrawAnimatedRectangle(start, this.context.Bounds, 
			Default_FrameCount, Default_Interval);
		}
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the default
		/// settings, with the start and end rectangles passed in as paramaters
		/// @arg start:Rectangle
		/// @arg end:Rectangle
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start, Rectangle end)
		{
			DrawAnimatedRectangle(start, end, 
				Default_FrameCount, Default_Interval);
		}
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the default
		/// settings, with the start rectangle passed in as a paramater
		/// as well as with a specified framecount
		/// @arg start:Rectangle
		/// @arg frameCount:Int32,indicating how many frames the sequence will contain
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start, int frameCount)
		{
			DrawAnimatedRectangle(start, this.context.Bounds, 
				frameCount, Default_Interval);
		}
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the default
		/// settings, with the start and end rectangles passed in as
		/// parameters as well as with a specified framecount
		/// @arg start:Rectangle
		/// @arg end:Rectangle
		/// @arg frameCount:Int32,indicating how many frames the sequence will contain
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start, Rectangle end, int frameCount)
		{
			DrawAnimatedRectangle(start, end, 
				frameCount, Default_Interval);
		}
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the default
		/// settings, with the start rectangle passed in as a paramater
		/// as well as with a specified framecount
		/// @arg start:Rectangle
		/// @arg frameCount:Int32,indicating how many frames the sequence will contain
		/// @arg interval:Int32 specifying the amount of time to sleep between each
		///  frame (in milliseconds)
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start, int frameCount, int interval)
		{
			DrawAnimatedRectangle(start, this.context.Bounds, 
				frameCount, interval);
		}
		///-------------------------------------------------------------------------
		/// DrawAnimatedRectangle
		///
		/// @brief Runs the selection rect animation with the start and end
		/// rectangles passed in as parameters as well as with a specified
		/// framecount and interval
		/// @arg start:Rectangle
		/// @arg end:Rectangle
		/// @arg frameCount:Int32,indicating how many frames the sequence will contain
		/// @arg interval:Int32 specifying the amount of time to sleep between each
		///  frame (in milliseconds)
		/// @return void
		///-------------------------------------------------------------------------
		public void DrawAnimatedRectangle(Rectangle start, Rectangle end, int frameCount, int interval)
		{
			// The start is clipped to the context; a start fully outside it yields Empty and no
			// animation runs.
			start.Intersect(this.context.Bounds);
			if (start != Rectangle.Empty)
			{
				IScreenMappingService sms = this.context.GetService(typeof(IScreenMappingService)) as IScreenMappingService;
				if (sms != null)
				{	
					// Integer steps truncate, so the last frame can stop short of end: from width
					// 0 to width 95 in 10 frames grows 9 per frame, reaching 81. A frameCount of
					// zero throws.
					int dx = (end.X - start.X) / frameCount;
					int dy = (end.Y - start.Y) / frameCount;
					int dwidth = (end.Width - start.Width) / frameCount;
					int dheight = (end.Height - start.Height) / frameCount;

					// DrawReversibleFrame XORs the screen, so each frame is drawn once to show it
					// and again to erase it; the initial and final draws pair up with the loop's
					// draws.
					UpdateScreen(start, sms);

					for (int i = 1; i < frameCount; i++)
					{
						UpdateScreen(start, sms);

						start.Offset(dx, dy);
						start.Width += dwidth;
						start.Height += dheight;
	
						// Each frame is clipped again so the animated frame never leaves the
						// context.
						start.Intersect(this.context.Bounds);
	
						UpdateScreen(start, sms);

						// The sleep blocks the calling thread, normally the UI thread, for
						// frameCount-1 intervals.
						Thread.Sleep(interval);
					}	
	
					UpdateScreen(start, sms);
				}	
			}
		}
		private void UpdateScreen(Rectangle region, IScreenMappingService sms)
		{
			Rectangle selection = sms.RectangleToScreen(region);
			// Reversible frames are drawn in screen coordinates, so the region is mapped from the
			// context first.
			ControlPaint.DrawReversibleFrame(selection, this.context.BackColor, FrameStyle.Thick);
		}
		#endregion Animation

		#region Events
		///-------------------------------------------------------------------------
		/// Select (Event)
		///
		/// @brief Raised when a selection is completed.
		/// @arg select:SelectionEventHandler
		/// @return void
		///-------------------------------------------------------------------------
		public event SelectionEventHandler Select
		{
			add
			{
				// Locking on the instance keeps concurrent subscriptions from losing handlers.
				lock(this)
				{
					m_SelectHandler += value;
				}
			}
			remove
			{
				lock(this)
				{
					m_SelectHandler -= value;
				}
			}
		}
		///-------------------------------------------------------------------------
		/// On Select
		///
		/// @brief Responsible for firing the onSelect event.
		/// @return void
		///-------------------------------------------------------------------------
		private void OnSelectionComplete()
		{
			// Empty or zero-sized selections, such as a click without a drag, are not reported.
			if( (m_SelectHandler != null) && (this.selection != Rectangle.Empty) && (this.selection.Size != Size.Empty))
			{
				m_SelectHandler(this, new SelectionEventArgs(this.selection));
			}
		}
		#endregion Events

		#region Selection Helpers

		///-------------------------------------------------------------------------
		/// ResetSelection
		///
		/// @brief Responsible for resetting this object to make the summarily blank. Used before selecting.
		/// @return void
		///-------------------------------------------------------------------------
		public void ResetSelection()
		{
			// The selection, start point and selecting flag are cleared together so no stale
			// rectangle is drawn or reported.
			this.selection = Rectangle.Empty;
			this.startPoint = Point.Empty;
			this.selecting = false;
		}

		///-------------------------------------------------------------------------
		/// ValidateSelection
		///
		/// @brief Responsible for checking if a selection rectangle is valid.  We do
		/// not allow selections which extend outside of the canvas in either
		/// the vertical or the horizontal axes.  Additionally, if the 
		/// proportionalModifier is set/down - we also prevent a non-uniform
		/// selection region (i.e. if the user wants to select vertically, only
		/// return and end point rectangle that makes the selection perfectly
		/// uniform in the $x$-axis) - proportional selection.
		/// Note: do not allow proportional selection in instances where user is
		/// selecting non-uniformly!
		/// @return Rectangle, with each of its points set to a valid location 
		/// within the context.  If any are to be shifted or changed for validation
		/// reasons, the shifting or changing is accounted for in the rectangle
		/// returned by this method.
		///-------------------------------------------------------------------------
		private Rectangle ValidateSelection(Point startPoint, Point endPoint)
		{
			int left = 0;
			int top = 0;
			int right = 0;
			int bottom = 0;

			// derive the rectangle in the selected axes
			if (((selectorStyle & SelectorStyles.Horizontal) == SelectorStyles.Horizontal) &&
				((selectorStyle & SelectorStyles.Vertical) == SelectorStyles.Vertical))
			{
				left = Math.Min(startPoint.X, endPoint.X);
				top = Math.Min(startPoint.Y, endPoint.Y);
				right = Math.Max(startPoint.X, endPoint.X);
				bottom = Math.Max(startPoint.Y, endPoint.Y);
			}
			else if ((selectorStyle & SelectorStyles.Horizontal) == SelectorStyles.Horizontal)
			{
				left = Math.Min(startPoint.X, endPoint.X);
				// A horizontal-only selection always spans the full context height; the vertical
				// case spans the full width.
				top = this.context.Bounds.Top;
				right = Math.Max(startPoint.X, endPoint.X);
				bottom = this.context.Bounds.Bottom;
			}
			else if ((selectorStyle & SelectorStyles.Vertical) == SelectorStyles.Vertical)
			{
				left = this.context.Bounds.Left;
				top = Math.Min(startPoint.Y, endPoint.Y);
				right = this.context.Bounds.Right;
				bottom = Math.Max(startPoint.Y, endPoint.Y);
			}

			// never go out of bounds of the context
			Rectangle validSelection = Rectangle.Intersect(this.context.Bounds, new Rectangle(left, top, right - left, bottom - top));

			if ((selectorStyle & SelectorStyles.Horizontal) == SelectorStyles.Horizontal &&
				(selectorStyle & SelectorStyles.Vertical) == SelectorStyles.Vertical)
			{
				// only check for a non-uniform selection if the proportional modifier is set
				if (IsProportionalModifierKeyDown() || (selectorStyle & SelectorStyles.Proportional) == SelectorStyles.Proportional)
				{
					// never report NaN selection
					if (this.context.Bounds.Width != 0)
					{
						if (this.context.Bounds.Height != 0)
						{
							double xRatio = (double)validSelection.Width / (double)this.context.Bounds.Width;
							double yRatio = (double)validSelection.Height / (double)this.context.Bounds.Height;
							if (xRatio != yRatio)
							{
	
								// The smaller ratio wins so the box keeps the context's aspect
								// ratio and still fits the drag: in a 200x100 context a drag of
								// 100x20 gives ratios 0.5 and 0.2, which becomes 40x20.
								double minRatio = Math.Min(xRatio, yRatio);
								validSelection.Width = (int)Math.Round(minRatio * this.context.Bounds.Width, 0);
								validSelection.Height = (int)Math.Round(minRatio * this.context.Bounds.Height, 0);
	
								// establish a frame of reference, as we will always
								// draw the box, outward from and including the starting
								// point.
								if (startPoint.X > validSelection.X)
								{
									validSelection.X = startPoint.X - validSelection.Width;
								}
								if (startPoint.Y > validSelection.Y)
								{
									validSelection.Y = startPoint.Y - validSelection.Height;
								}
							}
						}

					}
				}
			}

			return validSelection;
		}
		#endregion Selection Helpers
	}
}
