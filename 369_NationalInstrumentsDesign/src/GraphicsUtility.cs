/*
 * Static helpers for design-time previews. The caption routines first shrink the bounds by a fixed
 * padding and cut a strip along the chosen edge. They paint the strip's background through
 * GraphicsInternal, and DrawCaption also draws the text and hands back the remaining area through
 * its ref bounds, so the caller can draw the rest there. The colour helpers use
 * DesignUtility.GetInstanceOfType to resolve an instance to one type and read a back or plot-area
 * colour from it or from its owner. They return Color.Empty when nothing resolves, and the
 * DrawBackground helpers take that value to mean "paint nothing".
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design
{
    // For the design package, there are a lot of common things we do.  If that is the case, we will place it together here.
    // Be careful what you place in here - cause it will be available to everybody.
    internal sealed class GraphicsUtility
    {
        /// <summary>
        /// Pixels trimmed from every side before a caption is placed, so width and height each
        /// shrink by 4.
        /// </summary>
        private const int Padding = 2;

        /// <summary>
        /// Private so the class cannot be created; every member is static.
        /// </summary>
        private GraphicsUtility()
        {
        }

        /// <summary>
        ///    This function returns a square centered in the passed in rectangle 
        ///    bounds.  If the rectangle passed in is not square, the larger 
        ///    dimension (height or width) is shrunk to match the smaller one.
        /// </summary>
        /// <param name="bounds">Bounds of a rectangle</param>
        /// <returns>A 'square' rectangle bound</returns>
        public static Rectangle GetSquareBoundsFromRectangle (Rectangle bounds)
        {
            // Rectangle is a struct, so the caller's rectangle is not changed. Example: 100x60 at
            // X 0 gives Inflate(-20, 0), which yields X 20 and width 60, a square centred
            // horizontally.
            if (bounds.Width > bounds.Height)
            {
                bounds.Inflate(-(bounds.Width-bounds.Height)/2, 0);
            }
            else
            {
                bounds.Inflate(0, -(bounds.Height-bounds.Width)/2);
            }

            return bounds;
        }


        /// <summary>
        ///    Draws the background of a caption preview at the given caption position 
        ///    inside the passed in bounds.
        /// </summary>
        public static void DrawCaptionPreview(Graphics graphics, CaptionPosition position, Color backColor, Rectangle bounds,
            int verticalPreviewCaptionHeight, int horizontalPreviewCaptionHeight)
        {
            Rectangle captionBounds = Rectangle.Empty;

            // The by-value copy is padded, so the strip sits inside a 2-pixel margin and the
            // caller's bounds stay as they were.
            bounds.Inflate(-Padding, -Padding);
            // A position outside the four cases leaves captionBounds as Rectangle.Empty, so the
            // background call gets an empty area.
            switch (position)
            {
                case CaptionPosition.Top:
                    // Top and Bottom strips span the padded width at the horizontal height, while
                    // Left and Right strips span the padded height at the vertical height.
                    captionBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, horizontalPreviewCaptionHeight);
                    break;
                case CaptionPosition.Bottom:
                    // Example: bounds 0,0,100,50 pad to 2,2,96,46; with a height of 10 the strip
                    // starts at Y 48 - 10 = 38.
                    captionBounds = new Rectangle(bounds.X, bounds.Bottom - horizontalPreviewCaptionHeight, bounds.Width, horizontalPreviewCaptionHeight);
                    break;
                case CaptionPosition.Left:
                    captionBounds = new Rectangle(bounds.X, bounds.Y, verticalPreviewCaptionHeight, bounds.Height);
                    break;
                case CaptionPosition.Right:
                    captionBounds = new Rectangle(bounds.Right - verticalPreviewCaptionHeight, bounds.Y, verticalPreviewCaptionHeight, bounds.Height);
                    break;

            }
            GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, captionBounds), backColor);
        }

        /// <summary>
        /// The strip size is measured from the text, font and position, and on return the ref
        /// bounds hold the padded area minus the caption strip.
        /// </summary>
        public static void DrawCaption(string text, CaptionPosition captionPosition, Graphics graphics, Font font,
            Color foreColor, Color backColor, ref Rectangle bounds)
        {
            Size captionSize = GraphicsInternal.GetCaptionSize(graphics, text, font, captionPosition);
            Rectangle captionBounds = Rectangle.Empty;
            // Because bounds is passed by ref, the padding is applied to the caller's rectangle
            // itself.
            bounds.Inflate(-Padding, -Padding);
            switch (captionPosition)
            {
                case CaptionPosition.Top:
                    captionBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, captionSize.Height);
                    break;
                case CaptionPosition.Bottom:
                    captionBounds = new Rectangle(bounds.X, bounds.Bottom - captionSize.Height, bounds.Width, captionSize.Height);
                    break;
                case CaptionPosition.Left:
                    captionBounds = new Rectangle(bounds.X, bounds.Y, captionSize.Width, bounds.Height);
                    break;
                case CaptionPosition.Right:
                    captionBounds = new Rectangle(bounds.Right - captionSize.Width, bounds.Y, captionSize.Width, bounds.Height);
                    break;
            }
            GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, captionBounds), backColor);
            // The text call receives the whole padded bounds and the position, not just the strip.
            GraphicsInternal.DrawCaptionText(text, captionPosition, graphics, font, foreColor, bounds);

            // Removes the strip from bounds. Example: padded 2,2,96,46 with a Top caption 12 high
            // gives a strip bottom of 14, so bounds becomes 2,14,96,34. Any other position leaves
            // bounds only padded.
            switch (captionPosition)
            {
                case CaptionPosition.Top:
                    bounds = new Rectangle(
                        bounds.X,
                        captionBounds.Bottom,
                        bounds.Width,
                        bounds.Height-captionBounds.Height);
                    break;
                case CaptionPosition.Bottom:
                    // The strip is at the bottom, so only the height shrinks and the origin stays
                    // put.
                    bounds.Height -= (captionBounds.Height);
                    break;
                case CaptionPosition.Left:
                    bounds = new Rectangle(
                        bounds.X + captionBounds.Width,
                        bounds.Y,
                        bounds.Width - captionBounds.Width,
                        bounds.Height);
                    break;
                case CaptionPosition.Right:
                    // The strip is on the right, so X stays and only the width shrinks.
                    bounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        bounds.Width - captionBounds.Width,
                        bounds.Height);
                    break;

            }
        }

        /// <summary>
        /// Draw background using plot area color
        /// </summary>
        public static void DrawBackgroundUsingPlotAreaColor(Graphics graphics, Rectangle bounds, Color plotAreaColor)
        {
            // Color.Empty is what the lookup helpers return when no colour is found, so nothing is
            // painted in that case.
            if(plotAreaColor != Color.Empty)
                GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, bounds), plotAreaColor);
        }

        public static void DrawBackgroundUsingControlBackColor(Graphics graphics, Rectangle bounds, Color controlBackColor)
        {
            if(controlBackColor != Color.Empty)
                GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, bounds), controlBackColor);
        }

        /// <summary>
        /// The shape is sized to the full bounds and centred on them, with the centre found by
        /// integer division. Example: bounds 10,20,31,40 give a centre of 25,40. Drawing is left to
        /// the style's Draw method with the given annotation.
        /// </summary>
        public static void DrawShapePreview(Graphics graphics, Rectangle bounds, Annotation annotation, ShapeStyle style, FillStyle fillStyle, LineStyle lineStyle, Color fillColor, Color lineColor)
        {
            //Create the draw arguments that will be passed to the draw method
            Size shapeSize = new Size(bounds.Width, bounds.Height);
            PointF shapePosition = new PointF(bounds.Left + (bounds.Width/2),
                bounds.Top + (bounds.Height/2));
            ShapeStyleDrawArgs args = new ShapeStyleDrawArgs(graphics, shapeSize, shapePosition, 0.0F, fillStyle, lineStyle,
                fillColor, lineColor, 1.0F);

            //Now draw the shape preview
            style.Draw(annotation, args);
        }

        /// <summary>
        /// Returns the back colour of the axis's owner, or Color.Empty when the instance does not
        /// resolve to an Axis or the axis has no owner.
        /// </summary>
        public static Color GetBackColorFromAxis (object instance)
        {
            Axis axis = DesignUtility.GetInstanceOfType(instance, typeof(Axis)) as Axis;
            Color color = Color.Empty;
            if (axis != null && axis.Owner != null)
            {
                color = axis.Owner.BackColor;
            }
            return color;
        }
        /// <summary>
        /// Same lookup as for an axis, but for a ScaleCustomDivision and its owner.
        /// </summary>
        public static Color GetBackColorFromCustomDivision(object instance)
        {
            ScaleCustomDivision customDivision = DesignUtility.GetInstanceOfType(instance, typeof(ScaleCustomDivision)) as ScaleCustomDivision;
            Color color = Color.Empty;
            if (customDivision != null && customDivision.Owner != null)
            {
                color = customDivision.Owner.BackColor;
            }
            return color;
        }

        /// <summary>
        /// Uses the control's own back colour; when that is Empty or Transparent and the instance
        /// is a Control with a parent, it returns the parent's back colour unchanged.
        /// </summary>
        public static Color GetBackColorFromControl(object instance)
        {
            IControlBase control = DesignUtility.GetInstanceOfType(instance, typeof(IControlBase)) as IControlBase;
            Color color = Color.Empty;
            // Because && binds tighter than ||, this reads (control != null && BackColor is Empty)
            // || color is Transparent. When control is null, color stays Empty, which is not
            // Transparent, so Empty is returned.
            if (control != null &&
                (color = control.BackColor) == Color.Empty || color == Color.Transparent)
            {
                if (instance is Control)
                {
                    Control parent = ((Control) instance).Parent;
                    if (parent != null)
                        color = parent.BackColor;
                }
            }
            return color;
        }

        /// <summary>
        /// Back colour of the owner of a ComplexAxis, or Color.Empty.
        /// </summary>
        public static Color GetBackColorFromComplexAxis(object instance)
        {
            ComplexAxis complexAxis = DesignUtility.GetInstanceOfType(instance, typeof(ComplexAxis)) as ComplexAxis;
            Color color = Color.Empty;
            if (complexAxis != null && complexAxis.Owner != null)
            {
                color = complexAxis.Owner.BackColor;
            }
            return color;
        }

        /// <summary>
        /// Back colour of the owner of a DigitalXAxis, or Color.Empty.
        /// </summary>
        public static Color GetBackColorFromDigitalXAxis(object instance)
        {
            DigitalXAxis digAxis = DesignUtility.GetInstanceOfType(instance, typeof(DigitalXAxis)) as DigitalXAxis;
            Color color = Color.Empty;
            if (digAxis != null && digAxis.Owner != null)
            {
                color = digAxis.Owner.BackColor;
            }
            return color;
        }

        /// <summary>
        /// The owner of the resolved ControlEntity is taken as an IGraph, and its plot-area colour
        /// is returned; Color.Empty is returned when there is no entity or no owner.
        /// </summary>
        public static Color GetGraphPlotAreaColorFromSubObject(object instance)
        {
            ControlEntity subObj = DesignUtility.GetInstanceOfType(instance, typeof(ControlEntity)) as ControlEntity;
            Color color = Color.Empty;
            if (subObj != null && subObj.Owner != null)
            {
                IGraph owner = subObj.Owner as IGraph;
                color = owner.PlotAreaColor;
            }
            return color;
        }

        /// <summary>
        /// Same as for a sub-object, but it starts from a ScaleDivisions instance.
        /// </summary>
        public static Color GetGraphPlotAreaColorFromScaleDivisions(object instance)
        {
            ScaleDivisions divisions = DesignUtility.GetInstanceOfType(instance, typeof(ScaleDivisions)) as ScaleDivisions;
            Color color = Color.Empty;
            if (divisions != null && divisions.Owner != null)
            {
                IGraph owner = divisions.Owner as IGraph;
                color = owner.PlotAreaColor;
            }
            return color;
        }

        /// <summary>
        /// Same as for a sub-object, but it starts from an AxisCustomDivision instance.
        /// </summary>
        public static Color GetGraphPlotAreaColorFromAxisCustomDivision(object instance)
        {
            AxisCustomDivision customDivision = DesignUtility.GetInstanceOfType(instance, typeof(AxisCustomDivision)) as AxisCustomDivision;
            Color color = Color.Empty;
            if (customDivision != null && customDivision.Owner != null)
            {
                IGraph owner = customDivision.Owner as IGraph;
                color = owner.PlotAreaColor;
            }
            return color;
        }

        /// <summary>
        /// Reads the plot-area colour straight from the graph the instance resolves to, or returns
        /// Color.Empty.
        /// </summary>
        public static Color GetGraphPlotAreaColorFromControl(object instance)
        {
            IGraph graph = DesignUtility.GetInstanceOfType(instance, typeof(IGraph)) as IGraph;
            Color color = Color.Empty;
            if (graph != null)
            {
                color = graph.PlotAreaColor;
            }
            return color;
        }
    }
}
