using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Drawing helpers of the elements and styles: GDI+ coordinate limits, bitmaps, captions, shading and glare,
	/// backgrounds, ellipse and arc geometry (written new: declared nowhere in the tree; the members are those the
	/// elements, styles and controls call). Angles are in degrees, counterclockwise on screen; GDI+ angles run
	/// clockwise, which ToDeviceAngle and ToDeviceSweepAngle convert to.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class GraphicsInternal
	{
		/// <summary>The largest coordinate handed to GDI+, which fails on coordinates far outside the screen.</summary>
		public const float MaxValue = 1.0e7f;

		/// <summary>The smallest coordinate handed to GDI+.</summary>
		public const float MinValue = -1.0e7f;

		/// <summary>The value as a coordinate GDI+ can draw: clamped to MinValue..MaxValue (NaN stays NaN).</summary>
		public static float ConvertToSingle(double value)
		{
			if (double.IsNaN(value))
			{
				return float.NaN;
			}
			if (value > MaxValue)
			{
				return MaxValue;
			}
			if (value < MinValue)
			{
				return MinValue;
			}
			return (float)value;
		}

		/// <summary>
		/// A device coordinate rounded to a whole pixel; a coordinate far outside the edges is first brought within
		/// the drawable range (NaN stays NaN).
		/// </summary>
		public static double Round(double value, int lowerEdge, int higherEdge)
		{
			if (double.IsNaN(value))
			{
				return value;
			}
			return Math.Round(Math.Max(MinValue, Math.Min(MaxValue, value)), MidpointRounding.AwayFromZero);
		}

		/// <summary>A 32-bit bitmap with an alpha channel, at least 1 by 1 pixel.</summary>
		public static Bitmap CreateBitmap(int width, int height)
		{
			return new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
		}

		/// <summary>The back color a fill style pairs with a fore color: a lighter shade of it.</summary>
		public static Color GetFillStyleBackColor(Color color)
		{
			return ControlPaint.LightLight(color);
		}

		/// <summary>The color of a shadow cast on a surface of the given color.</summary>
		public static Color GetShadowColor(Color color)
		{
			return ControlPaint.Dark(color);
		}

		public static Rectangle InflateRectangleByRatio(Rectangle bounds, float widthRatio, float heightRatio)
		{
			int width = (int)Math.Round(bounds.Width * widthRatio);
			int height = (int)Math.Round(bounds.Height * heightRatio);
			return new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
		}

		public static float ToDeviceAngle(float angle)
		{
			return -angle;
		}

		public static float ToDeviceSweepAngle(float sweepAngle)
		{
			return -sweepAngle;
		}

		public static void DrawImage(Graphics graphics, Image image, PointF location)
		{
			graphics.DrawImage(image, location.X, location.Y, image.Width, image.Height);
		}

		public static void DrawImage(Graphics graphics, Image image, float x, float y)
		{
			graphics.DrawImage(image, x, y, image.Width, image.Height);
		}

		/// <summary>Covers the image with the window color at about 38% opacity, so it looks disabled.</summary>
		public static void DrawImageDisabled(Graphics graphics, Image image)
		{
			using (Brush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Window)))
			{
				graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
			}
		}

		/// <summary>Draws the image at the top-left corner of the bounds and covers it as <see cref="DrawImageDisabled(Graphics, Image)"/> does.</summary>
		public static void DrawImageDisabled(Graphics graphics, Image image, Rectangle bounds)
		{
			graphics.DrawImage(image, bounds.X, bounds.Y, image.Width, image.Height);
			using (Brush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Window)))
			{
				graphics.FillRectangle(brush, bounds.X, bounds.Y, Math.Min(image.Width, bounds.Width), Math.Min(image.Height, bounds.Height));
			}
		}

		public static void DrawRectangle(Graphics graphics, Pen pen, float x, float y, float width, float height)
		{
			graphics.DrawRectangle(pen, x, y, Math.Max(0f, width - 1f), Math.Max(0f, height - 1f));
		}

		public static void DrawRectangle(Graphics graphics, Pen pen, Rectangle rectangle)
		{
			DrawRectangle(graphics, pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
		}

		public static void DrawEllipse(Graphics graphics, Pen pen, float x, float y, float width, float height)
		{
			graphics.DrawEllipse(pen, x, y, Math.Max(0f, width - 1f), Math.Max(0f, height - 1f));
		}

		public static void FillEllipse(Graphics graphics, Brush brush, float x, float y, float width, float height)
		{
			graphics.FillEllipse(brush, x, y, width, height);
		}

		/// <summary>Draws an arc of the ellipse in the bounds, with the angles counterclockwise on screen.</summary>
		public static void DrawArc(Graphics graphics, Pen pen, RectangleF bounds, float startAngle, float sweepAngle)
		{
			if (bounds.Width > 0 && bounds.Height > 0 && sweepAngle != 0f)
			{
				graphics.DrawArc(pen, bounds, ToDeviceAngle(startAngle), ToDeviceSweepAngle(sweepAngle));
			}
		}

		/// <summary>The point at the angle (radians) on the circle of the radius about the center.</summary>
		public static PointF GetEllipsePointAt(PointF center, double radius, double angleRadians)
		{
			return new PointF((float)(center.X + radius * Math.Cos(angleRadians)), (float)(center.Y - radius * Math.Sin(angleRadians)));
		}

		/// <summary>Points around the ellipse in the bounds, one every 5 degrees.</summary>
		public static PointF[] GetEllipsePoints(RectangleF bounds)
		{
			return GetArcPoints(bounds, new Arc(0f, 360f));
		}

		/// <summary>Points along the arc of the ellipse in the bounds, one every 5 degrees of sweep and both ends.</summary>
		public static PointF[] GetArcPoints(RectangleF bounds, Arc arc)
		{
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(arc.SweepAngle) / 5f));
			PointF[] points = new PointF[steps + 1];
			float rx = bounds.Width / 2f;
			float ry = bounds.Height / 2f;
			PointF center = new PointF(bounds.X + rx, bounds.Y + ry);
			for (int i = 0; i <= steps; i++)
			{
				double radians = MathInternal.ToRadians(arc.StartAngle + arc.SweepAngle * i / steps);
				points[i] = new PointF((float)(center.X + rx * Math.Cos(radians)), (float)(center.Y - ry * Math.Sin(radians)));
			}
			return points;
		}

		/// <summary>Replaces the path by its outline when drawn with a 1-pixel pen, so it can be hit-tested as an area.</summary>
		public static void WidenPath(GraphicsPath path)
		{
			using (Pen pen = new Pen(Color.Black, 1f))
			{
				path.Widen(pen);
			}
		}

		/// <summary>Fills the path with a gradient from a light shade of the color at the start point to a dark one at the end.</summary>
		public static void DrawLinearGradient(Graphics graphics, GraphicsPath path, Color color, Point start, Point end)
		{
			if (start == end)
			{
				end = new Point(end.X + 1, end.Y + 1);
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(start, end, ControlPaint.Light(color), ControlPaint.Dark(color)))
			{
				graphics.FillPath(brush, path);
			}
		}

		/// <summary>Fills the circle path with a radial shading of the color, lit from the top left, so it looks raised.</summary>
		public static void Draw3DCircle(Graphics graphics, GraphicsPath path, Color color, PointF center)
		{
			using (PathGradientBrush brush = new PathGradientBrush(path))
			{
				RectangleF bounds = path.GetBounds();
				brush.CenterPoint = new PointF(bounds.X + bounds.Width / 3f, bounds.Y + bounds.Height / 3f);
				brush.CenterColor = ControlPaint.LightLight(color);
				brush.SurroundColors = new Color[] { ControlPaint.Dark(color) };
				graphics.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Lays a soft white highlight over the path, a band along its length at the angle (0 for a vertical tube,
		/// 90 for a horizontal one), so a fill looks glassy.
		/// </summary>
		public static void DrawGlare(Graphics graphics, RectangleF bounds, float angle)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddRectangle(bounds);
				DrawGlare(graphics, bounds, path, angle);
			}
		}

		public static void DrawGlare(Graphics graphics, RectangleF bounds, GraphicsPath path, float angle = 0f)
		{
			DrawGlare(graphics, bounds, path, angle, 0.3f, 0.43f);
		}

		/// <summary>
		/// Lays a white highlight over the path: a gradient across the bounds at the angle that peaks at the focus
		/// (0 to 1 across) with the strength of the scale (0 to 1), clear at both sides.
		/// </summary>
		public static void DrawGlare(Graphics graphics, RectangleF bounds, GraphicsPath path, float angle, float focus, float scale)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.FromArgb(0, Color.White), Color.FromArgb(255, Color.White), angle))
			{
				brush.SetBlendTriangularShape(Math.Max(0f, Math.Min(1f, focus)), Math.Max(0f, Math.Min(1f, scale)));
				graphics.FillPath(brush, path);
			}
		}

		/// <summary>The shadow a pointer casts to the right of it on the fill area.</summary>
		public static void DrawHorizontalShadow(Graphics graphics, RectangleF pointerBounds, RectangleF fillAreaBounds, float xOffset, float maximumYOffset, float yOffset, Color color)
		{
			RectangleF shadow = new RectangleF(pointerBounds.X + xOffset, pointerBounds.Y + Math.Min(yOffset, maximumYOffset), pointerBounds.Width, pointerBounds.Height);
			FillShadow(graphics, RectangleF.Intersect(shadow, fillAreaBounds), color);
		}

		/// <summary>The shadow a pointer casts below it on the fill area.</summary>
		public static void DrawVerticalShadow(Graphics graphics, RectangleF pointerBounds, RectangleF fillAreaBounds, float xOffset, float yOffset, float maximumYOffset, Color color)
		{
			RectangleF shadow = new RectangleF(pointerBounds.X + xOffset, pointerBounds.Y + Math.Min(yOffset, maximumYOffset), pointerBounds.Width, pointerBounds.Height);
			FillShadow(graphics, RectangleF.Intersect(shadow, fillAreaBounds), color);
		}

		private static void FillShadow(Graphics graphics, RectangleF shadow, Color color)
		{
			if (shadow.Width > 0 && shadow.Height > 0)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(96, color)))
				{
					graphics.FillRectangle(brush, shadow);
				}
			}
		}

		/// <summary>Fills the bounds of the arguments with the color (nothing for a transparent color).</summary>
		public static void DrawBackground(ComponentDrawArgsInternal args, Color color)
		{
			if (color.A != 0)
			{
				using (Brush brush = new SolidBrush(color))
				{
					args.Graphics.FillRectangle(brush, args.Bounds);
				}
			}
		}

		/// <summary>Fills the clipped part of the bounds with the color.</summary>
		public static void DrawBackgroundWithClipping(ComponentDrawArgsInternal args, Color color, Rectangle clipRectangle)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, clipRectangle))
			{
				DrawBackground(args, color);
			}
		}

		/// <summary>Draws a scale range fill across the bounds of the arguments with its style (the range fill editors'
		/// swatches of 125).</summary>
		public static void DrawScaleRangeFill(ComponentDrawArgsInternal args, ScaleRangeFill scaleRangeFill)
		{
			if (scaleRangeFill != null && scaleRangeFill.Style != null)
			{
				scaleRangeFill.Style.Draw(args, scaleRangeFill.Element);
			}
		}

		/// <summary>Fills the bounds of the arguments with the color, clipped to them.</summary>
		public static void DrawBackgroundWithClipping(ComponentDrawArgsInternal args, Color color)
		{
			DrawBackgroundWithClipping(args, color, args.Bounds);
		}

		/// <summary>Draws the image in the bounds of the arguments: stretched, tiled, or at the top-left corner.</summary>
		public static void DrawBackgroundImage(ComponentDrawArgsInternal args, Image image, ImageAlignment alignment)
		{
			if (image == null || args.Bounds.Width <= 0 || args.Bounds.Height <= 0)
			{
				return;
			}
			switch (alignment)
			{
				case ImageAlignment.Stretch:
					args.Graphics.DrawImage(image, args.Bounds);
					break;
				case ImageAlignment.Tile:
					using (TextureBrush brush = new TextureBrush(image, WrapMode.Tile))
					{
						brush.TranslateTransform(args.Bounds.X, args.Bounds.Y);
						args.Graphics.FillRectangle(brush, args.Bounds);
					}
					break;
				default:
					using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
					{
						args.Graphics.DrawImage(image, args.Bounds.X, args.Bounds.Y, image.Width, image.Height);
					}
					break;
			}
		}

		/// <summary>The size of a caption: turned on its side at the left and right.</summary>
		public static Size GetCaptionSize(Graphics graphics, string text, Font font, CaptionPosition position)
		{
			return GetCaptionSize(graphics, text, font, position, 0, 0);
		}

		/// <summary>The size of a caption with padding added across and along it.</summary>
		public static Size GetCaptionSize(Graphics graphics, string text, Font font, CaptionPosition position, int paddingWidth, int paddingHeight)
		{
			if (string.IsNullOrEmpty(text) || font == null)
			{
				return Size.Empty;
			}
			Size size = Size.Ceiling(graphics.MeasureString(text, font));
			size = new Size(size.Width + paddingWidth, size.Height + paddingHeight);
			return position == CaptionPosition.Left || position == CaptionPosition.Right ? new Size(size.Height, size.Width) : size;
		}

		/// <summary>Draws a caption centered in the bounds, read upwards at the left and downwards at the right.</summary>
		public static void DrawCaptionText(string text, CaptionPosition position, Graphics graphics, Font font, Color color, Rectangle bounds)
		{
			VerticalCaptionOrientation orientation = position == CaptionPosition.Right ? VerticalCaptionOrientation.TopToBottom : VerticalCaptionOrientation.BottomToTop;
			DrawCaptionText(text, position, orientation, graphics, font, color, bounds);
		}

		/// <summary>Draws a caption centered in the bounds, turned on its side at the left and right.</summary>
		public static void DrawCaptionText(string text, CaptionPosition position, VerticalCaptionOrientation orientation, Graphics graphics, Font font, Color color, Rectangle bounds)
		{
			if (string.IsNullOrEmpty(text) || font == null || bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			using (Brush brush = new SolidBrush(color))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				if (position == CaptionPosition.Left || position == CaptionPosition.Right)
				{
					GraphicsState state = graphics.Save();
					try
					{
						graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
						graphics.RotateTransform(orientation == VerticalCaptionOrientation.BottomToTop ? -90f : 90f);
						graphics.DrawString(text, font, brush, new RectangleF(-bounds.Height / 2f, -bounds.Width / 2f, bounds.Height, bounds.Width), format);
					}
					finally
					{
						graphics.Restore(state);
					}
				}
				else
				{
					graphics.DrawString(text, font, brush, bounds, format);
				}
			}
		}

		/// <summary>
		/// Draws a frame control (button or scroll-bar arrow) the way the Win32 DrawFrameControl kinds name it: kind 3 is
		/// a scroll button whose state carries the arrow in its low bits, kind 4 a push button; the pushed, inactive and
		/// flat bits are those of ButtonState.
		/// </summary>
		public static void ControlPaintDrawFrameControl(Graphics graphics, Rectangle bounds, int kind, int state, Color foreColor, Color backColor)
		{
			ButtonState buttonState = (ButtonState)(state & (int)(ButtonState.Checked | ButtonState.Flat | ButtonState.Inactive | ButtonState.Pushed));
			if (kind == 3)
			{
				ControlPaint.DrawScrollButton(graphics, bounds, (ScrollButton)(state & 0xF), buttonState);
			}
			else
			{
				ControlPaint.DrawButton(graphics, bounds, buttonState);
			}
		}

		/// <summary>Draws the dot grid of the given cell size over the back color.</summary>
		public static void ControlPaintDrawGrid(Graphics graphics, Rectangle bounds, Size change, Color backColor)
		{
			ControlPaint.DrawGrid(graphics, bounds, new Size(Math.Max(1, change.Width), Math.Max(1, change.Height)), backColor);
		}
	}
}
