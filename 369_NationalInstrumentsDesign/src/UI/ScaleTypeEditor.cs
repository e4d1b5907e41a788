using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides an interface for the <see cref="NationalInstruments.UI.Scale.ScaleType"/> to present a
    /// drop-down editor with images.
    /// </summary>
	internal abstract class ScaleTypeEditor : PreviewDropDownEditor
    {
        private const int Padding = 2;
        private const int TickLength = 5;
        private const int MinorTicks = 8;
        private const int SecondTick = 2;
        private const int FourthTick = 4;
        private const int FifthTick = 5;
        private const int SixthTick = 6;
        private const int SeventhTick = 7;
        private const int EightTick = 8;

        private static readonly Range XAxisLinearRange = new Range(0, 100);
        private static readonly Range XAxisLogRange = new Range(0, 100);

        /// <summary>
        /// Returns the <see cref="Color"/> to use for the axis label's foreground.
        /// </summary>
	    /// <param name="instance">The instance on which to retrieve the value.</param>
	    /// <returns>The <see cref="Color"/> to use for the axis label's foreground.</returns>
        protected abstract Color GetLabelForeColor(object instance);
	    /// <summary>
	    /// Returns the <see cref="Color"/> to use for the axis label's background.
	    /// </summary>
	    /// <param name="instance">The instance on which to retrieve the value.</param>
	    /// <returns>The <see cref="Color"/> to use for the axis label's background.</returns>
        protected abstract Color GetLabelBackColor(object instance);
	    /// <summary>
	    /// Returns the <see cref="Color"/> to use for the axis major ticks.
	    /// </summary>
	    /// <param name="instance">The instance on which to retrieve the value.</param>
	    /// <returns>The <see cref="Color"/> to use for the axis major ticks.</returns>
        protected abstract Color GetAxisMajorTickColor(object instance);
	    /// <summary>
	    /// Returns the <see cref="Color"/> to use for the axis minor ticks.
	    /// </summary>
	    /// <param name="instance">The instance on which to retrieve the value.</param>
	    /// <returns>The <see cref="Color"/> to use for the axis minor ticks.</returns>
        protected abstract Color GetAxisMinorTickColor(object instance);

        /// <summary>
        /// Gets the height of an item in the drop-down list.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 27; }
        }

        /// <summary>
        /// Gets the width of the preview for an item in the drop-down list.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return 134; }
        }

        /// <summary>
        /// Gets the width of the drop-down list editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return 195; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            // The drop-down items are the values the ScaleType converter reports.
            get { return TypeDescriptor.GetConverter(typeof(ScaleType)); }
        }

        /// <summary>
        /// Draw the static preview for an item in the drop-down list.
        /// </summary>
        protected override void DrawPreview(System.Drawing.Graphics graphics, Rectangle bounds, object item)
        {
            ScaleType scaleType = (ScaleType)item;
            int firstTick = 0;
            int secondTick = 0;
            int thirdTick = 0;
            int fourthTick = 0;
            // The width is split into eighths; linear ticks fall at eighths 2, 4, 6 and 8, and log
            // ticks at 2, 5, 7 and 8 to suggest a log spacing. For a 134 pixel width, padding is
            // 16, giving linear ticks at 32, 64, 96 and 128.
            int padding = (bounds.Width) / EightTick;
            switch (scaleType)
            {
                case ScaleType.Linear:
                    firstTick = padding * SecondTick;
                    secondTick = padding * FourthTick;
                    thirdTick = padding * SixthTick;
                    // Tick x positions are offsets from bounds.Left, and any scale
                    // type other than Linear or Log leaves all four ticks at offset zero.
                    fourthTick = padding * EightTick;
                    break;
                case ScaleType.Logarithmic:
                    firstTick = padding * SecondTick;
                    secondTick = padding * FifthTick;
                    thirdTick = padding * SeventhTick;
                    fourthTick = padding * EightTick;
                    break;
            }
            int startY = bounds.Top;
            int endY = bounds.Top + TickLength;
            Color majorTickColor = GetAxisMajorTickColor(Instance);
            Color minorTickColor = GetAxisMinorTickColor(Instance);
            // All four ticks are drawn with the minor tick color.
            using (Pen minorTickPen = new Pen(minorTickColor))
            {
                DrawTickMark(graphics, minorTickPen, new Point(bounds.Left + firstTick, startY), new Point(bounds.Left + firstTick, endY));
                DrawTickMark(graphics, minorTickPen, new Point(bounds.Left + secondTick, startY), new Point(bounds.Left + secondTick, endY));
                DrawTickMark(graphics, minorTickPen, new Point(bounds.Left + thirdTick, startY), new Point(bounds.Left + thirdTick, endY));
                DrawTickMark(graphics, minorTickPen, new Point(bounds.Left + fourthTick, startY), new Point(bounds.Left + fourthTick, endY));
            }
        }

        /// <summary>
        /// Draw an item in the drop-down list.
        /// </summary>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            ScaleType itemScaleType = (ScaleType)item;
            // Shrinks the item by Padding pixels on every side so neighbouring entries do not
            // touch.
            bounds.Inflate(-Padding, -Padding);
            switch (itemScaleType)
            {
                case ScaleType.Linear:
                    {
                        // A temporary XAxis is built for each draw and disposed once drawn; types
                        // other than Linear and Log draw nothing.
                        using (XAxis xAxis = new XAxis())
                        {
                            xAxis.Range = XAxisLinearRange;
                            SetAxisPropertiesAndDraw(g, bounds, xAxis);
                            break;
                        }
                    }
                case ScaleType.Logarithmic:
                    {
                        using (XAxis xAxis = new XAxis())
                        {
                            xAxis.Range = XAxisLogRange;
                            xAxis.ScaleType = ScaleType.Logarithmic;
                            SetAxisPropertiesAndDraw(g, bounds, xAxis);
                            break;
                        }
                    }
            }
        }

        private void DrawTickMark(Graphics graphics, Pen pen, Point startPoint, Point endPoint)
        {
            graphics.DrawLine(pen, startPoint, endPoint);
        }

        private void SetAxisPropertiesAndDraw(Graphics g, Rectangle bounds, XAxis xaxis)
        {
            xaxis.MinorDivisions.TickVisible = true;

            Color majorTickColor = GetAxisMajorTickColor(Instance);
            Color minorTickColor = GetAxisMinorTickColor(Instance);

            xaxis.MinorDivisions.TickColor = minorTickColor;
            xaxis.MajorDivisions.TickColor = majorTickColor;

            Color foreColor = GetLabelForeColor(Instance);
            Color backColor = GetLabelBackColor(Instance);

            xaxis.MajorDivisions.LabelForeColor = foreColor;
            xaxis.MajorDivisions.LabelBackColor = backColor;

            // The axis is drawn first, and the black line along the top edge is drawn over it.
            xaxis.Draw(new ComponentDrawArgs(g, bounds), XAxisPosition.Bottom);

            //Draw z-plane
            using (Pen pen = new Pen(Color.Black))
            {
                g.DrawLine(pen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
            }

        }
	}
}
