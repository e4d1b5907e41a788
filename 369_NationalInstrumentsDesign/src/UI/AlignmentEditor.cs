using System.Drawing;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Design.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// An editor for Alignment values.
	/// </summary>
	internal abstract class AlignmentEditor : PreviewDropDownEditor
	{
		#region AlignmentEditor Overrides

		/// <summary>
		/// Gets a 60 value. This is used for the item height when
		/// we display the preview.
		/// </summary>
		protected override int ItemHeight
		{
			get
			{
				return 60;
			}
		}

		/// <summary>
		/// Gets the 80 value. This is used for the preview width.
		/// </summary>
		protected override int PreviewWidth
		{
			get
			{
				return 80;
			}
		}

		/// <summary>
		/// Gets the 200 value. This is used for the editor width.
		/// </summary>
		protected override int EditorWidth
		{
			get
			{
				return 200;
			}
		}

		/// <summary>
		/// Draws the background. This is where
		/// we draw the display box for the alignment.
		/// We draw a black background.
		/// </summary>
		/// <param name="g">The Graphics object to draw into.</param>
		/// <param name="bounds">The bounds.</param>
		protected override void DrawBackground(System.Drawing.Graphics g, Rectangle bounds)
		{
			// The whole item rectangle is painted black so the translucent red and white markers
			// and the white preview text show against it.
			g.FillRectangle(Brushes.Black, bounds);
		}

		/// <summary>
		/// Draws the preview. For all of the alignments, we show a red
		/// rectangle at the reference point and a white rectangle at the
		/// adjusted point, simulating how a point will draw.
		/// </summary>
		/// <param name="g">The Graphics object to draw into</param>
		/// <param name="bounds">The bounds of the preview area.</param>
		/// <param name="item">The actual value being previewed.</param>
		protected override void DrawPreview(System.Drawing.Graphics g, Rectangle bounds, object item)
		{
			Alignment alignment = item as Alignment;
			
			if (alignment != null)
			{
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				// An empty size means the alignment moves only a bare point, so the white marker
				// shows the offset alone; the 3 pixel padding is applied on both axes.
				PointF actualPoint = alignment.AdjustPosition(
					Instance,
					new AlignmentArgs(
						bounds,
						referencePoint,
						SizeF.Empty,
						XPadding,
						YPadding));
					
				//draw a rectangle around the reference point in red.
				DrawRectangleAroundPoint(g, referencePoint, Color.Red);

				//draw a rectangle around the displaced point in white.
				DrawRectangleAroundPoint(g, actualPoint, Color.White);
			}
		}

		/// <summary>
		/// Draws the text in the dropdown list.
		/// We simulate how the text would look if it 
		/// was drawn with this alignment.
		/// </summary>
		/// <param name="g">The Graphics object to draw into.</param>
		/// <param name="bounds">The bounds in which to draw.</param>
		/// <param name="item">The value we are editing.</param>
		protected override void Draw(System.Drawing.Graphics g, Rectangle bounds, object item)
		{
			Alignment alignment = item as Alignment;
			
			if (alignment != null)
			{
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				//draw a rectangle around the reference point in red.
				DrawRectangleAroundPoint(g, referencePoint, Color.Red);
				
				Font defontFont = Control.DefaultFont;
				// The measured text size is passed in so the alignment can offset by the text's
				// width and height, the same way a real label would be placed.
				SizeF size = g.MeasureString(PreviewText, defontFont);
				PointF actualPoint = alignment.AdjustPosition(
					Instance,
					new AlignmentArgs(
						bounds,
						referencePoint,
						size,
						XPadding,
						YPadding));
					
				// The string is drawn from the adjusted point as its upper-left corner, so the
				// alignment decides where the whole text block lands.
				g.DrawString(PreviewText, defontFont, Brushes.White,
					actualPoint);
			}
		}
		#endregion

		#region AlignmentEditor member functions

		/// <summary>
		/// Figures out if the alignment is a default alignment. This is implemented on a per
		/// alignment basis.
		/// </summary>
		/// <param name="alignment">The alignment.</param>
		/// <returns>True if the alignment is an automatic alignment.</returns>
		protected virtual bool IsAutoAlignment(Alignment alignment)
		{
			// The base class treats no alignment as automatic; derived editors override this to
			// send their Auto value to the corner reference point.
			return false;
		}
	
		/// <summary>
		/// Gets the Auto reference point for drawing, near the upper right hand corner.
		/// This can be overridden by a deriving class.
		/// </summary>
		/// <param name="bounds">The bounds to draw in.</param>
		/// <returns>The drawing point.</returns>
		protected virtual PointF GetAutoAlignmentReferencePoint(Rectangle bounds)
		{
			// The point is inset by one PointSize from the right and top edges so the 7 pixel
			// marker stays fully inside the bounds.
			return new PointF(bounds.Right - PointSize, bounds.Top + PointSize);
		}
	
		/// <summary>
		/// Utility function that draws a rectangle around a given point. The 
		/// size of the rectangle is taken from the PointSize constant.
		/// </summary>
		/// <param name="g">The Graphics object to draw into.</param>
		/// <param name="pt">The point around which to draw the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		protected void DrawRectangleAroundPoint(Graphics g, PointF pt, Color color)
		{		
			DrawRectangleAroundPoint(g, pt, color, PointSize);			
		}
		
		/// <summary>
		/// Utility function that draws a rectangle of the given size around a given point.
		/// </summary>
		/// <param name="g">The Graphics object to draw into.</param>
		/// <param name="pt">The point around which to draw the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		/// <param name="pointSize">Size of the point.</param>
		protected void DrawRectangleAroundPoint(Graphics g, PointF pt, Color color, 
			int pointSize)
		{						
			//draw a translucent rectangle around the point.
			using (Brush brush =  new SolidBrush(Color.FromArgb(128, color)))
			{
				RectangleF pointBounds = GetRectangleAroundPoint(pt, pointSize);
				g.FillRectangle(brush, pointBounds);	
			}		
		}	
		
		/// <summary>
		/// Utility function that gets the reference point for an alignment. Currently,
		/// this is either the center of the rectangle or the point calculated by calling
		/// GetAutoAlignmentReferencePoint.
		/// </summary>
		/// <param name="alignment">The alignment.</param>
		/// <param name="bounds">The bounds to draw in.</param>
		/// <returns>The point at which to start drawing an aligned rectangle.</returns>
		protected PointF GetAlignmentReferencePoint(Alignment alignment, Rectangle bounds)
		{
			PointF referencePoint = PointF.Empty;
			if (IsAutoAlignment(alignment))
			{
				referencePoint = GetAutoAlignmentReferencePoint(bounds);
			}
			else
			{
				// Non-automatic alignments use the exact center, computed in floats; for bounds at
				// (0,0) sized 80 by 60 this gives (40,30).
				referencePoint = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f); 			
			}
			return referencePoint;
		}
		
		/// <summary>
		/// Utility function that gets a rectangle surrounding a point.
		/// </summary>
		/// <param name="pt">The point.</param>
		/// <returns>A rectangle surrounding the given point.</returns>
		protected RectangleF GetRectangleAroundPoint(PointF pt)
		{
			return GetRectangleAroundPoint(pt, PointSize);
		}
		
		/// <summary>
		/// Utility function that gets a rectangle surrounding a point.
		/// </summary>
		/// <param name="pt">The point.</param>
		/// <param name="pointSize">Size of the point.</param>
		/// <returns>A rectangle surrounding the given point.</returns>
		protected RectangleF GetRectangleAroundPoint(PointF pt, int pointSize)
		{			
			// Integer division rounds down, so with PointSize 7 the offset is 3 and the square
			// spans from pt-3 to pt+4, one pixel off center.
			int pointCenter = pointSize / 2;
			return new RectangleF(pt.X - pointCenter, pt.Y - pointCenter, pointSize, pointSize);
		}

		#endregion

		#region AlignmentEditor constants

		/// <summary>
		/// X Padding.
		/// </summary>
		private const int XPadding = 3; 
		
		/// <summary>
		/// Y Padding.
		/// </summary>
		private const int YPadding = 3;	
		
		/// <summary>
		/// Text that appears in the preview window of the Alignment Editor.
		/// </summary>
		private const string PreviewText = "Text";
		
		/// <summary>
		/// The size of the rectangle drawn around a point.
		/// </summary>
		protected const int PointSize = 7;
		#endregion
	}
}
