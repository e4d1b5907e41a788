using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Draws the alignment lines between an element and another rectangle.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class AlignmentLines
    {
        private Collection<Line> _lines;
        private Panel _parentPanel;
        
        /// <summary>
        /// Gets the align type for this instance.
        /// </summary>
        /// <value>The type of the align.</value>
        public AlignType AlignType { get; private set; }

        /// <summary>
        /// Gets the element rect.
        /// </summary>
        /// <value>The element rect.</value>
        public Rect ElementRect { get; private set; }

        /// <summary>
        /// Gets the rect.
        /// </summary>
        /// <value>The rect.</value>
        public Rect Rect { get; private set; }

        /// <summary>
        /// Gets the brush.
        /// </summary>
        /// <value>The brush.</value>
        public Brush Brush { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignmentLines"/> class.
        /// </summary>
        /// <param name="parentPanel">The parent panel.</param>
        /// <param name="elementRect">The element rect.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="alignType">Type of the align.</param>
        public AlignmentLines(Panel parentPanel, Rect elementRect, Rect rect, AlignType alignType)
        {
            // Both rects are expected in the parent panel's coordinates. TransformPoint maps them
            // to the drawing surface only when lines are drawn.
            ElementRect = elementRect;
            Rect = rect;
            AlignType = alignType;
            _lines = new Collection<Line>();
            _parentPanel = parentPanel;
            // The brush is fully opaque; the white line drawn under it in DrawLine gives it
            // contrast on any background.
            Brush = new SolidColorBrush(Color.FromArgb((byte)255, (byte)0x66, (byte)0x33, (byte)0x99));
            Brush.Opacity = 1;
        }

        /// <summary>
        /// Clears the specified drawing surface.
        /// </summary>
        /// <param name="drawingSurface">The drawing surface.</param>
        public void Clear(Canvas drawingSurface)
        {
            // Only this instance's lines are removed from the surface. _lines is not emptied, so
            // drawing again on the same instance adds to the old entries.
            foreach (Line line in _lines)
            {
                drawingSurface.Children.Remove(line);
            }
        }

        /// <summary>
        /// Transform the point p per the transform.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <param name="transform">The transform.</param>
        /// <returns>The transformed point.</returns>
        private Point TransformPoint(Point p, GeneralTransform transform)
        {
            // The point is first moved into the parent panel's UI position space, then mapped by
            // the caller's transform into drawing-surface coordinates.
            p = DesignerSurfaceProperties.TranslateToUIPosition(_parentPanel, p).GetPosition(_parentPanel);
            return transform.Transform(p);
        }

        /// <summary>
        /// Whether the rect and elementRect are the same height
        /// </summary>
        /// <returns>true if the rect and elementRect are the same height</returns>
        private bool SameHeight()
        {
            Rect eRect = ElementRect;
            // A tolerance of 0.01 lets sizes that differ only by floating-point rounding count as
            // equal. For example, heights 40.004 and 40 match.
            return Math.Abs(eRect.Height - Rect.Height) < .01;
        }

        /// <summary>
        /// Whether the rect and elementRect are the same width
        /// </summary>
        /// <returns>true if the rect and elementRect are the same width</returns>
        private bool SameWidth()
        {
            Rect eRect = ElementRect;
            return Math.Abs(eRect.Width - Rect.Width) < .01;
        }

        /// <summary>
        /// Adds the align flags that can be but weren't specified originally in the AlignType constructor 
        /// </summary>
        private void CheckForDoubles()
        {
            // When the two heights are equal, aligning one horizontal edge aligns the other as
            // well, so the matching flag is added. The checks only add flags and never clear them.
            if ((AlignType & AlignType.Top) != 0)
            {
                if (SameHeight())
                {
                    AlignType |= AlignType.Bottom;
                }
            }

            // This check runs after the Top check, so a Top flag that was added there is already
            // set here; running it twice does not change the result.
            if ((AlignType & AlignType.Bottom) != 0)
            {
                if (SameHeight())
                {
                    AlignType |= AlignType.Top;
                }
            }

            // Left and Right follow the same rule as Top and Bottom, using widths instead of
            // heights.
            if ((AlignType & AlignType.Left) != 0)
            {
                if (SameWidth())
                {
                    AlignType |= AlignType.Right;
                }
            }

            if ((AlignType & AlignType.Right) != 0)
            {
                if (SameWidth())
                {
                    AlignType |= AlignType.Left;
                }
            }
        }

        /// <summary>
        /// Draws a line based upon the start and stop points passed in
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        /// <param name="stroke">The stroke for the line color</param>
        /// <param name="start">The start point</param>
        /// <param name="stop">The stop point</param>
        private void DrawLine(Canvas drawingSurface, GeneralTransform transform, Brush stroke, Point start, Point stop)
        {
            //In order to get our point in the drawingSurface we need to
            //use the transform determined by the panel selected
            start = TransformPoint(start, transform);
            // Both ends must use the same transform, or the line would bend between two coordinate
            // spaces.
            stop = TransformPoint(stop, transform);

            //Draw white line on top first
            Line padding = new Line();
            // The line is anchored at the canvas origin, so X1/Y1/X2/Y2 act as absolute surface
            // coordinates.
            Canvas.SetLeft(padding, 0);
            Canvas.SetTop(padding, 0);
            padding.X1 = start.X;
            padding.X2 = stop.X;
            padding.Y1 = start.Y;
            padding.Y2 = stop.Y;
            padding.Stroke = Brushes.White;
            // The 2.5-wide white line is added first so the 1-wide coloured line added after it
            // draws on top, leaving a white edge on each side.
            padding.StrokeThickness = 2.5;
            // Each line is tracked in _lines so Clear can remove exactly these lines later.
            _lines.Add(padding);
            drawingSurface.Children.Add(padding);

            Line margin = new Line();
            Canvas.SetLeft(margin, 0);
            Canvas.SetTop(margin, 0);

            margin.X1 = start.X;
            margin.X2 = stop.X;
            margin.Y1 = start.Y;
            margin.Y2 = stop.Y;
            margin.Stroke = stroke;
            margin.StrokeThickness = 1;
            _lines.Add(margin);
            drawingSurface.Children.Add(margin);
        }

        /// <summary>
        /// Draws the top align line
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        private void DrawTopLine(Canvas drawingSurface, GeneralTransform transform)
        {
            if ((AlignType & AlignType.Top) != 0)
            {
                Rect eRect = ElementRect;
                Rect sRect = Rect;
                Point start;
                Point stop;
                // When the rects overlap, the line runs along the shared top edge from the
                // leftmost left corner to the rightmost right corner.
                if (eRect.IntersectsWith(sRect))
                {
                    start = eRect.Left < sRect.Left ? UIElementHelpers.TopLeft(eRect) : UIElementHelpers.TopLeft(sRect);
                    stop = eRect.Right > sRect.Right ? UIElementHelpers.TopRight(eRect) : UIElementHelpers.TopRight(sRect);
                }
                else if (eRect.Right < sRect.Left)
                {
                    start = UIElementHelpers.TopRight(eRect);
                    stop = UIElementHelpers.TopLeft(sRect);
                }
                else
                {
                    start = UIElementHelpers.TopRight(sRect);
                    stop = UIElementHelpers.TopLeft(eRect);
                }
                DrawLine(drawingSurface, transform, Brush, start, stop);
            }
        }

        /// <summary>
        /// Draws the bottom align line
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        private void DrawBottomLine(Canvas drawingSurface, GeneralTransform transform)
        {
            // This mirrors DrawTopLine, using the bottom corners.
            if ((AlignType & AlignType.Bottom) != 0)
            {
                Rect eRect = ElementRect;
                Rect sRect = Rect;
                Point start;
                Point stop;
                if (eRect.IntersectsWith(sRect))
                {
                    start = eRect.Left < sRect.Left ? UIElementHelpers.BottomLeft(eRect) : UIElementHelpers.BottomLeft(sRect);
                    stop = eRect.Right > sRect.Right ? UIElementHelpers.BottomRight(eRect) : UIElementHelpers.BottomRight(sRect);
                }
                else if (eRect.Right < sRect.Left)
                {
                    start = UIElementHelpers.BottomRight(eRect);
                    stop = UIElementHelpers.BottomLeft(sRect);
                }
                else
                {
                    start = UIElementHelpers.BottomRight(sRect);
                    stop = UIElementHelpers.BottomLeft(eRect);
                }
                DrawLine(drawingSurface, transform, Brush, start, stop);
            }
        }

        /// <summary>
        /// Draws the left align line
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        private void DrawLeftLine(Canvas drawingSurface, GeneralTransform transform)
        {
            // Vertical version: an overlap spans from the higher top to the lower bottom along the
            // shared left edge.
            if ((AlignType & AlignType.Left) != 0)
            {
                Rect eRect = ElementRect;
                Rect sRect = Rect;
                Point start;
                Point stop;
                if (eRect.IntersectsWith(sRect))
                {
                    start = eRect.Top < sRect.Top ? UIElementHelpers.TopLeft(eRect) : UIElementHelpers.TopLeft(sRect);
                    stop = eRect.Bottom > sRect.Bottom ? UIElementHelpers.BottomLeft(eRect) : UIElementHelpers.BottomLeft(sRect);
                }
                else if (eRect.Bottom < sRect.Top)
                {
                    start = UIElementHelpers.BottomLeft(eRect);
                    stop = UIElementHelpers.TopLeft(sRect);
                }
                else
                {
                    start = UIElementHelpers.BottomLeft(sRect);
                    stop = UIElementHelpers.TopLeft(eRect);
                }
                DrawLine(drawingSurface, transform, Brush, start, stop);
            }
        }

        /// <summary>
        /// Draws the right align line
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        private void DrawRightLine(Canvas drawingSurface, GeneralTransform transform)
        {
            // This mirrors DrawLeftLine, using the right corners.
            if ((AlignType & AlignType.Right) != 0)
            {
                Rect eRect = ElementRect;
                Rect sRect = Rect;
                Point start;
                Point stop;
                if (eRect.IntersectsWith(sRect))
                {
                    start = eRect.Top < sRect.Top ? UIElementHelpers.TopRight(eRect) : UIElementHelpers.TopRight(sRect);
                    stop = eRect.Bottom > sRect.Bottom ? UIElementHelpers.BottomRight(eRect) : UIElementHelpers.BottomRight(sRect);
                }
                else if (eRect.Bottom < sRect.Top)
                {
                    start = UIElementHelpers.BottomRight(eRect);
                    stop = UIElementHelpers.TopRight(sRect);
                }
                else
                {
                    start = UIElementHelpers.BottomRight(sRect);
                    stop = UIElementHelpers.TopRight(eRect);
                }
                DrawLine(drawingSurface, transform, Brush, start, stop);
            }
        }

        /// <summary>
        /// Figures out which lines to be drawn and then sends them off to be drawn
        /// </summary>
        /// <param name="drawingSurface">The canvas to draw on</param>
        /// <param name="transform">The transform to draw the line in</param>
        public void AddLines(Canvas drawingSurface, GeneralTransform transform)
        {
            // Flags must be completed before drawing so that a Top match between equal-height
            // rects also draws its Bottom line. AlignType stays changed after this call.
            CheckForDoubles();
            DrawTopLine(drawingSurface, transform);
            DrawBottomLine(drawingSurface, transform);
            DrawLeftLine(drawingSurface, transform);
            DrawRightLine(drawingSurface, transform);
        }
    }
}
