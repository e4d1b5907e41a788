/*
 * Offers four shared LED styles, one per pairing of round or square with flat or 3D. Each is an
 * instance of the private Impl. Its Draw fits a round lamp into the largest centered square, then
 * shrinks the bounds by a pixel. It fills the shape with the state color from the draw args. A 3D
 * style adds glare over the fill. The outline is drawn last, so it sits on top.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The shapes of an LED (written new: declared nowhere in the tree): a round or square lamp filled with the
	/// color of its state, flat or with a 3D shading and rim. The native 3D pictures of LEDs are not in the tree;
	/// the 3D styles shade with GDI+.
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.LedStyleConverter))]
	public abstract class LedStyle : EnumObject
	{
		private static readonly LedStyle round = new Impl("Round", true, false);
		private static readonly LedStyle square = new Impl("Square", false, false);
		private static readonly LedStyle round3D = new Impl("Round3D", true, true);
		private static readonly LedStyle square3D = new Impl("Square3D", false, true);

		public static LedStyle Round
		{
			get { return round; }
		}

		public static LedStyle Square
		{
			get { return square; }
		}

		public static LedStyle Round3D
		{
			get { return round3D; }
		}

		public static LedStyle Square3D
		{
			get { return square3D; }
		}

		/// <summary>
		/// Sealed, so every style reports LedStyle as its underlying type.
		/// </summary>
		public sealed override Type UnderlyingType
		{
			get { return typeof(LedStyle); }
		}

		/// <summary>
		/// The base answers false; Impl returns its own flag.
		/// </summary>
		public virtual bool Is3D
		{
			get { return false; }
		}

		public abstract void Draw(object context, LedStyleDrawArgs args);

		private sealed class Impl : LedStyle
		{
			private readonly string name;
			private readonly bool isRound;
			private readonly bool is3D;

			public Impl(string name, bool isRound, bool is3D)
			{
				this.name = name;
				this.isRound = isRound;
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

			public override void Draw(object context, LedStyleDrawArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				Rectangle bounds = args.Bounds;
				if (isRound)
				{
					// A round lamp uses the largest centered square: 40x20 bounds at (0,0) become
					// 20x20 at (10,0).
					int side = Math.Min(bounds.Width, bounds.Height);
					bounds = new Rectangle(bounds.X + (bounds.Width - side) / 2, bounds.Y + (bounds.Height - side) / 2, side, side);
				}
				// GDI+ outlines reach one pixel past a path's width and height, so shrinking keeps
				// the outline's right and bottom edges inside the given bounds.
				bounds.Width -= 1;
				bounds.Height -= 1;
				// Bounds of one pixel or less in either direction draw nothing.
				if (bounds.Width <= 0 || bounds.Height <= 0)
				{
					return;
				}
				using (GraphicsPath path = new GraphicsPath())
				{
					if (isRound)
					{
						path.AddEllipse(bounds);
					}
					else
					{
						path.AddRectangle(bounds);
					}
					using (SolidBrush brush = new SolidBrush(args.Color))
					{
						args.Graphics.FillPath(brush, path);
					}
					if (is3D)
					{
						// Glare goes over the fill but under the outline drawn next.
						GraphicsInternal.DrawGlare(args.Graphics, bounds, path, 45f);
					}
					// A 3D lamp gets a 2-pixel ControlDarkDark rim whatever its color. A flat lamp
					// gets a 1-pixel edge in a shadow color derived from its fill color.
					using (Pen pen = new Pen(is3D ? SystemColors.ControlDarkDark : GraphicsInternal.GetShadowColor(args.Color), is3D ? 2f : 1f))
					{
						args.Graphics.DrawPath(pen, path);
					}
				}
			}
		}
	}
}
