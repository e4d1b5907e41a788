/*
 * Drop-down editor for NumericScalePosition values. Draw paints each list item as a real miniature
 * axis, and DrawPreview paints the collapsed preview as plain tick lines in the pointer's fore
 * color. Both methods test the same side bits of the position value. Draw uses the two masks to
 * pick one axis type, while DrawPreview handles horizontal and vertical bits independently.
 * ConfigureAxis gives every miniature axis the same fixed range and divisions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class NumericScalePositionEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// With the divisions set in ConfigureAxis, this range gives major ticks at 0, 10 and 20
        /// and minor ticks every 2.5.
        /// </summary>
        private static readonly Range PreviewRange = new Range(0.0, 20.0);
        private const int PreviewScaleSize = 6;
        private const int PreviewPadding = 2;
        private const int PreviewPaintValueTickLength = 4;
        private const int PreviewPaintValueTickInterval = 4;

        // Bits of the scale position, named by the side of the preview they are drawn on.
        private const int PreviewBottomFlag = 1;
        private const int PreviewTopFlag = 2;
        private const int PreviewLeftFlag = 4;
        private const int PreviewRightFlag = 8;
        /// <summary>
        /// Each mask is tested against the position's int value, and any nonzero result means at
        /// least one of that orientation's sides is set.
        /// </summary>
        private const int HorizontalPositionMask = PreviewTopFlag | PreviewBottomFlag;
        private const int VerticalPositionMask = PreviewLeftFlag | PreviewRightFlag;

        protected override int ItemHeight
        {
            get { return 65; }
        }

        protected override int PreviewWidth
        {
            get { return 65; }
        }

        protected override int EditorWidth
        {
            get { return 150; }
        }

        /// <summary>
        /// The drop-down gets its converter for NumericScalePosition values from TypeDescriptor.
        /// </summary>
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(NationalInstruments.UI.NumericScalePosition));
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromControl(Instance));
        }

        /// <summary>
        /// Shrinks the bounds by 2 px on every side. For example, bounds of (0, 0, 65, 65) become
        /// (2, 2, 61, 61), and each axis is then drawn in a 6 px strip along the chosen edge.
        /// </summary>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            if (item is NumericScalePosition)
            {
                NumericScalePosition position = (NumericScalePosition)item;
                bounds.Inflate(-PreviewPadding, -PreviewPadding);
                // The vertical bits are tested first, so a value with both left/right and
                // top/bottom bits draws only the Y axis here, while DrawPreview draws both.
                if (((int)position & VerticalPositionMask) > 0)
                {
                    // One configured axis is drawn on each selected side and is disposed once the
                    // block ends.
                    using (YAxis axis = new YAxis())
                    {
                        ConfigureAxis(axis);

                        if (((int)position & PreviewLeftFlag) > 0)
                        {
                            Rectangle axisBounds = new Rectangle(bounds.X, bounds.Y, PreviewScaleSize, bounds.Height);
                            axis.Draw(new ComponentDrawArgs(g, axisBounds), YAxisPosition.Left);
                        }

                        if (((int)position & PreviewRightFlag) > 0)
                        {
                            Rectangle axisBounds = new Rectangle(bounds.Right - PreviewScaleSize, bounds.Y, PreviewScaleSize, bounds.Height);
                            axis.Draw(new ComponentDrawArgs(g, axisBounds), YAxisPosition.Right);
                        }
                    }
                }
                else if (((int)position & HorizontalPositionMask) > 0)
                {
                    using (XAxis axis = new XAxis())
                    {
                        ConfigureAxis(axis);

                        if (((int)position & PreviewTopFlag) > 0)
                        {
                            Rectangle axisBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, PreviewScaleSize);
                            axis.Draw(new ComponentDrawArgs(g, axisBounds), XAxisPosition.Top);
                        }

                        if (((int)position & PreviewBottomFlag) > 0)
                        {
                            Rectangle axisBounds = new Rectangle(bounds.X, bounds.Bottom - PreviewScaleSize, bounds.Width, PreviewScaleSize);
                            axis.Draw(new ComponentDrawArgs(g, axisBounds), XAxisPosition.Bottom);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tick lines take the pointer's ForeColor, or SystemColors.WindowText when the instance is
        /// not an INumericPointer. Any item that is not a NumericScalePosition goes to the base
        /// preview.
        /// </summary>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            if (item is NumericScalePosition)
            {
                NumericScalePosition position = (NumericScalePosition)item;
                GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromControl(Instance));
                Color painterValueColor = Color.Empty;

                if (Instance is INumericPointer)
                {
                    INumericPointer numericPointer = (INumericPointer)Instance;
                    painterValueColor = numericPointer.ForeColor;
                }
                else
                {
                    painterValueColor = SystemColors.WindowText;
                }

                // These two tests are independent, so a position with both horizontal and vertical
                // bits gets ticks on all of its sides.
                if (((int)position & HorizontalPositionMask) > 0)
                {
                    DrawHorizontalPaintValuePreview(graphics, bounds, position, painterValueColor);
                }

                if (((int)position & VerticalPositionMask) > 0)
                {
                    DrawVerticalPaintValuePreview(graphics, bounds, position, painterValueColor);
                }
            }
            else
            {
                base.DrawPreview(graphics, bounds, item);
            }
        }

        private void DrawHorizontalPaintValuePreview(Graphics g, Rectangle bounds, NumericScalePosition position, Color tickColor)
        {
            using (Pen pen = new Pen(tickColor))
            {
                // Starting at Left plus Width mod 4 places every tick a multiple of 4 px before
                // Right. For example, Left 0 and Width 65 give ticks at 1, 5, ..., 61, and the
                // loop stops before reaching 65.
                int left = bounds.Left + (bounds.Width % PreviewPaintValueTickInterval);
                for (int x = left; x < bounds.Right; x += PreviewPaintValueTickInterval)
                {
                    // Top ticks hang 4 px down from Y, and bottom ticks rise 4 px up from Bottom.
                    if (((int)position & PreviewTopFlag) > 0)
                    {
                        Point start = new Point(x, bounds.Y);
                        Point end = new Point(x, bounds.Y + PreviewPaintValueTickLength);
                        g.DrawLine(pen, start, end);
                    }

                    if (((int)position & PreviewBottomFlag) > 0)
                    {
                        Point start = new Point(x, bounds.Bottom);
                        Point end = new Point(x, bounds.Bottom - PreviewPaintValueTickLength);
                        g.DrawLine(pen, start, end);
                    }
                }
            }
        }

        private void DrawVerticalPaintValuePreview(Graphics g, Rectangle bounds, NumericScalePosition position, Color tickColor)
        {
            using (Pen pen = new Pen(tickColor))
            {
                // This uses the same alignment as the horizontal case, but with Height and Bottom:
                // ticks land at multiples of 4 px above Bottom.
                int top = bounds.Top + (bounds.Height % PreviewPaintValueTickInterval);
                for (int y = top; y < bounds.Bottom; y += PreviewPaintValueTickInterval)
                {
                    if (((int)position & PreviewLeftFlag) > 0)
                    {
                        Point start = new Point(bounds.Left, y);
                        Point end = new Point(bounds.Left + PreviewPaintValueTickLength, y);
                        g.DrawLine(pen, start, end);
                    }

                    if (((int)position & PreviewRightFlag) > 0)
                    {
                        Point start = new Point(bounds.Right, y);
                        Point end = new Point(bounds.Right - PreviewPaintValueTickLength, y);
                        g.DrawLine(pen, start, end);
                    }
                }
            }
        }

        /// <summary>
        /// Auto spacing is turned off and labels are hidden, so the 6 px strip shows only ticks.
        /// Those ticks come from the fixed base, the intervals and the 0 to 20 range set here.
        /// </summary>
        private void ConfigureAxis(Axis axis)
        {
            axis.AutoSpacing = false;

            axis.MajorDivisions.Base = 0;
            axis.MajorDivisions.Interval = 10;
            axis.MajorDivisions.LabelVisible = false;
            axis.MajorDivisions.TickLength = 6;

            axis.MinorDivisions.Base = 0;
            axis.MinorDivisions.Interval = 2.5;
            axis.MinorDivisions.TickVisible = true;

            axis.Range = PreviewRange;
        }
    }
}
