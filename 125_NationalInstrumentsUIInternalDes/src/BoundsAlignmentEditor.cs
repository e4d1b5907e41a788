using System;
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Type editor for BoundsAlignment
    /// </summary>
    internal class BoundsAlignmentEditor : AlignmentEditor
    {
        private const int PreviewPadding = 0;
        private const int PreviewPointSize = 4;
        private const int Padding = 0;
        private const int CrossSize = 8;
        private const int BoundsSize = 26;
        private const int OffsetForNoneCase = 5;

        /// <summary>
        /// Gets an int value for height of item in dropdown editor.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 40; }
        }

        /// <summary>
        /// Gets an int value for width of preview portion of item in dropdown editor.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return 50; }
        }

        /// <summary>
        /// Gets an int value for width of entire editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return 150; }
        }

        /// <summary>
        /// Gets an TypeConverter object for this editor.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(BoundsAlignment)); }
        }

        /// <summary>
        /// Determines whether alignment passed is an automatic alignment
        /// </summary>
        /// <param name="alignment">Alignment to test for auto alignment</param>
        /// <returns>true if alignment is automatic, false otherwise</returns>
        protected override bool IsAutoAlignment(Alignment alignment)
        {
            bool result = base.IsAutoAlignment(alignment);
            if (!result)
            {
                result = alignment as BoundsAlignment == BoundsAlignment.Auto;
            }
            return result;
        }

        /// <summary>
        /// Draws a red box around a preview point to show the difference from the reference point
        /// </summary>
        /// <param name="g">Graphics object to draw from</param>
        /// <param name="bounds">Size to which to stretch preview</param>
        /// <param name="item">Item from ComboBox list to use to preview</param>
        protected override void DrawPreview(Graphics g, Rectangle bounds, object item)
        {
            BoundsAlignment alignment = item as BoundsAlignment;
            if (alignment != null)
            {
                PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
                PointF adjustedLocation = PointF.Empty;
                // The preview box is one pixel smaller than the cross so the adjusted cross stays
                // visibly inside it.
                RectangleF area = GetRectangleAroundPoint(referencePoint, CrossSize - 1);
                // None has no box to align within, so it is given the whole item bounds instead of
                // the small box around the reference point.
                if (alignment == BoundsAlignment.None)
                {
                    // Sizes and offsets passed as empty and zero, so only the anchor rectangle and
                    // reference point decide where the cross lands.
                    adjustedLocation = ((Alignment)alignment).AdjustPosition(Instance, new AlignmentArgs(bounds, referencePoint, SizeF.Empty, 0F, 0F));
                }
                else
                {
                    adjustedLocation = ((Alignment)alignment).AdjustPosition(Instance, new AlignmentArgs(Rectangle.Round(area), referencePoint, SizeF.Empty, 0F, 0F));
                }
                // The red box marks where the reference point is and the white cross marks where
                // the alignment moves it; any gap between the two is what the preview shows.
                DrawRectangleAroundPoint(g, referencePoint, Color.Red, PreviewPointSize);
                DrawCross(g, adjustedLocation, Color.White, PreviewPointSize);
            }
        }

        /// <summary>
        /// Draws a red box around the control to show the bounds of the box around it to which it will aligned
        /// </summary>
        /// <param name="g">Graphics object to draw from</param>
        /// <param name="bounds">Size to which to stretch preview</param>
        /// <param name="item">Item from ComboBox list to use to preview</param>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            BoundsAlignment alignment = item as BoundsAlignment;
            if (alignment != null)
            {
                PointF referencePoint = GetAlignmentReferencePoint(alignment, bounds);
                DrawRectangleAroundPoint(g, referencePoint, Color.Red, BoundsSize);
                // This rectangle must match the red box drawn just above so the cross is aligned
                // against what the user sees.
                RectangleF area = GetRectangleAroundPoint(referencePoint, BoundsSize);
                // For None the cross is shifted off the reference point by OffsetForNoneCase on
                // both axes, so it does not sit exactly on the box centre and vanish into it.
                if (alignment == BoundsAlignment.None)
                {
                    // With OffsetForNoneCase of 5 and a reference point at (20, 20), the cross is
                    // placed at (25, 25).
                    referencePoint = new PointF(referencePoint.X + OffsetForNoneCase, referencePoint.Y + OffsetForNoneCase);
                }
                PointF adjustedLocation = ((Alignment)alignment).AdjustPosition(Instance, new AlignmentArgs(Rectangle.Round(area), referencePoint, SizeF.Empty, 0F, 0F));
                DrawCross(g, adjustedLocation, Color.White, CrossSize);
            }
        }

        /// <summary>
        /// Draws an X filling the rounded square of pointSize around pt; the pen is disposed after
        /// both strokes.
        /// </summary>
        private void DrawCross(Graphics g, PointF pt, Color color, int pointSize)
        {
            using (Pen pen = new Pen(color))
            {
                RectangleF location = GetRectangleAroundPoint(pt, pointSize);
                Rectangle r = Rectangle.Round(location);
                // Right and Bottom are one past the last pixel, so subtracting 1 keeps both
                // diagonals inside the square.
                g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Bottom - 1);
                g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Top);
            }
        }
    }
}
