/*
 * Drop-down editor that previews each custom division display style on 24-pixel-high items in a
 * 120-pixel-wide editor, over the custom division's back color. For each item, Draw reads the tick
 * and label colors from the ScaleCustomDivision found from the edited instance. It draws a short
 * vertical tick at the top center and, below it, a sample label on a filled background. The label
 * text is "10" for ShowValue, "Text" for ShowText, and empty for any other style. Nothing is drawn
 * when no custom division is found.
 */
using System;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class CustomDivisionDisplayStyleEditor : PreviewDropDownEditor
    {
        private const string NumericText = "10";
        private const string LabelText = "Text";

        private static readonly Font LabelFont = System.Windows.Forms.Control.DefaultFont;
        public CustomDivisionDisplayStyleEditor()
            : base()
        {
        }

        protected override int ItemHeight
        {
            get
            {
                return 24;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 120;
            }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(CustomDivisionDisplayStyle));
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromCustomDivision(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            ScaleCustomDivision customDivision = DesignUtility.GetInstanceOfType(Instance, typeof(ScaleCustomDivision)) as ScaleCustomDivision;
            if (customDivision != null)
            {
                Color tickColor = customDivision.TickColor;
                Color backColor = customDivision.LabelBackColor;
                Color foreColor = customDivision.LabelForeColor;
                // Each list item is expected to be a CustomDivisionDisplayStyle value; the tick is
                // drawn before the label.
                CustomDivisionDisplayStyle displayStyle = (CustomDivisionDisplayStyle)item;

                DrawTick(graphics, tickColor, bounds);
                DrawLabel(graphics, bounds, displayStyle, backColor, foreColor);
            }
        }

        private static void DrawTick(Graphics graphics, Color tickColor, Rectangle bounds)
        {
            using (Pen tickPen = new Pen(tickColor))
            {
                // The tick runs down the horizontal center from the top of the bounds for a
                // quarter of the height. With 24-pixel bounds, integer division gives a line from
                // Y to Y+6.
                graphics.DrawLine(tickPen, bounds.X + bounds.Width / 2, bounds.Y, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 4);
            }
        }

        private static void DrawLabel(Graphics graphics, Rectangle bounds, CustomDivisionDisplayStyle displayStyle, Color labelBackColor, Color labelForeColor)
        {
            // Styles other than ShowValue and ShowText keep this empty text.
            string text = String.Empty;
            // This is the gap between the tick's end and the label, using integer division. For a
            // height of 24 it is 3, so the label's top is at Y+6+3, which is Y+9.
            int offset = bounds.Height / 8;

            switch (displayStyle)
            {
                case CustomDivisionDisplayStyle.ShowValue:
                    text = NumericText;
                    break;
                case CustomDivisionDisplayStyle.ShowText:
                    text = LabelText;
                    break;
            }
            SizeF size = graphics.MeasureString(text, LabelFont);
            // Centers the label horizontally: with X 0, width 120 and a measured text width of 20,
            // x is 60 minus 10, which is 50.
            float x = bounds.X + bounds.Width / 2f - size.Width / 2;
            float y = bounds.Y + bounds.Height / 4 + offset;
            PointF location = new PointF(x, y);

            // The background is filled at the measured text size before the text is drawn, so the
            // text appears on top of it.
            using (SolidBrush labelSolidBrush = new SolidBrush(labelBackColor))
            {
                // Fill a background color for the label
                graphics.FillRectangle(labelSolidBrush, new RectangleF(location, size));
            }
            using (SolidBrush labelForeSolidBrush = new SolidBrush(labelForeColor))
            {
                // Paint the label bounded by the preview value
                graphics.DrawString(text, LabelFont, labelForeSolidBrush, new PointF(x, y));
            }
        }
    }
}
