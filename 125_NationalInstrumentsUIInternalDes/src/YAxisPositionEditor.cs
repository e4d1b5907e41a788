using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an IList of appropriate axis positions to be used by the drop-down editor.
    /// </summary>
    internal class YAxisPositionEditor : PreviewDropDownEditor
    {
        #region Protected Fields
        /// <summary>
        /// Inset applied on every side when ShrinkRectangle is true, and the extra width used
        /// between captions.
        /// </summary>
        protected const int Padding = 2;
        private const int HorizontalPreviewCaptionHeight = 4;
        private const int VerticalPreviewCaptionHeight = 4;
        /// <summary>
        /// Also the width reserved for the axis strip beside the plot area, so ticks and plot do
        /// not overlap.
        /// </summary>
        private const int MajorTickLength = 6;
        #endregion

		#region Protected Properties

		protected override int ItemHeight
		{
            // Item height and widths are fixed pixel sizes for the drop-down layout.
            get { return 65; }
		}

        protected override int PreviewWidth
        {
            get { return 90; }
        }

        protected override int EditorWidth
        {
            get { return 150; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(YAxisPosition)); }
        }

        /// <summary>
        /// Derived editors return false to draw across the full item bounds.
        /// </summary>
        protected virtual bool ShrinkRectangle
        {
            get { return true; }
        }

        protected virtual Color AmbientCaptionBackColor
        {
            get
            {
                Color captionBackColor;
                YAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
                // Assumes the instance resolves to a YAxis with a caption color; a null axis
                // throws here.
                captionBackColor = axis.CaptionBackColor;
                // When the axis caption color equals the owner's background it would not stand
                // out, so the owner's caption color is used.
                if ((axis.Owner != null) && (axis.Owner.BackColor == captionBackColor))
                    captionBackColor = axis.Owner.CaptionBackColor;
                return captionBackColor;
            }
        }
        #endregion

        #region Base class override methods
        /// <summary>
        /// Draws the background of the preview when the drop down is opened.
        /// </summary>
        /// <param name="graphics">Graphics object to draw the background.</param>
        /// <param name="bounds">Bounds of the area in which the background needs to be drawn.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
        }

        /// <summary>
        /// Draws a single item in the drop down list.
        /// </summary>
        /// <param name="graphics">Graphics object to draw the item.</param>
        /// <param name="bounds">Bounding rectangle in which to draw the item.</param>
        /// <param name="item">Current item to draw.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            YAxisPosition position = (YAxisPosition)item;
            DrawPlotAndAxis(position, graphics, bounds);
        }

        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            // Values outside Left, Right and Both draw no caption preview.
            switch ((YAxisPosition)item)
            {
                case YAxisPosition.Left:
                    // caption(s)
                    GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Left, AmbientCaptionBackColor,
                        bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
                    break;
                case YAxisPosition.Right:
                    // caption(s)
                    GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Right, AmbientCaptionBackColor,
                        bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
                    break;
                case YAxisPosition.LeftRight:
                    // caption(s)
                    GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Left, AmbientCaptionBackColor,
                        bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
                    GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Right, AmbientCaptionBackColor,
                        bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
                    break;
            }
        }

        /// <summary>
        /// Draws the plot and axis in the designated places based on the axisPosition
        /// </summary>
        /// <param name="axisPosition">Position of the axis and where to draw it.</param>
        /// <param name="graphics">Graphics object to draw the plot and axis.</param>
        /// <param name="bounds">Client area to draw the plot.</param>
        protected virtual void DrawPlotAndAxis(YAxisPosition axisPosition, Graphics graphics, Rectangle bounds)
        {
            int tickLength = MajorTickLength;
            // Shrinks each side by Padding, e.g. a 90x65 item becomes 86x61.
            if (this.ShrinkRectangle)
                bounds.Inflate(-Padding, -Padding);

            switch (axisPosition)
            {
                case YAxisPosition.Left:
                    // A left axis takes the first tickLength pixels; the plot fills the rest, e.g.
                    // X 2, width 86 gives a plot at X 8, width 80.
                    Rectangle plotBounds = new Rectangle(bounds.X + tickLength, bounds.Y,
                        bounds.Width - tickLength, bounds.Height);
                    DrawPlotArea(graphics, plotBounds);
                    using (YAxis axis = new YAxis())
                    {
                        SetAxisProperties(axis);
                        axis.Draw(new ComponentDrawArgs(graphics,
                            new Rectangle(bounds.X, bounds.Y, tickLength, bounds.Height)),
                            YAxisPosition.Left);
                    }
                    break;
                case YAxisPosition.Right:
                    // The plot gives up the last tickLength pixels, and the axis is drawn just
                    // past its right edge.
                    bounds.Width -= tickLength;
                    DrawPlotArea(graphics, bounds);
                    using (YAxis axis = new YAxis())
                    {
                        SetAxisProperties(axis);
                        axis.Draw(new ComponentDrawArgs(graphics,
                            new Rectangle(bounds.Right, bounds.Y, tickLength, bounds.Height)),
                            YAxisPosition.Right);
                    }
                    break;
                case YAxisPosition.LeftRight:
                    // Removes tickLength from each side, e.g. width 86 becomes 74, leaving a strip
                    // for an axis on either side.
                    bounds.Inflate(-tickLength, 0);
                    DrawPlotArea(graphics, bounds);
                    using (YAxis axis = new YAxis())
                    {
                        SetAxisProperties(axis);
                        axis.Draw(new ComponentDrawArgs(graphics,
                            new Rectangle(bounds.X - tickLength, bounds.Y, tickLength, bounds.Height)),
                            YAxisPosition.Left);
                        axis.Draw(new ComponentDrawArgs(graphics,
                            new Rectangle(bounds.Right, bounds.Y, tickLength, bounds.Height)),
                            YAxisPosition.Right);
                    }
                    break;
            }
        }

        /// <summary>
        /// Clips and draws a white rectangle for the plot area.
        /// </summary>
        private void DrawPlotArea(Graphics graphics, Rectangle bounds)
        {
            // Clipping keeps the plot area fill inside its rectangle.
            using (GraphicsScope.CreateClipScope(graphics, bounds))
            {
                GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
            }
        }

        /// <summary>
        /// ResetS the Y axis properties when drawing the picture in the editor so that the axis labels will show
        /// </summary>
        /// <param name="yaxis"></param>
        private static void SetAxisProperties(YAxis yaxis)
        {
            // A fixed range and tick settings give every preview item the same tick pattern
            // whatever the real axis holds; labels are hidden to fit the narrow strip.
            yaxis.Range = AxisRange;
            yaxis.AutoSpacing = true;
            yaxis.MajorDivisions.LabelVisible = false;
            yaxis.AutoMinorDivisionFrequency = 4;
            yaxis.MinorDivisions.TickVisible = true;
            yaxis.MajorDivisions.TickLength = MajorTickLength;
        }
        /// <summary>
        /// Shared by every preview axis and assigned in SetAxisProperties.
        /// </summary>
        private static readonly Range AxisRange = new Range(0, 20);
        #endregion
    }
}
