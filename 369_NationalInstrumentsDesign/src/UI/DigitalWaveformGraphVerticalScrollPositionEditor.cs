using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An editor that shows <see cref="VerticalScrollPosition"/>'s in the drop-down.
    /// </summary>
    internal class DigitalWaveformGraphVerticalScrollPositionEditor : PreviewDropDownEditor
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
                // Tall items leave room for an arrow button at each end of the vertical bar plus
                // the track between them.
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
                return TypeDescriptor.GetConverter(typeof(VerticalScrollPosition));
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
            VerticalScrollPosition scrollPosition = (VerticalScrollPosition)item;
            // The item uses the system's real scroll bar width, while DrawPreview scales the width
            // to a third of its box.
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            // Shrinks the box by 2 on every side; an 80-high item becomes 76 high after the
            // 2-pixel padding on top and bottom.
            bounds.Inflate(-Padding, -Padding);
            DrawScrollBarAndPlotArea(graphics, bounds, scrollPosition, scrollBarWidth);
        }

        /// <summary>
        /// Draws the scroll bar and the plot area.
        /// </summary>
        /// <param name="graphics"> The <see cref="T:System.Drawing.Graphics"/> to draw into. </param>
        /// <param name="bounds"> The bounds where to draw. </param>
        /// <param name="scrollPosition"> The scroll position to draw. </param>
        /// <param name="scrollBarWidth"> The width of the scroll bar. </param>
        private void DrawScrollBarAndPlotArea(Graphics graphics, Rectangle bounds, VerticalScrollPosition scrollPosition, int scrollBarWidth)
        {
            Rectangle plotBounds = bounds;
            IDigitalWaveformGraph digitalWaveformGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
            if (digitalWaveformGraph != null)
            {
                ScrollBarStyle scrollBarStyle = digitalWaveformGraph.ScrollBarStyle;

                Rectangle upArrowBox = Rectangle.Empty;
                Rectangle downArrowBox = Rectangle.Empty;
                Rectangle verticalScrollBarBounds = Rectangle.Empty;

                // Only Left and Right are laid out; any other value leaves all three boxes empty
                // and the plot area fills the whole bounds.
                switch (scrollPosition)
                {
                    case VerticalScrollPosition.Left:
                        upArrowBox = new Rectangle(bounds.X, bounds.Y, scrollBarWidth, scrollBarWidth);
                        downArrowBox = new Rectangle(bounds.X, bounds.Bottom - scrollBarWidth, scrollBarWidth, scrollBarWidth);
                        // The track lies between the two arrow boxes; with 76 high bounds and a 17
                        // wide bar it is 76 - 34 = 42 high.
                        verticalScrollBarBounds = new Rectangle(bounds.X, upArrowBox.Bottom, scrollBarWidth, (bounds.Height - (2 * scrollBarWidth)));
                        // The plot area starts just right of the bar and gives up exactly one bar
                        // width.
                        plotBounds = new Rectangle(upArrowBox.Right, bounds.Y, (bounds.Width - scrollBarWidth), bounds.Height);
                        break;
                    case VerticalScrollPosition.Right:
                        upArrowBox = new Rectangle(bounds.Right - scrollBarWidth, bounds.Y, scrollBarWidth, scrollBarWidth);
                        downArrowBox = new Rectangle(bounds.Right - scrollBarWidth, bounds.Bottom - scrollBarWidth, scrollBarWidth, scrollBarWidth);
                        verticalScrollBarBounds = new Rectangle(bounds.Right - scrollBarWidth, upArrowBox.Bottom, scrollBarWidth, (bounds.Height - (2 * scrollBarWidth)));
                        plotBounds = new Rectangle(bounds.X, bounds.Y, (bounds.Width - scrollBarWidth), bounds.Height);
                        break;
                }

                scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, upArrowBox, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical, ScrollBarButton.Up));
                scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, downArrowBox, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical, ScrollBarButton.Down));
                scrollBarStyle.DrawTrack(digitalWaveformGraph, new ScrollBarDrawArgs(graphics, verticalScrollBarBounds, digitalWaveformGraph.ForeColor, digitalWaveformGraph.BackColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical));
            }

            // The plot area color comes from the graph when the instance resolves to an
            // IDigitalWaveformGraph; otherwise it stays empty.
            Color plotAreaColor = Color.Empty;
            if (digitalWaveformGraph != null)
            {
                plotAreaColor = digitalWaveformGraph.PlotAreaColor;
            }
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
            VerticalScrollPosition scrollPosition = (VerticalScrollPosition)item;
            // The bar width is a third of the preview box; a 100 wide preview gets a 33 wide bar
            // and a 67 wide plot area.
            DrawScrollBarAndPlotArea(graphics, bounds, scrollPosition, (bounds.Width / 3));
        }

        #endregion
    }
}
