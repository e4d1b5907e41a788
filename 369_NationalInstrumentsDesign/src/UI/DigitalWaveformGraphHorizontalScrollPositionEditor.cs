using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An editor that shows <see cref="HorizontalScrollPosition"/>'s in the drop-down.
    /// </summary>
    internal class DigitalWaveformGraphHorizontalScrollPositionEditor : PreviewDropDownEditor
    {
        #region Private Data Members

        /// <summary>The padding.</summary>
        private const int Padding = 2;

        #endregion

        #region PreviewDropDownEditor Overrides

        /// <summary>Gets the height of each item.</summary>
        /// <value>The height of each item.</value>
        protected override int ItemHeight
        {
            get
            {
                // Items are as tall as the vertical editor's, so both previews keep the same
                // proportions.
                return 80;
            }
        }

        /// <summary>Gets the width of the preview.</summary>
        /// <value>The width of the preview.</value>
        protected override int PreviewWidth
        {
            get
            {
                return 100;
            }
        }

        /// <summary>Gets the editor width.</summary>
        /// <value>The editor width.</value>
        protected override int EditorWidth
        {
            get
            {
                return 180;
            }
        }

        /// <summary>Gets the converter from the type descriptor.</summary>
        /// <value>The converter from the type descriptor.</value>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(HorizontalScrollPosition));
            }
        }

        /// <summary>
        /// Draws the back ground.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            Color controlBackColor = Color.Empty;
            IDigitalWaveformGraph digitalWaveformGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
            if (digitalWaveformGraph != null)
            {
                controlBackColor = digitalWaveformGraph.BackColor;
            }
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, controlBackColor);
        }

        /// <summary>
        /// Draws the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            HorizontalScrollPosition scrollPosition = (HorizontalScrollPosition)item;
            // The item uses the system's real scroll bar height, while DrawPreview scales the
            // height to a third of its box.
            int scrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
            // Shrinks the box by 2 on every side; an 80-high item becomes 76 high after the
            // 2-pixel padding on top and bottom.
            bounds.Inflate(-Padding, -Padding);
            DrawScrollBarAndPlotArea(graphics, bounds, scrollPosition, scrollBarHeight);
        }

        /// <summary>
        /// Draws the scroll bar and the plot area.
        /// </summary>
        /// <param name="graphics"> The <see cref="T:System.Drawing.Graphics"/> to draw into. </param>
        /// <param name="bounds"> The bounds where to draw. </param>
        /// <param name="scrollPosition"> The scroll position to draw. </param>
        /// <param name="scrollBarHeight"> Height of the scroll bar. </param>
        private void DrawScrollBarAndPlotArea(Graphics graphics, Rectangle bounds, HorizontalScrollPosition scrollPosition, int scrollBarHeight)
        {
            Rectangle plotBounds = bounds;
            IDigitalWaveformGraph digitalWaveformGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
            if (digitalWaveformGraph != null)
            {
                ScrollBarStyle scrollBarStyle = digitalWaveformGraph.ScrollBarStyle;

                Rectangle leftArrowBox = Rectangle.Empty;
                Rectangle rightArrowBox = Rectangle.Empty;
                Rectangle horizontalScrollBarBounds = Rectangle.Empty;

                // Only Top and Bottom are laid out; any other value leaves all three boxes empty
                // and the plot area fills the whole bounds.
                switch (scrollPosition)
                {
                    case HorizontalScrollPosition.Top:
                        leftArrowBox = new Rectangle(bounds.X, bounds.Y, scrollBarHeight, scrollBarHeight);
                        rightArrowBox = new Rectangle(bounds.Right - scrollBarHeight, bounds.Y, scrollBarHeight, scrollBarHeight);
                        // The track lies between the two arrow boxes; a 176 wide box with a 17
                        // high bar gives a track 176 - 34 = 142 wide.
                        horizontalScrollBarBounds = new Rectangle(leftArrowBox.Right, bounds.Y, bounds.Width - 2 * scrollBarHeight, scrollBarHeight);
                        // The plot area starts just below the bar and gives up exactly one bar
                        // height.
                        plotBounds = new Rectangle(bounds.X, leftArrowBox.Bottom, bounds.Width, bounds.Height - scrollBarHeight);
                        break;
                    case HorizontalScrollPosition.Bottom:
                        leftArrowBox = new Rectangle(bounds.X, bounds.Bottom - scrollBarHeight, scrollBarHeight, scrollBarHeight);
                        rightArrowBox = new Rectangle(bounds.Right - scrollBarHeight, bounds.Bottom - scrollBarHeight, scrollBarHeight, scrollBarHeight);
                        // The track shares its top edge with the arrow boxes along the bottom
                        // edge.
                        horizontalScrollBarBounds = new Rectangle(leftArrowBox.Right, leftArrowBox.Y, bounds.Width - 2 * scrollBarHeight, scrollBarHeight);
                        plotBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height - scrollBarHeight);
                        break;
                }

                scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, leftArrowBox, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal, ScrollBarButton.Left));
                scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, rightArrowBox, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal, ScrollBarButton.Right));
                scrollBarStyle.DrawTrack(digitalWaveformGraph, new ScrollBarDrawArgs(graphics, horizontalScrollBarBounds, digitalWaveformGraph.ForeColor, digitalWaveformGraph.BackColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal));
            }

            // The plot area color falls back to empty when the instance does not resolve to an
            // IDigitalWaveformGraph.
            Color plotAreaColor = digitalWaveformGraph != null ? digitalWaveformGraph.PlotAreaColor : Color.Empty;
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotBounds, plotAreaColor);
        }

        /// <summary>
        /// Draws the preview.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            HorizontalScrollPosition scrollPosition = (HorizontalScrollPosition)item;
            // The bar height is a third of the preview box; a 78 high box gets a 26 high bar.
            DrawScrollBarAndPlotArea(graphics, bounds, scrollPosition, (bounds.Height / 3));
        }

        #endregion
    }
}
