/*
 * Previews each DigitalAxisDisplayMode by drawing a real digital x axis. For every item, Draw
 * builds a temporary DigitalWaveformGraph and copies the edited axis's label colors onto it. It
 * then applies the mode being previewed and, for EndOnly, adds two end divisions.
 * CalculateLargestLabelWidth measures the end labels so the axis line can be narrowed to leave
 * room for them. DrawBackground separately fills the item with the owning graph's back color.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Manages editing a <see cref="DigitalAxisDisplayMode"/> value.
    /// </summary>
    /// <seealso cref="DigitalAxisDisplayMode"/>
    /// <seealso cref="PreviewDropDownEditor"/>
    internal class DigitalAxisDisplayModeEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Pixels trimmed from each side of the item bounds before the preview is drawn.
        /// </summary>
        private const int Padding = 2;

        private static readonly int MinWidth = 200;

        private static readonly Font DefaultLabelFont = new Font(FontFamily.GenericMonospace, 8f);
        private static readonly Color DefaultLabelForeColor = Color.LimeGreen;

        /// <summary>
        /// Each drop-down item is 32 pixels tall, leaving room for an axis line with labels under
        /// it.
        /// </summary>
        protected override int ItemHeight => 32;

        protected override int PreviewWidth => 134;

        protected override int EditorWidth => MinWidth;

        protected override TypeConverter ConverterFromTypeDescriptor => TypeDescriptor.GetConverter(typeof(DigitalAxisDisplayMode));

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            var backColor = Color.Empty;
            // The back color stays Color.Empty unless the instance resolves to a DigitalXAxis
            // whose owner is an IGraph. In that case the owner's BackColor is used.
            if (DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) is DigitalXAxis axis && axis.Owner != null && axis.Owner is IGraph graph)
            {
                var backGraph = axis.Owner;
                backColor = backGraph.BackColor;
            }

            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // The item must be a boxed DigitalAxisDisplayMode, because the cast is unconditional.
            DigitalAxisDisplayMode digitalAxisDisplayMode = (DigitalAxisDisplayMode)item;

            // scale previews down 2 pixels from border to give consistent padding
            bounds.Inflate(-Padding, -Padding);

            // Preview settings go onto this throwaway graph's axis, which is disposed after each
            // item, never onto the edited axis.
            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                DigitalXAxis digitalXAxis = graph.XAxis;
                // The axis is switched to custom-divisions mode before the EndOnly case adds its
                // custom divisions.
                digitalXAxis.Mode = DigitalAxisMode.CustomDivisions;

                DigitalXAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
                // Label colors are copied only when the edited axis is found; otherwise the new
                // graph's default colors remain.
                if (axis != null)
                {
                    digitalXAxis.MajorDivisions.LabelBackColor = axis.MajorDivisions.LabelBackColor;
                    digitalXAxis.MajorDivisions.LabelForeColor = axis.MajorDivisions.LabelForeColor;
                }

                digitalXAxis.DisplayMode = digitalAxisDisplayMode;

                switch (digitalAxisDisplayMode)
                {
                    // EndOnly shows a one-hour range starting at midnight. The major labels and
                    // ticks are hidden, and two custom divisions at the range minimum and maximum
                    // carry "h:mm tt" labels, such as 12:00 AM and 1:00 AM.
                    case DigitalAxisDisplayMode.EndOnly:
                        digitalXAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "h:mm tt");
                        digitalXAxis.MajorDivisions.LabelVisible = false;
                        digitalXAxis.MajorDivisions.TickVisible = false;
                        digitalXAxis.Range = new Range(new DateTime(1980, 1, 1, 0, 0, 0), TimeSpan.FromHours(1));

                        AxisCustomDivision cd1 = new AxisCustomDivision();
                        cd1.Value = digitalXAxis.Range.Minimum;
                        cd1.DisplayStyle = CustomDivisionDisplayStyle.ShowValue;
                        cd1.LabelFormat = digitalXAxis.MajorDivisions.LabelFormat;
                        cd1.TickColor = digitalXAxis.MajorDivisions.TickColor;
                        digitalXAxis.CustomDivisions.Add(cd1);

                        AxisCustomDivision cd2 = new AxisCustomDivision();
                        cd2.Value = digitalXAxis.Range.Maximum;
                        cd2.DisplayStyle = CustomDivisionDisplayStyle.ShowValue;
                        cd2.LabelFormat = digitalXAxis.MajorDivisions.LabelFormat;
                        cd2.TickColor = digitalXAxis.MajorDivisions.TickColor;
                        digitalXAxis.CustomDivisions.Add(cd2);

                        break;
                    // EndToEnd and any other mode keep the new graph's default range and major
                    // divisions.
                    case DigitalAxisDisplayMode.EndToEnd:
                        break;
                    default:
                        break;
                }

                // The widest of the formatted range-minimum and range-maximum labels decides how
                // far the axis line is shortened.
                int largestLabelWidth = CalculateLargestLabelWidth(graphics, bounds, graph);

                // Leave a little padding for the label.
                var availableBounds = new Rectangle(bounds.X + largestLabelWidth / 2,
                                                    bounds.Y,
                                                    bounds.Width - largestLabelWidth,
                                                    1);

                using (var tickBrush = new SolidBrush(digitalXAxis.MajorDivisions.LabelForeColor))
                {
                    // This one-pixel line, in the label fore color, forms the visible axis
                    // baseline.
                    graphics.FillRectangle(tickBrush, availableBounds);
                }

                // GetBounds sizes the axis area for a bottom position from the line bounds, and
                // Draw paints the axis into that area.
                Rectangle drawingBounds = digitalXAxis.GetBounds(graphics, availableBounds, XAxisPosition.Bottom);
                digitalXAxis.Draw(new ComponentDrawArgs(graphics, drawingBounds), XAxisPosition.Bottom);
            }
        }

        /// <summary>
        /// Calculates the largest label width with which the preview editor should draw the DigitalWaveformGraph.
        /// This width will be used to draw the line at a width that will
        /// all ow room for the largest label to completely draw, so that the
        /// preview editor doesn't cut off the end labels.
        /// </summary>
        private int CalculateLargestLabelWidth(Graphics graphics, Rectangle bounds, DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;

            // Both ends are formatted with the major-division label format, so under EndOnly they
            // use the date-time format set in Draw.
            string labelMaximum = xAxis.MajorDivisions.LabelFormat.FormatDouble(xAxis.Range.Maximum);
            string labelMinimum = xAxis.MajorDivisions.LabelFormat.FormatDouble(xAxis.Range.Minimum);

            // Passing bounds.Width as the layout width limits each measured label to the preview's
            // width.
            SizeF labelStringSizeMaximum = graphics.MeasureString(labelMaximum, xAxis.MajorDivisions.LabelFont, bounds.Width);
            SizeF labelStringSizeMinimum = graphics.MeasureString(labelMinimum, xAxis.MajorDivisions.LabelFont, bounds.Width);

            float maxWidthEitherLabel = Math.Max(labelStringSizeMaximum.Width, labelStringSizeMinimum.Width);

            // Convert.ToInt32 rounds to the nearest even integer at halves, so 29.5 becomes 30 and
            // 28.5 becomes 28.
            return Convert.ToInt32(maxWidthEitherLabel);
        }

        /// <summary>
        /// Returning false stops the property grid from painting a small value swatch beside the
        /// property.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
