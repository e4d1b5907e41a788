using System.Linq;
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// GraphicsUtility provides some common graphics utilities that are used by the designer services.
    /// </summary>
    internal sealed class GraphicsUtility
    {
        #region Private Static Fields

        /// <summary>
        /// This is the inset in pixels applied on every side before a caption is placed.
        /// </summary>
        private const int Padding = 2;

        #endregion

        #region Private Constructors

        /// <summary>
        /// The private constructor prevents instances; the class exposes only static helpers.
        /// </summary>
        private GraphicsUtility()
        {
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Calculates a new square bounds from a rectangle bounds.
        /// </summary>
        /// <param name="bounds">The current bounds of an object.</param>
        /// <returns>A new square-shaped bounds.</returns>
        public static Rectangle GetSquareBoundsFromRectangle(Rectangle bounds)
        {
            // The longer side is shrunk equally from both sides so the square stays centered. For
            // example, 100x60 becomes 60 wide, with 20 pixels removed on each side.
            if (bounds.Width > bounds.Height)
            {
                // Integer division drops an odd leftover pixel. For example, 101x60 inflates by
                // -20 per side and gives 61x60, which is not exactly square.
                bounds.Inflate(
                    -((bounds.Width - bounds.Height) / 2), 0);
            }
            else
            {
                bounds.Inflate(
                    0, -((bounds.Height - bounds.Width) / 2));
            }
            return bounds;
        }
        
        /// <summary>
        /// Draws a caption preview.
        /// </summary>
        public static void DrawCaptionPreview(
            Graphics graphics,
            CaptionPosition position,
            Color backColor,
            Rectangle bounds,
            int verticalPreviewCaptionHeight,
            int horizontalPreviewCaptionHeight)
        {
            // This stays Empty for any position not listed in the switch, so only an empty area is
            // drawn.
            Rectangle captionBounds = Rectangle.Empty;
            // Because bounds is passed by value, the padding inset affects only this preview and
            // not the caller's rectangle.
            bounds.Inflate(-Padding, -Padding);
            switch (position)
            {
                case CaptionPosition.Top:
                    // Top and Bottom use the horizontal height across the full width, while Left
                    // and Right use the vertical size as a width.
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        bounds.Width,
                        horizontalPreviewCaptionHeight);
                    break;
                case CaptionPosition.Bottom:
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Bottom - horizontalPreviewCaptionHeight,
                        bounds.Width,
                        horizontalPreviewCaptionHeight);
                    break;
                case CaptionPosition.Left:
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        verticalPreviewCaptionHeight,
                        bounds.Height);
                    break;
                case CaptionPosition.Right:
                    captionBounds = new Rectangle(
                        bounds.Right - verticalPreviewCaptionHeight,
                        bounds.Y,
                        verticalPreviewCaptionHeight,
                        bounds.Height);
                    break;
            }

            GraphicsInternal.DrawBackgroundWithClipping(
                new ComponentDrawArgsInternal(graphics, captionBounds),
                backColor);
        }

        /// <summary>
        /// Draws a caption.
        /// </summary>
        public static void DrawCaption(
            string text,
            CaptionPosition captionPosition,
            Graphics graphics,
            Font font,
            Color foreColor,
            Color backColor,
            ref Rectangle bounds)
        {
            // calculate size of caption
            Size captionSize = GraphicsInternal.GetCaptionSize(graphics, text, font, captionPosition);
            // calculate bounds of caption
            Rectangle captionBounds = Rectangle.Empty;
            // The padding is applied to the caller's rectangle through the ref parameter, so the
            // returned area always loses 2 pixels on each side.
            bounds.Inflate(-Padding, -Padding);
            switch (captionPosition)
            {
                case CaptionPosition.Top:
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        bounds.Width,
                        captionSize.Height);
                    break;
                case CaptionPosition.Bottom:
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Bottom - captionSize.Height,
                        bounds.Width,
                        captionSize.Height);
                    break;
                case CaptionPosition.Left:
                    captionBounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        captionSize.Width,
                        bounds.Height);
                    break;
                case CaptionPosition.Right:
                    captionBounds = new Rectangle(
                        bounds.Right - captionSize.Width,
                        bounds.Y,
                        captionSize.Width,
                        bounds.Height);
                    break;
            }

            // draw background
            GraphicsInternal.DrawBackgroundWithClipping(
                new ComponentDrawArgsInternal(graphics, captionBounds),
                backColor);
            // The text is laid out in the whole padded bounds, not in captionBounds, and the
            // position tells it where to align.
            GraphicsInternal.DrawCaptionText(text, captionPosition, graphics, font, foreColor, bounds);

            // inset area available
            switch (captionPosition)
            {
                // The caption strip is then removed from the available area, so the caller draws
                // the body only in what remains.
                case CaptionPosition.Top:
                    // For a 100-pixel height with a 20-pixel caption at the top, the area starts
                    // 20 lower and is 80 high.
                    bounds = new Rectangle(
                        bounds.X,
                        captionBounds.Bottom,
                        bounds.Width,
                        bounds.Height - captionBounds.Height);
                    break;
                case CaptionPosition.Bottom:
                    // A bottom caption only needs the height reduced; X and Y stay where they are.
                    bounds.Height -= captionBounds.Height;
                    break;
                case CaptionPosition.Left:
                    bounds = new Rectangle(
                        bounds.X + captionBounds.Width,
                        bounds.Y,
                        bounds.Width - captionBounds.Width,
                        bounds.Height);
                    break;
                // A right caption keeps the origin and narrows the width by the caption width.
                case CaptionPosition.Right:
                    bounds = new Rectangle(
                        bounds.X,
                        bounds.Y,
                        bounds.Width - captionBounds.Width,
                        bounds.Height);
                    break;
            }
        }

        /// <summary>
        /// Fills the background using the plot area color.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds of the draw region.</param>
        /// <param name="plotAreaColor">The color of the BackColor.</param>
        public static void DrawBackgroundUsingPlotAreaColor(Graphics graphics, Rectangle bounds, Color plotAreaColor)
        {
            // Color.Empty means there is no color to use, so nothing is filled and the existing
            // background shows through.
            if (plotAreaColor != Color.Empty)
            {
                GraphicsInternal.DrawBackgroundWithClipping(
                    new ComponentDrawArgsInternal(graphics, bounds),
                    plotAreaColor);
            }
        }

        /// <summary>
        /// Fills the background using the control back color.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds of the draw region.</param>
        /// <param name="controlBackColor">The color of the BackColor.</param>
        public static void DrawBackgroundUsingControlBackColor(Graphics graphics, Rectangle bounds, Color controlBackColor)
        {
            if (controlBackColor != Color.Empty)
            {
                GraphicsInternal.DrawBackgroundWithClipping(
                    new ComponentDrawArgsInternal(graphics, bounds),
                    controlBackColor);
            }
        }


        #region DrawShape

        /// <summary>
        /// Draws an annotation preview shape.
        /// </summary>
        /// <param name="graphics">Graphics used to draw the content</param>
        /// <param name="bounds">Gets the preview bounds</param>
        /// <param name="annotation">Gets the annotation whose bounds the preview bounds should be based from</param>
        /// <param name="style">Gets the style of the shape of the preview</param>
        /// <param name="fillStyle">Gets the fill style that should be used</param>
        /// <param name="lineStyle">Gets the line style that should be used</param>        
        /// <param name="fillColor">Gets the fill color that should be used</param>
        /// <param name="lineColor">Gets the line color that should be used</param>
        public static void DrawShapePreview(
            Graphics graphics,
            Rectangle bounds,
            Annotation annotation,
            ShapeStyle style,
            FillStyle fillStyle,
            LineStyle lineStyle,
            Color fillColor,
            Color lineColor)
        {
            Size boundsSize = new Size(bounds.Width, bounds.Height);
            // Integer division places the center on a whole pixel before it is converted to
            // PointF. For example, a 0,0,11,11 rectangle gives a center of (5,5).
            PointF center = new PointF(
                bounds.Left + bounds.Width / 2,
                bounds.Top + bounds.Height / 2);

            ShapeStyleDrawArgs shapeStyleDrawArgs = new ShapeStyleDrawArgs
                (
                graphics,
                boundsSize,
                center,
                0,
                fillStyle,
                lineStyle,
                fillColor,
                lineColor,
                1);

            // The style draws itself from these arguments; the annotation is passed through only
            // so the style can refer to it.
            style.Draw(annotation, shapeStyleDrawArgs);
        }

        #endregion


        #region GetControlInstance

        /// <summary>
        /// Gets the back color from a axis.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromAxis(object instance)
        {
            Axis axis = DesignUtility.GetInstanceOfType(instance, typeof(Axis)) as Axis;

            Color backColor = Color.Empty;
            // Without an axis or an owner this returns Color.Empty, which the DrawBackground
            // helpers treat as "draw nothing".
            if (axis != null && axis.Owner != null)
            {
                backColor = axis.Owner.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from a color scale.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromColorScale(object instance)
        {
            ColorScale colorScale = DesignUtility.GetInstanceOfType(instance, typeof(ColorScale)) as ColorScale;

            Color backColor = Color.Empty;
            if (colorScale != null && colorScale.Owner != null)
            {
                backColor = colorScale.Owner.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from a custom division.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromCustomDivision(object instance)
        {
            ScaleCustomDivision customDivision = DesignUtility.GetInstanceOfType(instance, typeof(ScaleCustomDivision)) as ScaleCustomDivision;

            Color backColor = Color.Empty;
            if (customDivision != null && customDivision.Owner != null)
            {
                // Unlike the other lookups, this casts the owner to IControlBase before reading
                // BackColor.
                IControlBase baseControl = customDivision.Owner as IControlBase;
                backColor = baseControl.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from a control.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromControl(object instance)
        {
            IControlBase baseControl = DesignUtility.GetInstanceOfType(instance, typeof(IControlBase)) as IControlBase;

            Color backColor = Color.Empty;
            if (baseControl != null)
            {
                backColor = baseControl.BackColor;
                // When the control has an empty or transparent back color, the color of its
                // Windows Forms parent is used instead, so the preview matches what shows through.
                if (backColor == Color.Empty || backColor == Color.Transparent)
                {
                    // if this gets hit, we can just use the object instance because it has to be a winforms control
                    if (instance is System.Windows.Forms.Control)
                    {
                        // Only the direct parent is checked; if that parent has no color either,
                        // its back color is returned as it stands.
                        System.Windows.Forms.Control control = ((System.Windows.Forms.Control)instance).Parent;

                        if (control != null)
                        {
                            backColor = control.BackColor;
                        }
                    }
                }
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from complex axis.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromComplexAxis(object instance)
        {
            ComplexAxis complexAxis = DesignUtility.GetInstanceOfType(instance, typeof(ComplexAxis)) as ComplexAxis;

            Color backColor = Color.Empty;
            if (complexAxis != null && complexAxis.Owner != null)
            {
                backColor = complexAxis.Owner.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from digital axis.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromDigitalXAxis(object instance)
        {
            DigitalXAxis digitalXAxis = DesignUtility.GetInstanceOfType(instance, typeof(DigitalXAxis)) as DigitalXAxis;

            Color backColor = Color.Empty;
            if (digitalXAxis != null && digitalXAxis.Owner != null)
            {
                backColor = digitalXAxis.Owner.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the back color from intensity axis.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetBackColorFromIntensityAxis(object instance)
        {
            IntensityAxis intensityAxis = DesignUtility.GetInstanceOfType(instance, typeof(IntensityAxis)) as IntensityAxis;

            Color backColor = Color.Empty;
            if (intensityAxis != null && intensityAxis.Owner != null)
            {
                backColor = intensityAxis.Owner.BackColor;
            }
            return backColor;
        }

        /// <summary>
        /// Gets the plot area color from a subobject that exists under a graph.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetGraphPlotAreaColorFromSubObject(object instance)
        {
            ControlEntity controlEntity = DesignUtility.GetInstanceOfType(instance, typeof(ControlEntity)) as ControlEntity;

            Color plotAreaColor = Color.Empty;
            if (controlEntity != null && controlEntity.Owner != null)
            {
                // The owner is cast to IGraph, so this lookup is meant for sub-objects that belong
                // to a graph.
                IGraph baseControl = controlEntity.Owner as IGraph;
                plotAreaColor = baseControl.PlotAreaColor;
            }
            return plotAreaColor;
        }

        /// <summary>
        /// Gets the plot area color from the scale divisions of a graph.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetGraphPlotAreaColorFromScaleDivisions(object instance)
        {
            ScaleDivisions scaleDivisions = DesignUtility.GetInstanceOfType(instance, typeof(ScaleDivisions)) as ScaleDivisions;

            Color plotAreaColor = Color.Empty;
            if (scaleDivisions != null && scaleDivisions.Owner != null)
            {
                IGraph baseControl = scaleDivisions.Owner as IGraph;
                plotAreaColor = baseControl.PlotAreaColor;
            }
            return plotAreaColor;
        }

        /// <summary>
        /// Gets the plot area color from the AxisCustomDivision of a graph.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetGraphPlotAreaColorFromAxisCustomDivision(object instance)
        {
            AxisCustomDivision axisCustomDivision = DesignUtility.GetInstanceOfType(instance, typeof(AxisCustomDivision)) as AxisCustomDivision;

            Color plotAreaColor = Color.Empty;
            if (axisCustomDivision != null && axisCustomDivision.Owner != null)
            {
                IGraph baseControl = axisCustomDivision.Owner as IGraph;
                plotAreaColor = baseControl.PlotAreaColor;
            }
            return plotAreaColor;
        }

        /// <summary>
        /// Gets the plot area color from an IGraph.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public static Color GetGraphPlotAreaColorFromControl(object instance)
        {
            IGraph graph = DesignUtility.GetInstanceOfType(instance, typeof(IGraph)) as IGraph;

            Color plotAreaColor = Color.Empty;
            if (graph != null)
            {
                plotAreaColor = graph.PlotAreaColor;
            }
            return plotAreaColor;
        }

        #endregion

        #endregion
    }
}
