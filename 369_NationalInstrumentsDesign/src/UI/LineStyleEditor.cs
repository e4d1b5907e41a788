/*
 * Drop-down preview editors for LineStyle values. Each choice is drawn as a horizontal line
 * through the middle of its item, over a background in the graph's plot-area color. The line uses
 * a color and width that subclasses can override. XYRangeAnnotationRangeLineStyleEditor replaces
 * the default color with the annotation's RangeLineColor when the edited instance resolves to an
 * XYRangeAnnotation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class LineStyleEditor : PreviewDropDownEditor
    {
        private const float DefaultLineWidth = 1.0f;
        private static readonly Color DefaultLineColor = Color.LimeGreen;

        /// <summary>
        /// Size values handed to the base editor: each preview item is 24 high and the editor is
        /// 120 wide.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 24; }
        }

        protected override int EditorWidth
        {
            get { return 120; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(LineStyle)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics,
                bounds,
                GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }    
    
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Color lineColor = this.LineColor;
            float lineWidth = this.LineWidth;
            // Inflating by the negative system pen width shrinks each side by that amount. With
            // width 1, a 120x24 item becomes 118x22.
            bounds = Rectangle.Inflate(
                bounds, 
                (int)-System.Drawing.SystemPens.WindowText.Width, 
                (int)-System.Drawing.SystemPens.WindowText.Width);
            // Items that are not LineStyle values draw nothing over the background.
            LineStyle ls = item as LineStyle;
            if (ls != null)
            {
                using (Pen pen = ls.CreatePen(
                    Instance, 
                    new LineStyleDrawArgs(lineColor, lineWidth)))
                {
                    // The y coordinate uses integer division. With Top 1 and Height 22, the line
                    // is drawn at y 12.
                    graphics.DrawLine(
                        pen, 
                        bounds.Left, 
                        bounds.Top + bounds.Height / 2, 
                        bounds.Right, 
                        bounds.Top + bounds.Height / 2);
                }
            }
        }

        protected virtual Color LineColor
        {
            get
            {
                return DefaultLineColor;
            }
        }

        protected virtual float LineWidth
        {
            get
            {
                return DefaultLineWidth;
            }
        }
    }

    internal class XYRangeAnnotationRangeLineStyleEditor : LineStyleEditor
    {
        protected override Color LineColor
        {
            get
            {
                Color color = base.LineColor;
                // GetInstanceOfType lets Instance be the annotation itself or a provider or
                // context that yields one. Otherwise the default LimeGreen is kept.
                XYRangeAnnotation xyRangeAnnotation = 
                    DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) 
                        as XYRangeAnnotation;
                if (xyRangeAnnotation != null)
                {
                    color = xyRangeAnnotation.RangeLineColor;
                }
                return color;
            }
        }
    }
}
