/*
 * Forwards the control's border, colors, font and background image to the root ControlElement and
 * owns a CaptionElement that it adds as a child of that root. The caption is shown only when the
 * CaptionVisible flag is on and its text is not empty. LayoutChildren cuts the caption's strip
 * from one side of the bounds and passes the rest to the base layout. Painting and export share
 * one path: ToFile opens the file for ToStream, ToStream saves the image from ToImage, and ToImage
 * draws through DrawControl, which lays out and draws the root element. Manager property keys for
 * the caption are mapped onto the caption element's keys for serialization and reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a control of this library: the control's border, colors, font and background (held by the
	/// root element, so the elements below inherit them), its caption, drawing, batched updates and export to
	/// images (written new: declared nowhere in the tree; the members are those the managers and the Windows Forms
	/// controls call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ControlBaseManager : ControlManager
	{
		/// <summary>
		/// These three are the caption element's own keys, so ShouldSerializeValue and ResetValue
		/// pass them to the caption unchanged.
		/// </summary>
		public static readonly PropertyKey PropertyCaption = CaptionElement.PropertyText;
		public static readonly PropertyKey PropertyCaptionPosition = CaptionElement.PropertyPosition;
		public static readonly PropertyKey PropertyCaptionVerticalOrientation = CaptionElement.PropertyCaptionVerticalOrientation;
		/// <summary>
		/// The caption font and color keys belong to the manager; ShouldSerializeValue and
		/// ResetValue translate them to the caption's PropertyFont, PropertyForeColor and
		/// PropertyBackColor.
		/// </summary>
		public static readonly PropertyKey PropertyCaptionFont = new PropertyKey("CaptionFont");
		public static readonly PropertyKey PropertyCaptionForeColor = new PropertyKey("CaptionForeColor");
		public static readonly PropertyKey PropertyCaptionBackColor = new PropertyKey("CaptionBackColor");
		public static readonly PropertyKey PropertyCaptionVisible = new PropertyKey("CaptionVisible");
		public static readonly PropertyKey PropertyImmediateUpdates = new PropertyKey("ImmediateUpdates");
		public static readonly PropertyKey PropertyHoverInterval = new PropertyKey("HoverInterval");
		public static readonly PropertyKey PropertyInnerBoundsExternal = new PropertyKey("InnerBoundsExternal");

		/// <summary>
		/// These keys file handlers in the manager's event store; OnCaptionBeforeDraw and
		/// OnCaptionAfterDraw relay the caption's own draw events under them.
		/// </summary>
		public static readonly object EventBeforeDrawCaption = new object();
		public static readonly object EventAfterDrawCaption = new object();

		/// <summary>The size a new control gets.</summary>
		public static readonly Size DefaultControlSize = new Size(100, 100);

		private const bool DefaultImmediateUpdates = false;
		/// <summary>
		/// ShouldSerializeValue compares against this, so only an interval other than 400 ms is
		/// persisted, and ResetValue restores it.
		/// </summary>
		private static readonly TimeSpan DefaultHoverInterval = TimeSpan.FromMilliseconds(400);

		/// <summary>
		/// Created in the constructor and kept for the manager's lifetime as a child of the root
		/// element.
		/// </summary>
		private readonly CaptionElement caption;
		private bool immediateUpdates = DefaultImmediateUpdates;
		private TimeSpan hoverInterval = DefaultHoverInterval;

		public ControlBaseManager(ControlBroker broker)
			: base(broker)
		{
			caption = new CaptionElement();
			// The caption starts hidden, and the event lock keeps that first change from raising
			// its events while the manager is still being built.
			using (GenericScope.CreateEventLockScope(caption.Events))
			{
				caption.Visible = false;
			}
			// Joining the root element's children places the caption in the root element's tree,
			// while LayoutChildren still sets its bounds by hand.
			ControlElement.Children.Add(caption);
			// These handlers are detached again in Dispose.
			caption.BeforeDraw += new ControlElementDrawEventHandler(OnCaptionBeforeDraw);
			caption.AfterDraw += new ControlElementDrawEventHandler(OnCaptionAfterDraw);
		}

		/// <summary>A control base draws only its border, colors and caption: its element is an empty one.</summary>
		protected override object CreateElement()
		{
			// Element is this empty element, separate from the root ControlElement that holds the
			// border, colors and caption.
			return new EmptyElement();
		}

		private sealed class EmptyElement : ControlElement
		{
			/// <summary>
			/// A clone is another empty element, so copying a control keeps the same kind of
			/// element.
			/// </summary>
			protected override ControlElement CreateClone()
			{
				return new EmptyElement();
			}
		}

		/// <summary>Whether the control draws in 3D, which printers can't render (the styles of derived controls add to this).</summary>
		internal virtual bool Uses3DStyle
		{
			get { return false; }
		}

		/// <summary>The bounds the control takes in a design-time preview of the given bounds.</summary>
		internal virtual Rectangle GetDesignModePreviewBounds(Rectangle bounds)
		{
			return bounds;
		}

		public Border Border
		{
			get { return ControlElement.Border; }
			set { ControlElement.Border = value; }
		}

		public bool CanShowFocus
		{
			get { return ControlElement.CanShowFocus; }
			set { ControlElement.CanShowFocus = value; }
		}

		public Color BackColor
		{
			get { return ControlElement.BackColor; }
			set { ControlElement.BackColor = value; }
		}

		public Color ForeColor
		{
			get { return ControlElement.ForeColor; }
			set { ControlElement.ForeColor = value; }
		}

		public Font Font
		{
			get { return ControlElement.Font; }
			set { ControlElement.Font = value; }
		}

		public Image BackgroundImage
		{
			get { return ControlElement.BackgroundImage; }
			set { ControlElement.BackgroundImage = value; }
		}

		public ImageAlignment BackgroundImageAlignment
		{
			get { return ControlElement.BackgroundImageAlignment; }
			set { ControlElement.BackgroundImageAlignment = value; }
		}

		public string Caption
		{
			get { return caption.Text; }
			// Visibility is recomputed here because it also depends on the text: clearing the text
			// hides the caption even while CaptionVisible is true.
			set { caption.Text = value; UpdateCaptionVisibility(); }
		}

		public CaptionPosition CaptionPosition
		{
			get { return caption.Position; }
			set { caption.Position = value; }
		}

		public VerticalCaptionOrientation CaptionVerticalOrientation
		{
			get { return caption.CaptionVerticalOrientation; }
			set { caption.CaptionVerticalOrientation = value; }
		}

		public Font CaptionFont
		{
			get { return caption.Font; }
			set
			{
				// The static Equals also handles a null font on either side; an unchanged font
				// raises no PropertyChanged.
				if (!Equals(caption.Font, value))
				{
					caption.Font = value;
					OnPropertyChanged(PropertyCaptionFont);
				}
			}
		}

		public Color CaptionForeColor
		{
			get { return caption.ForeColor; }
			set
			{
				if (caption.ForeColor != value)
				{
					caption.ForeColor = value;
					OnPropertyChanged(PropertyCaptionForeColor);
				}
			}
		}

		public Color CaptionBackColor
		{
			get { return caption.BackColor; }
			set
			{
				if (caption.BackColor != value)
				{
					caption.BackColor = value;
					OnPropertyChanged(PropertyCaptionBackColor);
				}
			}
		}

		/// <summary>
		/// The requested state; caption.Visible is the state derived from it and from the text.
		/// </summary>
		private bool captionVisible;

		/// <summary>Whether the caption is shown; an empty caption takes no room either way.</summary>
		public bool CaptionVisible
		{
			get { return captionVisible; }
			set
			{
				if (captionVisible != value)
				{
					captionVisible = value;
					UpdateCaptionVisibility();
					OnPropertyChanged(PropertyCaptionVisible);
				}
			}
		}

		private void UpdateCaptionVisibility()
		{
			// For example, with CaptionVisible true and text "Volts" the caption shows; with text
			// "" it is hidden and LayoutChildren gives the element the whole bounds.
			caption.Visible = captionVisible && !string.IsNullOrEmpty(caption.Text);
		}

		/// <summary>Whether a change is drawn at once rather than on the next paint.</summary>
		public bool ImmediateUpdates
		{
			get { return immediateUpdates; }
			set
			{
				if (immediateUpdates != value)
				{
					immediateUpdates = value;
					OnPropertyChanged(PropertyImmediateUpdates);
				}
			}
		}

		/// <summary>The time the mouse rests before a hover.</summary>
		public TimeSpan HoverInterval
		{
			get { return hoverInterval; }
			set
			{
				// Zero is accepted; only negative intervals are rejected.
				if (value < TimeSpan.Zero)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				if (hoverInterval != value)
				{
					hoverInterval = value;
					OnPropertyChanged(PropertyHoverInterval);
				}
			}
		}

		/// <summary>The bounds inside the border, where the element draws.</summary>
		public Rectangle InnerBoundsExternal
		{
			get { return ControlElement.InnerBounds; }
		}

		public event ControlElementDrawEventHandler BeforeDrawCaption
		{
			add { AddEventHandler(EventBeforeDrawCaption, value); }
			remove { RemoveEventHandler(EventBeforeDrawCaption, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawCaption
		{
			add { AddEventHandler(EventAfterDrawCaption, value); }
			remove { RemoveEventHandler(EventAfterDrawCaption, value); }
		}

		private void OnCaptionBeforeDraw(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(EventBeforeDrawCaption, e);
		}

		private void OnCaptionAfterDraw(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(EventAfterDrawCaption, e);
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyCaption)
			{
				// Persisted only when not empty, which matches ResetValue setting the empty
				// string.
				return !string.IsNullOrEmpty(caption.Text);
			}
			if (propertyKey == PropertyCaptionPosition || propertyKey == PropertyCaptionVerticalOrientation)
			{
				return caption.ShouldSerializeValue(propertyKey);
			}
			if (propertyKey == PropertyCaptionFont)
			{
				return caption.ShouldSerializeValue(ControlElement.PropertyFont);
			}
			if (propertyKey == PropertyCaptionForeColor)
			{
				return caption.ShouldSerializeValue(ControlElement.PropertyForeColor);
			}
			if (propertyKey == PropertyCaptionBackColor)
			{
				return caption.ShouldSerializeValue(ControlElement.PropertyBackColor);
			}
			if (propertyKey == PropertyCaptionVisible)
			{
				// The default is false, so the flag is persisted only when it is on.
				return captionVisible;
			}
			if (propertyKey == PropertyImmediateUpdates)
			{
				return immediateUpdates != DefaultImmediateUpdates;
			}
			if (propertyKey == PropertyHoverInterval)
			{
				return hoverInterval != DefaultHoverInterval;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyCaption)
			{
				// Going through the property rather than the caption recomputes visibility after
				// the text is cleared.
				Caption = string.Empty;
			}
			else if (propertyKey == PropertyCaptionPosition || propertyKey == PropertyCaptionVerticalOrientation)
			{
				caption.ResetValue(propertyKey);
			}
			else if (propertyKey == PropertyCaptionFont)
			{
				caption.ResetValue(ControlElement.PropertyFont);
			}
			else if (propertyKey == PropertyCaptionForeColor)
			{
				caption.ResetValue(ControlElement.PropertyForeColor);
			}
			else if (propertyKey == PropertyCaptionBackColor)
			{
				caption.ResetValue(ControlElement.PropertyBackColor);
			}
			else if (propertyKey == PropertyCaptionVisible)
			{
				// Goes through the property so visibility is updated and PropertyChanged is
				// raised.
				CaptionVisible = false;
			}
			else if (propertyKey == PropertyImmediateUpdates)
			{
				ImmediateUpdates = DefaultImmediateUpdates;
			}
			else if (propertyKey == PropertyHoverInterval)
			{
				HoverInterval = DefaultHoverInterval;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>Puts the caption on its side of the bounds and the element in the rest.</summary>
		internal override void LayoutChildren(LayoutArgs layoutArgs, Rectangle bounds)
		{
			// Starts as the full bounds, so a hidden caption leaves the element everything.
			Rectangle elementBounds = bounds;
			if (caption.Visible)
			{
				Size size = caption.GetPreferredSize(new LayoutArgs(layoutArgs.Graphics, bounds));
				switch (caption.Position)
				{
					// Example: bounds (0,0,100,100) and a caption 20 high give the caption
					// (0,0,100,20) and the element the rows from 20 to 100.
					case CaptionPosition.Top:
						caption.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, size.Height);
						// Math.Min keeps the element from going negative: with a caption 120 high
						// in 100, the element's top is clamped to 100 and its height to zero.
						elementBounds = Rectangle.FromLTRB(bounds.Left, Math.Min(bounds.Bottom, bounds.Top + size.Height), bounds.Right, bounds.Bottom);
						break;
					case CaptionPosition.Bottom:
						caption.Bounds = new Rectangle(bounds.X, bounds.Bottom - size.Height, bounds.Width, size.Height);
						elementBounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, Math.Max(bounds.Top, bounds.Bottom - size.Height));
						break;
					case CaptionPosition.Left:
						caption.Bounds = new Rectangle(bounds.X, bounds.Y, size.Width, bounds.Height);
						elementBounds = Rectangle.FromLTRB(Math.Min(bounds.Right, bounds.Left + size.Width), bounds.Top, bounds.Right, bounds.Bottom);
						break;
					// Right and any other position put the caption at the right edge, with
					// Math.Max clamping the element's right edge in the same way.
					default:
						caption.Bounds = new Rectangle(bounds.Right - size.Width, bounds.Y, size.Width, bounds.Height);
						elementBounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, Math.Max(bounds.Left, bounds.Right - size.Width), bounds.Bottom);
						break;
				}
				// The caption is laid out only after its bounds are set, within those bounds.
				caption.Layout(new LayoutArgs(layoutArgs.Graphics, caption.Bounds));
			}
			// The base lays out the remaining children in what the caption left over.
			base.LayoutChildren(layoutArgs, elementBounds);
		}

		/// <summary>The bounds of the control in its own coordinates.</summary>
		private Rectangle ClientBounds
		{
			// Without a broker this is empty, so the ToImage, ToStream and ToFile overloads
			// without a size throw on the zero size.
			get { return ControlBroker == null ? Rectangle.Empty : new Rectangle(0, 0, ControlBroker.Width, ControlBroker.Height); }
		}

		/// <summary>Paints the control in its paint event.</summary>
		public void Paint(PaintEventArgs e)
		{
			if (e == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("e");
			}
			// A paint event draws the control as a top-level control, not a contained one.
			DrawControl(new ComponentDrawArgsInternal(e.Graphics, ClientBounds), false);
		}

		/// <summary>Lays the control out in the bounds of the arguments and draws it there.</summary>
		public void DrawControl(ComponentDrawArgsInternal args, bool isContained)
		{
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ControlElement.DrawWithLayout(args, isContained);
		}

		/// <summary>An image of the control at its size.</summary>
		public Image ToImage()
		{
			return ToImage(ClientBounds.Size);
		}

		/// <summary>An image of the control drawn at the given size.</summary>
		public Image ToImage(Size size)
		{
			if (size.Width <= 0 || size.Height <= 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("size");
			}
			// The bitmap is returned undisposed; the caller owns it.
			Bitmap image = new Bitmap(size.Width, size.Height);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				// A transparent back color would leave the exported image's background
				// transparent, so white is painted first.
				graphics.Clear(BackColor == Color.Transparent ? Color.White : BackColor);
				// Drawing at a rectangle of the requested size lays the control out again at that
				// size rather than scaling the on-screen image.
				DrawControl(new ComponentDrawArgsInternal(graphics, new Rectangle(Point.Empty, size)), false);
			}
			return image;
		}

		public void ToStream(Stream stream, ImageType type)
		{
			ToStream(stream, type, ClientBounds.Size);
		}

		public void ToStream(Stream stream, ImageType type, Size size)
		{
			if (stream == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("stream");
			}
			if (type == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("type");
			}
			// The temporary image is disposed after saving, while the stream stays open for the
			// caller.
			using (Image image = ToImage(size))
			{
				type.Save(image, stream);
			}
		}

		public void ToFile(string fileName, ImageType type)
		{
			ToFile(fileName, type, ClientBounds.Size);
		}

		public void ToFile(string fileName, ImageType type, Size size)
		{
			if (fileName == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("fileName");
			}
			// FileMode.Create replaces an existing file, and the stream is closed once the image
			// has been written.
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				ToStream(stream, type, size);
			}
		}

		/// <summary>Starts the initialization of the control's elements.</summary>
		public void BeginInit()
		{
			// The root element begins before the inner element, and EndInit ends them in the
			// reverse order, so the two form nested scopes.
			ControlElement.BeginInit();
			Element.BeginInit();
		}

		/// <summary>Ends the initialization of the control's elements.</summary>
		public void EndInit()
		{
			Element.EndInit();
			ControlElement.EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the handlers added in the constructor so the caption no longer calls
				// into a disposed manager.
				caption.BeforeDraw -= new ControlElementDrawEventHandler(OnCaptionBeforeDraw);
				caption.AfterDraw -= new ControlElementDrawEventHandler(OnCaptionAfterDraw);
			}
			base.Dispose(disposing);
		}
	}
}
