/*
 * Edits BoundsAlignment values through AlignmentEditor by drawing each list item and the small
 * value preview the same way. It takes a reference point in the bounds and builds a box around it.
 * It then asks the alignment's AdjustPosition where a point lands in that box, drawing a red box
 * at the reference and a white cross at the adjusted position. The None alignment is handled
 * separately in both drawings. IsAutoAlignment extends the base check so that BoundsAlignment.Auto
 * also counts as automatic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Defines the editor which allows user to select proper Bound alignment via ui
	/// </summary>
	internal class BoundsAlignmentEditor : AlignmentEditor
	{
		#region Private variables
		private const int PreviewPadding = 0;
		/// <summary>
		/// Used for both the red marker and the cross in the small value preview.
		/// </summary>
		private const int PreviewPointSize = 4;
		private const int Padding = 0;
		/// <summary>
		/// Size of the cross drawn in each list item.
		/// </summary>
		private const int CrossSize = 8;
		/// <summary>
		/// Size of the red box drawn in each list item, and of the box handed to AdjustPosition, so
		/// the cross lands relative to the visible box.
		/// </summary>
		private const int BoundsSize = 26;
		/// <summary>
		/// For None items, the reference point is moved 5 pixels right and 5 down before
		/// AdjustPosition is called.
		/// </summary>
		private const int OffsetForNoneCase = 5;
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets the height of the Item
		/// </summary>
		protected override int ItemHeight 
		{ 			 
			get						
			{ 
				// Leaves room for the 26-pixel bounds box in each list item.
				return 40;
			}
		}

		/// <summary>
		/// Gets the width of preview
		/// </summary>
		protected override int PreviewWidth 
		{ 
			get
			{
				return 50;
			}
		}
		/// <summary>
		/// Gets the preferred width for drop down
		/// </summary>
		protected override int EditorWidth 
		{ 
			get						
			{ 
				return 150;
			}
		}

		/// <summary>
		/// Associated converter
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor 
		{ 
			get						
			{ 
				return TypeDescriptor.GetConverter(typeof(BoundsAlignment));
			}
		}
		#endregion Public Properties

		#region Protected Methods
		/// <summary>
		/// Determines if the given alignment is an AutoAlignment
		/// </summary>
		protected override bool IsAutoAlignment(Alignment alignment)
		{
			// The base check comes first. Only values it rejects are compared with
			// BoundsAlignment.Auto, and non-BoundsAlignment values stay false.
			bool isautoAlignment = base.IsAutoAlignment(alignment);
			if(!isautoAlignment)
			{
				BoundsAlignment boundsAlignment = alignment as BoundsAlignment;
				if(null!=boundsAlignment)
				{
					isautoAlignment = (boundsAlignment == BoundsAlignment.Auto);
				}
			}
			return isautoAlignment;
		}
		/// <summary>
		/// Responsible for drawing Preview
		/// </summary>
		protected override void DrawPreview(Graphics g, Rectangle bounds, Object item)
		{
			BoundsAlignment alignment = item as BoundsAlignment;
			if (null != alignment)
			{
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				PointF alignmentPosition = PointF.Empty;
				
				// A box of size 7 around the reference point stands in for the bounds in the
				// preview.
				RectangleF aroundRect = GetRectangleAroundPoint(referencePoint, 7);

				// For None, AdjustPosition gets the whole preview bounds instead of the small box.
				if (alignment == BoundsAlignment.None)
					alignmentPosition = alignment.AdjustPosition(Instance, new AlignmentArgs(bounds, referencePoint, SizeF.Empty, 0, 0));
				else
					alignmentPosition = alignment.AdjustPosition(Instance, new AlignmentArgs(Rectangle.Round(aroundRect), referencePoint, SizeF.Empty, 0, 0));
				
				DrawRectangleAroundPoint(g, referencePoint, Color.Red, PreviewPointSize);
				DrawCross(g, alignmentPosition, Color.White, PreviewPointSize);
			}
		}
		/// <summary>
		/// Responsible for drawing the item specific
		/// </summary>
		protected override void Draw(Graphics g, Rectangle bounds, Object item)
		{
			BoundsAlignment alignment = item as BoundsAlignment;
			if (null != alignment)
			{
				PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
				DrawRectangleAroundPoint(g, referencePoint, Color.Red, BoundsSize);
				// Same size as the red box just drawn, so the cross position matches what is
				// shown.
				RectangleF aroundRect =  GetRectangleAroundPoint(referencePoint, BoundsSize);
				if (alignment == BoundsAlignment.None)
					referencePoint = new PointF(referencePoint.X + OffsetForNoneCase, referencePoint.Y + OffsetForNoneCase); 

				PointF alignmentPosition = alignment.AdjustPosition(Instance, new AlignmentArgs(Rectangle.Round(aroundRect), referencePoint, Size.Empty, 0, 0));
				DrawCross(g, alignmentPosition, Color.White, CrossSize);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Draws an X across a box of pointSize around pt. The -1 keeps both strokes inside the
		/// rounded rectangle: for r = (10,10,8,8), the lines run from (10,10) to (17,17) and from
		/// (10,17) to (17,10).
		/// </summary>
		private void DrawCross(Graphics g, PointF pt, Color color, int pointSize)
		{
			using (Pen pen = new Pen(color))
			{
				RectangleF rect = GetRectangleAroundPoint(pt, pointSize);
				Rectangle r = Rectangle.Round(rect);
				g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Bottom - 1);
				g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Top);

			}
		}
		#endregion
	}
}
