/*
 * Draws a switch as two filled rectangles: the body in the system control color and a moving part
 * in the state color, both outlined in the dark control color. Fourteen shared styles pair each of
 * the seven SwitchStyle3D shapes with a flat or 3D flag. Each style is a private Impl whose Draw
 * picks the part's rectangle from the shape and the value. The 3D flag only adds a glare over the
 * part, so the flat and 3D versions of a shape have the same geometry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The shapes of a switch (written new: declared nowhere in the tree): push button, rockers, toggles and slide
	/// switches, each flat or 3D (the shapes of SwitchStyle3D). The body is drawn in the control color and the
	/// moving part (lever, rocker side, slider or button face) in the color of the state, on the side of the
	/// value: top or right for on. The native 3D pictures are not in the tree; the 3D styles shade with GDI+.
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.SwitchStyleConverter))]
	public abstract class SwitchStyle : EnumObject
	{
		private static readonly SwitchStyle pushButton = new Impl("PushButton", SwitchStyle3D.PushButton, false);
		private static readonly SwitchStyle horizontalRocker = new Impl("HorizontalRocker", SwitchStyle3D.HorizontalRocker, false);
		private static readonly SwitchStyle verticalRocker = new Impl("VerticalRocker", SwitchStyle3D.VerticalRocker, false);
		private static readonly SwitchStyle horizontalToggle = new Impl("HorizontalToggle", SwitchStyle3D.HorizontalToggle, false);
		private static readonly SwitchStyle verticalToggle = new Impl("VerticalToggle", SwitchStyle3D.VerticalToggle, false);
		private static readonly SwitchStyle horizontalSlide = new Impl("HorizontalSlide", SwitchStyle3D.HorizontalSlide, false);
		private static readonly SwitchStyle verticalSlide = new Impl("VerticalSlide", SwitchStyle3D.VerticalSlide, false);
		private static readonly SwitchStyle pushButton3D = new Impl("PushButton3D", SwitchStyle3D.PushButton, true);
		private static readonly SwitchStyle horizontalRocker3D = new Impl("HorizontalRocker3D", SwitchStyle3D.HorizontalRocker, true);
		private static readonly SwitchStyle verticalRocker3D = new Impl("VerticalRocker3D", SwitchStyle3D.VerticalRocker, true);
		private static readonly SwitchStyle horizontalToggle3D = new Impl("HorizontalToggle3D", SwitchStyle3D.HorizontalToggle, true);
		private static readonly SwitchStyle verticalToggle3D = new Impl("VerticalToggle3D", SwitchStyle3D.VerticalToggle, true);
		private static readonly SwitchStyle horizontalSlide3D = new Impl("HorizontalSlide3D", SwitchStyle3D.HorizontalSlide, true);
		private static readonly SwitchStyle verticalSlide3D = new Impl("VerticalSlide3D", SwitchStyle3D.VerticalSlide, true);

		/// <summary>
		/// Every getter returns the same shared instance, so a style can be compared by reference.
		/// </summary>
		public static SwitchStyle PushButton { get { return pushButton; } }
		public static SwitchStyle HorizontalRocker { get { return horizontalRocker; } }
		public static SwitchStyle VerticalRocker { get { return verticalRocker; } }
		public static SwitchStyle HorizontalToggle { get { return horizontalToggle; } }
		public static SwitchStyle VerticalToggle { get { return verticalToggle; } }
		public static SwitchStyle HorizontalSlide { get { return horizontalSlide; } }
		public static SwitchStyle VerticalSlide { get { return verticalSlide; } }
		public static SwitchStyle PushButton3D { get { return pushButton3D; } }
		public static SwitchStyle HorizontalRocker3D { get { return horizontalRocker3D; } }
		public static SwitchStyle VerticalRocker3D { get { return verticalRocker3D; } }
		public static SwitchStyle HorizontalToggle3D { get { return horizontalToggle3D; } }
		public static SwitchStyle VerticalToggle3D { get { return verticalToggle3D; } }
		public static SwitchStyle HorizontalSlide3D { get { return horizontalSlide3D; } }
		public static SwitchStyle VerticalSlide3D { get { return verticalSlide3D; } }

		public sealed override Type UnderlyingType
		{
			get { return typeof(SwitchStyle); }
		}

		public virtual bool Is3D
		{
			get { return false; }
		}

		/// <summary>
		/// Impl ignores context and takes everything it draws from args.
		/// </summary>
		public abstract void Draw(object context, SwitchStyleDrawArgs args);

		private sealed class Impl : SwitchStyle
		{
			private readonly string name;
			private readonly SwitchStyle3D shape;
			private readonly bool is3D;

			public Impl(string name, SwitchStyle3D shape, bool is3D)
			{
				this.name = name;
				this.shape = shape;
				this.is3D = is3D;
			}

			public override string Name
			{
				get { return name; }
			}

			public override bool Is3D
			{
				get { return is3D; }
			}

			public override void Draw(object context, SwitchStyleDrawArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				Graphics graphics = args.Graphics;
				Rectangle body = args.Bounds;
				// The body is shrunk by one pixel because DrawRectangle's outline covers Width + 1
				// by Height + 1 pixels. For example, 40x20 bounds give a 39x19 body whose outline
				// stays inside the bounds.
				body.Width -= 1;
				body.Height -= 1;
				// Bounds of one pixel or less in either direction draw nothing.
				if (body.Width <= 0 || body.Height <= 0)
				{
					return;
				}
				// The push button is not counted as vertical, so it gets the horizontal glare
				// angle below.
				bool vertical = shape == SwitchStyle3D.VerticalRocker || shape == SwitchStyle3D.VerticalToggle || shape == SwitchStyle3D.VerticalSlide;
				Rectangle part;
				if (shape == SwitchStyle3D.PushButton)
				{
					// A button that is on sinks deeper. For a 39x19 body, on gives an inset of
					// 19/5 = 3 and a 33x13 face, while off gives an inset of 19/8 = 2 and a 35x15
					// face.
					int inset = Math.Min(body.Width, body.Height) / (args.Value ? 5 : 8);
					part = Rectangle.Inflate(body, -inset, -inset);
				}
				else if (vertical)
				{
					// On takes the top half and off the bottom half. The part's height is Height -
					// half, so an odd height gives it the extra pixel: a height of 19 gives half =
					// 9 and a 10-pixel part, which ends at the body's bottom edge.
					int half = body.Height / 2;
					part = new Rectangle(body.X, args.Value ? body.Y : body.Y + half, body.Width, body.Height - half);
				}
				else
				{
					int half = body.Width / 2;
					// On takes the right half and off the left half. For a width of 39, half is
					// 19, so the part starts at X + 19 and is 20 pixels wide.
					part = new Rectangle(args.Value ? body.X + half : body.X, body.Y, body.Width - half, body.Height);
				}
				// The using blocks dispose the brushes and the pen when drawing ends, even if a
				// draw call throws.
				using (SolidBrush bodyBrush = new SolidBrush(SystemColors.Control))
				using (SolidBrush partBrush = new SolidBrush(args.Color))
				using (Pen pen = new Pen(SystemColors.ControlDarkDark))
				{
					// The drawing order matters: the body fill comes first, then the part and its
					// glare, and the outlines come last so they sit on top of the fills.
					graphics.FillRectangle(bodyBrush, body);
					graphics.FillRectangle(partBrush, part);
					if (is3D)
					{
						// The glare angle follows the orientation: 0 for vertical shapes, and 90
						// for horizontal shapes and the push button.
						GraphicsInternal.DrawGlare(graphics, part, vertical ? 0f : 90f);
					}
					graphics.DrawRectangle(pen, part);
					graphics.DrawRectangle(pen, body);
				}
			}
		}
	}
}
