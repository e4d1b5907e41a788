/*
 * Drop-down editor base that previews ScaleType choices in two ways. Draw renders a real XAxis,
 * linear or logarithmic, into each item row. DrawPreview sketches four short ticks whose spacing
 * hints at the scale. Every color comes from the four abstract getters, called with the base
 * editor's Instance, so each subclass picks colors for the object being edited. Both paths cast
 * the item to ScaleType and switch on it; a value that matches neither case leaves Draw drawing
 * nothing and leaves DrawPreview drawing all four ticks at x = 0.
 */
using System;
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class ScaleTypeEditor: NationalInstruments.Internal.Design.PreviewDropDownEditor
    {
        /// <summary>
        /// Ranges given to the temporary XAxis in Draw, one for each scale type; both span 0 to
        /// 100.
        /// </summary>
        internal static readonly Range XAxisLinearRange = new Range(0, 100);
        internal static readonly Range XAxisLogRange = new Range(0, 100);
        /// <summary>
        /// Draw shrinks each item's bounds by this much on every side, so a row 27 high is drawn 23
        /// high.
        /// </summary>
        internal const int Padding = 2;
        /// <summary>
        /// Height in pixels of each preview tick, measured down from bounds.Top.
        /// </summary>
        private const int TickLength = 5;
        /// <summary>
        /// Number of equal slots the preview width is split into; the tick constants below are slot
        /// multipliers, not pixels.
        /// </summary>
        private const int MinorTicks = 8;
        private const int SecondTick = 2;
        private const int FourthTick = 4;
        private const int FifthTick = 5;
        private const int SixthTick = 6;
        private const int SeventhTick = 7;
        private const int EightTick = 8;
        
        protected abstract Color GetLabelForeColor(object instance);
        protected abstract Color GetLabelBackColor(object instance);
        protected abstract Color GetAxisMajorTickColor(object instance);
        protected abstract Color GetAxisMinorTickColor(object instance);

        /// <summary>
        /// Pixel sizes that the base drop-down editor uses to lay out rows, the preview box and the
        /// drop-down.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 27; }
        }

        protected override int PreviewWidth
        {
            get { return 134; }
        }

        protected override int EditorWidth
        {
            get { return 195; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(ScaleType)); }
        }

        protected override void DrawPreview(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {
            ScaleType scaleType = (ScaleType)item;
            int x1 = 0;
            int x2 = 0;
            int x3 = 0;
            int x4 = 0;
            //Dividing the width of the axis into MinorTicks equal slots.
            int ticksWidth = bounds.Width / MinorTicks;

            // Example: for a bounds 134 wide, ticksWidth = 134 / 8 = 16 by integer division.
            // Linear puts ticks at 32, 64, 96 and 128, with even gaps of 32. Logarithmic puts them
            // at 32, 80, 112 and 128, with gaps of 48, 32 and 16 that shrink to the right like a
            // log scale.
            switch (scaleType)
            {
                case ScaleType.Linear:
                    x1 = ticksWidth * SecondTick;
                    x2 = ticksWidth * FourthTick;
                    x3 = ticksWidth * SixthTick;
                    x4 = ticksWidth * EightTick;
                    break;
                case ScaleType.Logarithmic:
                    x1 = ticksWidth * SecondTick;
                    x2 = ticksWidth * FifthTick;
                    x3 = ticksWidth * SeventhTick;
                    x4 = ticksWidth * EightTick;
                    break;
            }
            int y1 = bounds.Top;
            int y2 = bounds.Top + TickLength;
            // All four preview ticks use the minor tick color; the major tick color isn't read
            // here.
            Color axisColor = GetAxisMinorTickColor(Instance);
            using (Pen pen = new Pen(axisColor))
            {
                DrawTickMark(graphics, pen, new Point(x1, y1), new Point(x1, y2));
                DrawTickMark(graphics, pen, new Point(x2, y1), new Point(x2, y2));
                DrawTickMark(graphics, pen, new Point(x3, y1), new Point(x3, y2));
                DrawTickMark(graphics, pen, new Point(x4, y1), new Point(x4, y2));
            }
            
        }

        protected override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, object item)
        {
            ScaleType scaleType = (ScaleType)item;
            // bounds is a struct passed by value, so this inset affects only this call.
            bounds.Inflate(-Padding, -Padding);
            switch (scaleType)
            {
                case ScaleType.Linear:
                    // A new XAxis is built for each item and disposed once drawn. The linear case
                    // keeps the axis's default scale type, and only the logarithmic case sets
                    // ScaleType.
                    using (XAxis xAxis = new XAxis())
                    {
                        xAxis.Range = XAxisLinearRange;
                        SetAxisPropertiesAndDraw(g, bounds, xAxis);
                    }
                    break;
                case ScaleType.Logarithmic:
                    using (XAxis xAxis = new XAxis())
                    {
                        xAxis.Range = XAxisLogRange;
                        xAxis.ScaleType = ScaleType.Logarithmic;
                        SetAxisPropertiesAndDraw(g, bounds, xAxis);
                    }
                    break;
            }
        }

        private static void DrawTickMark(
            System.Drawing.Graphics graphics,
            System.Drawing.Pen pen,
            System.Drawing.Point startPoint,
            System.Drawing.Point endPoint)
        {
            graphics.DrawLine(pen, startPoint, endPoint);
        }

        /// <summary>
        /// Copies the tick and label colors from the subclass getters onto the axis, draws the axis
        /// within bounds, then draws a black line along the top edge of bounds. The colors must be
        /// set before xaxis.Draw because that call paints with the axis's current settings.
        /// </summary>
        private void SetAxisPropertiesAndDraw(Graphics g, Rectangle bounds, XAxis xaxis)
        {
            // Displaying Minor tick marks
            xaxis.MinorDivisions.TickVisible = true;
            //Setting Major Tick color 
            Color majorDivisionsColor = GetAxisMajorTickColor(Instance);
            // Setting the Minor Tick color
            Color minorDivisionsColor = GetAxisMinorTickColor(Instance);
            xaxis.MinorDivisions.TickColor = minorDivisionsColor;
            xaxis.MajorDivisions.TickColor = majorDivisionsColor;
			//Setting Major Label Foreground and Background color
            Color labelFore = GetLabelForeColor(Instance);
			Color labelBack = GetLabelBackColor(Instance);
            xaxis.MajorDivisions.LabelForeColor = labelFore;
            xaxis.MajorDivisions.LabelBackColor = labelBack;
			xaxis.Draw(new ComponentDrawArgs(g, bounds), XAxisPosition.Bottom);
			// Drawing a black line on the Graph Area to separate
			// the Graph and the editor.
			using (Pen pen = new Pen(Color.Black))
			{
				// Runs the full width of the padded bounds at its top edge, so the line sits
				// inside the 2-pixel padding.
				g.DrawLine(pen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
			}
        }
    }

}
