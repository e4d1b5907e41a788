/*
 * Draws each CustomDivisionDisplayStyle choice in the drop-down as a small sample: a short tick
 * with a centered label under it. Both are colored from the ScaleCustomDivision being edited.
 * DrawBackground fills the item with the back color taken from that division. Draw then calls
 * DrawTick before DrawLabel, so the label's filled box is painted after the tick.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Manages editing a <see cref="CustomDivisionDisplayStyle"/> value.
    /// </summary>
    /// <seealso cref="CustomDivisionDisplayStyle"/>
    /// <seealso cref="PreviewDropDownEditor"/>
    internal class CustomDivisionDisplayStyleEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Sample text shown for the ShowValue item.
        /// </summary>
        private const string NumericText = "10";
        /// <summary>
        /// Sample text shown for the ShowText item.
        /// </summary>
        private const string LabelText = "Text";
        
        private static readonly Font LabelFont = Control.DefaultFont;
        private static readonly int MinWidth = 120;

        protected override int ItemHeight => 24;

        protected override int EditorWidth => MinWidth;

        protected override TypeConverter ConverterFromTypeDescriptor => TypeDescriptor.GetConverter(typeof(CustomDivisionDisplayStyle));

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromCustomDivision(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Draw paints nothing when the instance cannot be resolved to a ScaleCustomDivision.
            ScaleCustomDivision division = DesignUtility.GetInstanceOfType(Instance, typeof(ScaleCustomDivision)) as ScaleCustomDivision;
            if (division != null)
            {
                Color tickColor = division.TickColor;
                Color labelBackColor = division.LabelBackColor;
                Color labelForeColor = division.LabelForeColor;
                // The item must be a boxed CustomDivisionDisplayStyle, because the cast is
                // unconditional.
                CustomDivisionDisplayStyle displayStyle = (CustomDivisionDisplayStyle)item;
                DrawTick(graphics, tickColor, bounds);
                DrawLabel(graphics, bounds, displayStyle, labelBackColor, labelForeColor);
            }
        }

        private void DrawTick(Graphics graphics, Color tickColor, Rectangle bounds)
        {
            using (Pen pen = new Pen(tickColor))
            {
                // The tick is a vertical line at the horizontal center spanning the top quarter of
                // the item. For Y=0 and height 24 it runs from y 0 to 6.
                graphics.DrawLine(pen, bounds.X + bounds.Width / 2, bounds.Y, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 4);
            }
        }

        private void DrawLabel(Graphics graphics, Rectangle bounds, CustomDivisionDisplayStyle displayStyle, Color labelBackColor, Color labelForeColor)
        {
            string labelText = String.Empty;
            // This is the gap between the tick's end and the label; a height of 24 gives 3.
            int labelOffset = bounds.Height / 8;
            switch (displayStyle)
            {
                case CustomDivisionDisplayStyle.ShowText:
                    labelText = LabelText;
                    break;
                case CustomDivisionDisplayStyle.ShowValue:
                    labelText = NumericText;
                    break;
                // Any other style keeps the text empty, so no sample text is drawn.
                default:
                    break;
            }

            // Calculate the bounds and offset for the center of the sample.
            SizeF size = graphics.MeasureString(labelText, LabelFont);
            // This centers the label horizontally. With X=0, width 120 and text 20 wide, x = 60 -
            // 10 = 50.
            float x = bounds.X + bounds.Width / 2.0f - size.Width / 2.0f;
            // The label top is placed below the tick plus the offset. With Y=0 and height 24, y =
            // 6 + 3 = 9.
            float y = bounds.Y + bounds.Height / 4 + labelOffset;
            PointF offset = new PointF(x, y);

            using (Brush brush = new SolidBrush(labelBackColor))
            {
                // The back color is filled first, so the text drawn next appears on top of its
                // box.
                graphics.FillRectangle(brush, new RectangleF(offset, size));
            }
            using (Brush brush = new SolidBrush(labelForeColor))
            {
                graphics.DrawString(labelText, LabelFont, brush, new PointF(x, y));
            }
        }
    }
}
