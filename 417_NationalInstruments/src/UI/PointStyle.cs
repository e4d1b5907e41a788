using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a style used to draw a point.
	/// </summary>
	/// <seealso cref="Graph"/>
	[Serializable]
	[Editor("NationalInstruments.UI.Internal.Design.PointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[TypeConverter(typeof(PointStyleConverter))]
	public abstract class PointStyle : EnumObject
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the PointStyle class.
		/// </summary>
		protected PointStyle()
		{
		}

		#endregion

		/// <summary>
		/// Draws the point.
		/// </summary>
		/// <param name="context">
		/// Context for the drawing.  Typically this is a plot, so that
		/// the code can know what part of a point is being drawn, e.g., a marker or an end cap.
		/// </param>
		/// <param name="args">Class representing the arguments passed downto this function</param>
		public abstract void Draw(object context, PointStyleDrawArgs args);

		#region Properties

		/// <summary>
		/// Returns the underlying Type of this EnumObject
		/// </summary>
		public sealed override System.Type UnderlyingType
		{
			get
			{
				return typeof(PointStyle);
			}
		}

		/// <summary>
		/// Indicates whether the style is dependent on the value of an NAndValue. 
		/// For example, a style that draws the value of an NAndValue as an image 
		/// would be dependent on the value, so this property would return true.
		/// For general styles that do not depend on NAndValue, this property is false.
		/// </summary>
		public virtual bool IsValueDependent
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the PointStyle in which no point style is drawn.
		/// </summary>
		public static PointStyle None
		{
			get
			{
				return NonePointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an solid circle point may be drawn with.
		/// </summary>
		public static PointStyle SolidCircle
		{
			get
			{
				return SolidCirclePointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an empty circle point may be drawn with.
		/// </summary>
		public static PointStyle EmptyCircle
		{
			get
			{
				return EmptyCirclePointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an solid square point may be drawn with.
		/// </summary>
		public static PointStyle SolidSquare
		{
			get
			{
				return SolidSquarePointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an empty square point may be drawn with.
		/// </summary>
		public static PointStyle EmptySquare
		{
			get
			{
				return EmptySquarePointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an solid diamond point may be drawn with.
		/// </summary>
		public static PointStyle SolidDiamond
		{
			get
			{
				return SolidDiamondPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle an empty diamond point may be drawn with.
		/// </summary>
		public static PointStyle EmptyDiamond
		{
			get
			{
				return EmptyDiamondPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a cross point may be drawn with.
		/// </summary>
		public static PointStyle Cross
		{
			get
			{
				return CrossPointStyle;
			}
		}

		/// <summary>
		/// Throws ArgumentNullException if the args is null.
		/// </summary>
		/// <param name="args"></param>
		internal static void ValidateArgs(PointStyleDrawArgs args)
		{
			if (args == null) throw ExceptionBuilderBase.ArgumentNull("args");
		}

		/// <summary>
		/// Returns the PointStyle a plus point may be drawn with.
		/// </summary>
		public static PointStyle Plus
		{
			get
			{
				return PlusPointStyle;
			}
		}
		/// <summary>
		/// Returns the PointStyle a upward solid triangle point may be drawn with.
		/// </summary>
		public static PointStyle SolidTriangleUp
		{
			get
			{
				return SolidTriangleUpPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a upward empty triangle point may be drawn with.
		/// </summary>
		public static PointStyle EmptyTriangleUp
		{
			get
			{
				return EmptyTriangleUpPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a downward solid triangle point may be drawn with.
		/// </summary>
		public static PointStyle SolidTriangleDown
		{
			get
			{
				return SolidTriangleDownPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a downward empty triangle point may be drawn with.
		/// </summary>
		public static PointStyle EmptyTriangleDown
		{
			get
			{
				return EmptyTriangleDownPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a leftward solid triangle point may be drawn with.
		/// </summary>
		public static PointStyle SolidTriangleLeft
		{
			get
			{
				return SolidTriangleLeftPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a leftward empty triangle point may be drawn with.
		/// </summary>
		public static PointStyle EmptyTriangleLeft
		{
			get
			{
				return EmptyTriangleLeftPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a rightward solid triangle point may be drawn with.
		/// </summary>
		public static PointStyle SolidTriangleRight
		{
			get
			{
				return SolidTriangleRightPointStyle;
			}
		}

		/// <summary>
		/// Returns the PointStyle a rightward empty triangle point may be drawn with.
		/// </summary>
		public static PointStyle EmptyTriangleRight
		{
			get
			{
				return EmptyTriangleRightPointStyle;
			}
		}

		#endregion

		#region Implementations of the singleton pattern

		#region None

		/// <summary>
		/// Draws nothing, yet still validates args, so a null args throws the same way it does for
		/// every other style.
		/// </summary>
		private sealed class NoneImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				// nothing to draw
			}

			public override string Name
			{
				get
				{
					return "None";
				}
			}
		}
		/// <summary>
		/// Each style is one shared instance created once when the type initializes. Callers can
		/// compare styles by reference, and the static properties always return the same object.
		/// </summary>
		private static readonly PointStyle NonePointStyle = new NoneImpl();

		#endregion

		#region SolidCircle

		/// <summary>
		/// Every Draw below draws inside the box from (0,0) to Size. The caller positions the
		/// marker by moving the Graphics origin, not through args.X or args.Y.
		/// </summary>
		private class SolidCircleImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{				
					// Filling uses the full Width and Height, while the outlined shapes subtract
					// 1. A filled ellipse covers pixels up to Width minus 1, but a pen outline at
					// Width would spill one pixel past the box.
					GraphicsInternal.FillEllipse(g, brush, 0, 0, size.Width, size.Height);
				}
			}
			
			public override string Name
			{
				get
				{
					return "SolidCircle";
				}
			}
		}
		private static readonly PointStyle SolidCirclePointStyle = new SolidCircleImpl();

		#endregion

		#region EmptyCircle

		private class EmptyCircleImpl : PointStyle
		{		
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					// A pen outline of Width by Height covers Width plus 1 pixels. For a 5 by 5
					// size, the circle touches column 5, one past the box that SolidCircle fills.
					GraphicsInternal.DrawEllipse(g, pen, 0, 0, size.Width, size.Height);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyCircle";
				}
			}
		}
		private static readonly PointStyle EmptyCirclePointStyle = new EmptyCircleImpl();

		#endregion

		#region SolidSquare
			
		private class SolidSquareImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					// FillRectangle covers columns 0 to Width minus 1, which is exactly the marker
					// box.
					g.FillRectangle(brush, 0, 0, size.Width, size.Height);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidSquare";
				}
			}
		}
		private static readonly PointStyle SolidSquarePointStyle = new SolidSquareImpl();

		#endregion

		#region EmptySquare
			
		private class EmptySquareImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					// Unlike EmptyDiamond and the empty triangles, this passes the full Width and
					// Height to an outline. The outline therefore reaches one pixel past the fill
					// area on the right and bottom.
					GraphicsInternal.DrawRectangle (g, pen, 0, 0, size.Width, size.Height);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptySquare";
				}
			}
		}
		private static readonly PointStyle EmptySquarePointStyle = new EmptySquareImpl();

		#endregion

		#region SolidDiamond

		private class SolidDiamondImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					// The size values are ints, so Width / 2 is integer division: a width of 7
					// puts the top and bottom vertices at x = 3. The top vertex at y = -1 extends
					// the fill upward by one row, because the pixel rule for filling leaves the
					// top edge thin. The first point is repeated at the end to close the shape.
					PointF[] points = new PointF[] {
																 new PointF (size.Width / 2, -1),
																 new PointF (0, size.Height / 2),
																 new PointF (size.Width / 2, size.Height),
																 new PointF (size.Width, size.Height/2),
																 new PointF (size.Width / 2, -1)};
					// With a single non-crossing outline, Winding and Alternate fill the same
					// area.
					g.FillPolygon(brush, points, 
						System.Drawing.Drawing2D.FillMode.Winding);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidDiamond";
				}
			}
		}
		private static readonly PointStyle SolidDiamondPointStyle = new SolidDiamondImpl();

		#endregion

		#region EmptyDiamond

		private class EmptyDiamondImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					// These points are inset by 1 so the one-pixel pen stays inside the box. For a
					// 7 by 7 size, the vertices are (3,0), (0,3), (3,6) and (6,3). The divisions
					// are still integer divisions.
					PointF[] points = new PointF[] {
																 new PointF ((size.Width - 1) / 2, 0),
																 new PointF (0, (size.Height - 1) / 2),
																 new PointF (size.Width / 2, size.Height - 1),
																 new PointF (size.Width - 1, size.Height/2),
																 new PointF ((size.Width - 1) / 2, 0)};
					// DrawPolygon closes the shape by itself, so the repeated first point only
					// adds a zero-length edge.
					g.DrawPolygon(pen, points);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyDiamond";
				}
			}
		}
		private static readonly PointStyle EmptyDiamondPointStyle = new EmptyDiamondImpl();

		#endregion

		#region Cross
			
		private class CrossImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					// The ends at Width minus 1 and Height minus 1 keep both diagonals within the
					// box. A 5 by 5 size runs from (0,0) to (4,4).
					g.DrawLine(pen, 0, 0, size.Width - 1, size.Height - 1);
					g.DrawLine(pen, size.Width - 1, 0, 0, size.Height - 1);
				}
			}

			public override string Name
			{
				get
				{
					return "Cross";
				}
			}
		}
		private static readonly PointStyle CrossPointStyle = new CrossImpl();

		#endregion

		#region Plus

		private class PlusImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					// The float division keeps a fractional center for odd sizes: a width of 5
					// puts the vertical bar at x = 2.5. Integer division here would give 2.
					g.DrawLine(pen, size.Width / 2f, 0, size.Width / 2f, size.Height - 1);
					g.DrawLine(pen, 0, size.Height / 2f, size.Width - 1, size.Height / 2f);
				}
			}

			public override string Name
			{
				get
				{
					return "Plus";
				}
			}
		}
		private static readonly PointStyle PlusPointStyle = new PlusImpl();

		#endregion

		#region SolidTriangleUp
			
		private class SolidTriangleUpImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// The float division keeps an odd width centered. The apex moves up to -1 and the
				// base corners move out to -1 and Width, which widens the fill so its edges reach
				// the pixels the fill would otherwise leave out.
				float halfWidth = size.Width / 2f;
				PointF[] points = new PointF[]{
					new PointF(halfWidth, -1),
					new PointF(-1, size.Height),
					new PointF(size.Width, size.Height)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					g.FillPolygon(brush, points, System.Drawing.Drawing2D.FillMode.Winding);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidTriangleUp";
				}
			}
		}
		private static readonly PointStyle SolidTriangleUpPointStyle = new SolidTriangleUpImpl();

		#endregion

		#region EmptyTriangleUp

		private class EmptyTriangleUpImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// The inset of 1 keeps the outline inside the box. For a width of 7, the apex is
				// at 3 and the base runs from 0 to 6.
				float halfWidth = (size.Width - 1) / 2f;
				PointF[] points = new PointF[]{
					new PointF(halfWidth, 0),
					new PointF(0, size.Height - 1),
					new PointF(size.Width - 1, size.Height - 1)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					g.DrawPolygon(pen, points);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyTriangleUp";
				}
			}
		}
		private static readonly PointStyle EmptyTriangleUpPointStyle = new EmptyTriangleUpImpl();

		#endregion

		#region SolidTriangleDown
				
		private class SolidTriangleDownImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// This mirrors SolidTriangleUp: the apex sits at the bottom edge and the top
				// corners move out to -1 and Width.
				float halfWidth = size.Width / 2f;
				PointF[] points = new PointF[]{
					new PointF(halfWidth, size.Height),
					new PointF(-1, -1),
					new PointF(size.Width, -1)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					g.FillPolygon(brush, points, System.Drawing.Drawing2D.FillMode.Winding);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidTriangleDown";
				}
			}
		}
		private static readonly PointStyle SolidTriangleDownPointStyle = new SolidTriangleDownImpl();

		#endregion

		#region EmptyTriangleDown

		private class EmptyTriangleDownImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// This mirrors EmptyTriangleUp, flipped vertically, with the same inset of 1 for
				// the pen.
				float halfWidth = (size.Width - 1) / 2f;
				PointF[] points = new PointF[]{
					new PointF(halfWidth, size.Height - 1),
					new PointF(0, 0),
					new PointF(size.Width - 1, 0)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					g.DrawPolygon(pen, points);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyTriangleDown";
				}
			}
		}
		private static readonly PointStyle EmptyTriangleDownPointStyle = new EmptyTriangleDownImpl();

		#endregion

		#region SolidTriangleLeft
			
		private class SolidTriangleLeftImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// The apex moves left to -1 and the base corners move up to -1 and down to Height,
				// so the fill reaches the box edges.
				float halfHeight = size.Height / 2f;
				PointF[] points = new PointF[]{
					new PointF(-1, halfHeight),
					new PointF(size.Width, size.Height),
					new PointF(size.Width, -1)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					g.FillPolygon(brush, points, System.Drawing.Drawing2D.FillMode.Winding);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidTriangleLeft";
				}
			}
		}
		private static readonly PointStyle SolidTriangleLeftPointStyle = new SolidTriangleLeftImpl();

		#endregion

		#region EmptyTriangleLeft
						
		private class EmptyTriangleLeftImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// The inset of 1 keeps the outline inside the box. For a height of 7, the apex is
				// at y = 3.
				float halfHeight = (size.Height - 1)/ 2f;
				PointF[] points = new PointF[]{
					new PointF(0, halfHeight),
					new PointF(size.Width - 1, size.Height - 1),
					new PointF(size.Width - 1, 0)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					g.DrawPolygon(pen, points);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyTriangleLeft";
				}
			}
		}
		private static readonly PointStyle EmptyTriangleLeftPointStyle = new EmptyTriangleLeftImpl();

		#endregion

		#region SolidTriangleRight
			
		private class SolidTriangleRightImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// This mirrors SolidTriangleLeft: the apex is at Width, and the base moves left to
				// -1.
				float halfHeight = size.Height / 2f;
				PointF[] points = new PointF[]{
					new PointF(size.Width, halfHeight),
					new PointF(-1, size.Height),
					new PointF(-1, -1)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (SolidBrush brush = new SolidBrush(color))
				{
					g.FillPolygon(brush, points, System.Drawing.Drawing2D.FillMode.Winding);
				}
			}

			public override string Name
			{
				get
				{
					return "SolidTriangleRight";
				}
			}
		}
		private static readonly PointStyle SolidTriangleRightPointStyle = new SolidTriangleRightImpl();

		#endregion

		#region EmptyTriangleRight

		private class EmptyTriangleRightImpl : PointStyle
		{
			public override void Draw(object context, PointStyleDrawArgs args)
			{
				PointStyle.ValidateArgs(args);
				Graphics g = args.Graphics;
				Color color = args.Color;
				Size size = args.Size;
				// Like the other empty triangles, the apex y uses (Height minus 1) / 2, not
				// Height / 2. For a height of 7 that gives 3, not 3.5.
				float halfHeight = (size.Height - 1) / 2f;
				PointF[] points = new PointF[]{
					new PointF(size.Width - 1, halfHeight),
					new PointF(0, size.Height - 1),
					new PointF(0, 0)
					};
				// can't use GraphicsInternal.SetSmoothing -- it blurs when points are not rendered whole-num size
				using (Pen pen = new Pen(color))
				{
					g.DrawPolygon(pen, points);
				}
			}

			public override string Name
			{
				get
				{
					return "EmptyTriangleRight";
				}
			}
		}
		private static readonly PointStyle EmptyTriangleRightPointStyle = new EmptyTriangleRightImpl();

		#endregion

		#endregion
	}
}
