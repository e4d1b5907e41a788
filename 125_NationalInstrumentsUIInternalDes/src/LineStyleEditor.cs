/*
 * Previews each LineStyle as a horizontal line drawn across the middle of its drop-down item, on a
 * background filled with the graph's plot area color. The pen comes from the style itself, built
 * from LineColor and LineWidth. These default to LimeGreen and 1 and are virtual, so subclasses
 * can draw in the edited object's own color.
 */
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Internal.Design;
using PreviewDropDownEditor = NationalInstruments.Internal.Design.PreviewDropDownEditor;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LineStyleEditor : PreviewDropDownEditor
    {
        #region Constants

        static readonly Color DefaultLineColor = Color.LimeGreen;
        const float DefaultLineWidth = 1.0f;
        #endregion

        #region Base Class Override

        protected override int ItemHeight { get { return 24; } }

        protected override int EditorWidth { get { return 120; } }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(LineStyle)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Color lineColor = this.LineColor;
            float lineWidth = this.LineWidth;

            // Decrease bounds by one so that the line is drawn inside the bounds of the 
            // combo box item (plot line width is 1 pixel).
            bounds = Rectangle.Inflate(bounds, -(int)System.Drawing.SystemPens.WindowText.Width, -(int)System.Drawing.SystemPens.WindowText.Width);

            LineStyle style = item as LineStyle;
            if (style != null)
            {
                // Items that aren't LineStyle values draw nothing beyond the background. The pen
                // is disposed after the single line is drawn.
                using (Pen pen = style.CreatePen(Instance, new LineStyleDrawArgs(lineColor, lineWidth)))
                {
                    // Example: with a 1-pixel window-text pen, item bounds of (0, 0, 120, 24)
                    // shrink to (1, 1, 118, 22). The line then runs from x 1 to x 119 at y 12.
                    graphics.DrawLine(pen, bounds.Left, bounds.Top + bounds.Height / 2, bounds.Right, bounds.Top + bounds.Height / 2);
                }
            }
        }

        protected virtual Color LineColor
        {
            get { return DefaultLineColor; }
        }

        protected virtual float LineWidth
        {
            get { return DefaultLineWidth; }
        }
        #endregion
    }
}
