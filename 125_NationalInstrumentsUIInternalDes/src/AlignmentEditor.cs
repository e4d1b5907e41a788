using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using PointF = System.Drawing.PointF;
using SizeF = System.Drawing.SizeF;
using RectangleF = System.Drawing.RectangleF;
using Color = System.Drawing.Color;
using SolidBrush = System.Drawing.SolidBrush;
using Graphics = System.Drawing.Graphics;
using Brushes = System.Drawing.Brushes;
using Font = System.Drawing.Font;
using Brush = System.Drawing.Brush;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;
using Control = System.Windows.Forms.Control;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UITypeEditor for Alignment.
	/// </summary>
	internal abstract class AlignmentEditor : PreviewDropDownEditor
	{
		/// <summary>
		/// The word drawn in the full preview; its measured size decides where the aligned text
		/// lands.
		/// </summary>
		private const string PreviewText = "Text";

		/// <summary>
		/// Point size of the rectangles that mark the alignment reference point and left, top point of the 
		/// rectangle of the text that is actually drawn on the graph.
		/// </summary>
		protected const int PointSize = 7;

		/// <summary>
		/// Padding passed to every AdjustPosition call, so both previews offset the text by the
		/// same amount from the reference point.
		/// </summary>
		private const int XPadding = 3;
		private const int YPadding = 3;

		/// <summary>
		/// Gets the item height.
		/// </summary>
		/// <value>The item height.</value>
		protected override int ItemHeight
		{
			get
			{
				return 60;
			}
		}

		/// <summary>
		/// Gets the preview width.
		/// </summary>
		/// <value>The width of the preview.</value>
		protected override int PreviewWidth
		{
			get
			{
				return 80;
			}
		}

		/// <summary>
		/// Gets the editor width.
		/// </summary>
		/// <value>The width of the editor.</value>
		protected override int EditorWidth
		{
			get
			{
				return 200;
			}
		}

		/// <summary>
		/// Draw the background.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object in the context of which drawing is done.</param>
		/// <param name="bounds"><see cref="Rectangle"/> occupied by the background, in <see cref="Graphics"/> page space.
		/// </param>
		protected override void DrawBackground(Graphics g, Rectangle bounds)
		{
			g.FillRectangle(Brushes.Black, bounds);
		}

		/// <summary>
		/// Draws the preview when control is playing a drop down.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object in the context of which drawing is done.</param>
		/// <param name="bounds"><see cref="Rectangle"/> occupied by the background.</param>
		/// <param name="item">Value to render.</param>
		protected override void DrawPreview(Graphics g, Rectangle bounds, object item)
		{
			// Values of any other type draw nothing, leaving only the black background.
			Alignment alignment = item as Alignment;
			if (alignment != null)
			{
				// Draw a small rectangle around the reference point.
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				// Draw the text (an imaginary one) and a rectangle around the top, left point of the text rectangle.
				PointF topLeftPoint = alignment.AdjustPosition(Instance, new AlignmentArgs(bounds, referencePoint, SizeF.Empty, XPadding, YPadding));
				// The red marker is drawn before the white one, so the white corner marker stays
				// on top when the two overlap.
				DrawRectangleAroundPoint(g, referencePoint, Color.Red);
				DrawRectangleAroundPoint(g, topLeftPoint, Color.White);
			}
		}

		/// <summary>
		/// Draws the preview when the editor is not playing a drop down.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object in the context of which drawing is done.</param>
		/// <param name="bounds"><see cref="Rectangle"/> occupied by the background.</param>
		/// <param name="item">Value to render.</param>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			Alignment alignment = item as Alignment;
			if (null != alignment)
			{
				// Draw a small rectangle around the reference point.
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				DrawRectangleAroundPoint(g, referencePoint, Color.Red);
				// Draw the text and a rectangle around the top, left point of the text rectangle.
				Font previewFont = Control.DefaultFont;
				// The text is measured before AdjustPosition because the top-left corner depends
				// on the text size, e.g. right alignment moves the corner left by the text width.
				SizeF textSize = g.MeasureString(PreviewText,previewFont);
				PointF topLeftPoint = alignment.AdjustPosition(Instance, new AlignmentArgs(bounds, referencePoint, textSize, XPadding, YPadding));

				// Draw the text that the alignment setting will draw.
				g.DrawString(PreviewText, previewFont, Brushes.White, topLeftPoint);	
			}
		}

		/// <summary>
		/// Serves as a hook to indicate that the <see cref="Alignment"/>'s 
		/// reference point is ascertained by the type.
		/// </summary>
		/// <param name="alignment"><see cref="Alignment"/> to check.</param>
		/// <returns>
		///     <see langword="True"/> if the alignment's reference point is determined by the type.
		///     <see langword="False"/> otherwise.
		/// </returns>
		protected virtual bool IsAutoAlignment(Alignment alignment)
		{
			// By default every alignment uses the centre of the bounds; subclasses override this
			// to use GetAutoAlignmentReferencePoint instead.
			return false;
		}

		/// <summary>
		/// Serves as a hook to get the reference point used for certain 
		/// <see cref="Alignment"/> values that intrinsically declare where the 
		/// reference point is.
		/// </summary>
		/// <param name="bounds">The bounds of the preview.</param>
		/// <returns>The location of the reference point.</returns>
		protected virtual PointF GetAutoAlignmentReferencePoint(Rectangle bounds)
		{
			// Sits one PointSize in from the top-right corner, so the 7-pixel marker stays fully
			// inside the bounds.
			return new PointF(bounds.Right - PointSize, bounds.Top + PointSize);
		}

		/// <summary>
		/// Gets the rectangle around point.
		/// </summary>
		/// <param name="g">The graphics context.</param>
		/// <param name="pt">The center of the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		protected void DrawRectangleAroundPoint(Graphics g, PointF pt, Color color)
		{
			DrawRectangleAroundPoint(g, pt, color, PointSize);
		}

		/// <summary>
		/// Gets the rectangle around point.
		/// </summary>
		/// <param name="g">The graphics context.</param>
		/// <param name="pt">The center of the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		/// <param name="pointSize">Size of the rectangle.</param>
		protected void DrawRectangleAroundPoint(Graphics g, PointF pt, Color color, int pointSize)
		{
			// Alpha 128 makes the marker half transparent, so text or a second marker under it
			// stays visible.
			using (Brush brush = new SolidBrush(Color.FromArgb(128, color)))
			{
				RectangleF drawRect = GetRectangleAroundPoint(pt, pointSize);
				g.FillRectangle(brush, drawRect);
			}
		}

		/// <summary>
		/// Gets the reference point used when drawing the alignment.
		/// </summary>
		/// <param name="alignment">The alignment.</param>
		/// <param name="bounds">The bounds of the alignment.</param>
		/// <returns>The reference point for the given alignment in its provided bounds.</returns>
		protected PointF GetAlignmentReferencePoint(Alignment alignment, Rectangle bounds)
		{
			// get the reference point
			PointF refPoint = PointF.Empty;
			// First determine the reference point.
			if (IsAutoAlignment(alignment))
			{
				refPoint = GetAutoAlignmentReferencePoint(bounds);
			}
			else
			{
				// Centre of the bounds, e.g. bounds (0,0,80,60) give (40,30).
				refPoint = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
			}
			return refPoint;
		}

		/// <summary>
		/// Gets the rectangle around point.
		/// </summary>
		/// <param name="pt">The center of the rectangle.</param>
		/// <returns>
		/// The rectangle, <see cref="PointSize"/>x<see cref="PointSize"/> 
		/// with its center at the desired point in the provided bounds..
		/// </returns>
		protected RectangleF GetRectangleAroundPoint(PointF pt)
		{
			return GetRectangleAroundPoint(pt, PointSize);
		}

		/// <summary>
		/// Gets the rectangle around point.
		/// </summary>
		/// <param name="pt">The center of the rectangle.</param>
		/// <param name="pointSize">Size of the rectangle.</param>
		/// <returns>
		/// The rectangle, <see cref="PointSize"/>x<see cref="PointSize"/> 
		/// with its center at the desired point in the provided bounds..
		/// </returns>
		protected RectangleF GetRectangleAroundPoint(PointF pt, int pointSize)
		{
			// Integer division runs before the float conversion, so a size of 7 gives 3, not 3.5,
			// and the rectangle spans from pt-3 to pt+4.
			float pointSizeOverTwo = pointSize / 2;
			return new RectangleF(pt.X - pointSizeOverTwo, pt.Y - pointSizeOverTwo, pointSize, pointSize);
		}
	}
}
