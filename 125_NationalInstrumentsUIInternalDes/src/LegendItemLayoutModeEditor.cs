using System.Diagnostics;
using System.Drawing;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using NationalInstruments.Internal;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides the UITypeEditor for the legend item layout mode
    /// </summary>
    internal class LegendItemLayoutModeEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// The large constants size the drop-down arrow; the Preview ones size the small
        /// property-grid icon.
        /// </summary>
        private static readonly ArrowStyle ArrowStyle = ArrowStyle.SolidTriangle;
        private const float ArrowHeadLineWidth = 5f;
        private static readonly Color ArrowColor = Color.Tomato;
        private const int ArrowLineWidth = 2;
        private const int HorizontalDivisions = 8;
        /// <summary>
        /// Applies to LeftToRight only; TopToBottom uses a divisor of 5 instead.
        /// </summary>
        private const int VerticalDivisions = 13;
        private static readonly Size ArrowSize = new Size(11, 11);

        private const float PreviewArrowHeadLineWidth = 1f;
        private const int PreviewArrowLineWidth = 1;
        private const int PreviewHorizontalDivisions = 6;
        private const int PreviewVerticalDivisions = 2;
        private static readonly Size PreviewArrowSize = new Size(5, 5);

        /// <summary>
        /// Taller than usual so each drop-down row fits a sample legend plus its arrow.
        /// </summary>
        private const int CustomItemHeight = 100;
        private const int CustomPreviewWidth = 175;
        private const int CustomEditorWidth = 285;

        /// <summary>
        /// Gets the type converter provided by TypeDescriptor for the LegendItemLayoutMode type.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(LegendItemLayoutMode));
            }
        }

        /// <summary>
        /// Gets a custom item height that has room to paint the arrow.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return CustomItemHeight;
            }
        }

        /// <summary>
        /// Gets a custom preview width that has room to paint the arrow.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return CustomPreviewWidth;
            }
        }

        /// <summary>
        /// Gets a custom editor width that has room to paint the arrow.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return CustomEditorWidth;
            }
        }

        /// <summary>
        /// Builds a throwaway plot and legend per paint and disposes both, so nothing outlives the
        /// draw call.
        /// </summary>
        private static void DrawSampleLegend(Graphics g, Rectangle bounds, LegendItemLayoutMode layoutMode)
        {
            using (ComplexPlot plot = new ComplexPlot())
            {
                using (NationalInstruments.UI.WindowsForms.Legend legend = new NationalInstruments.UI.WindowsForms.Legend())
                {
                    // The item layout mode allows each item to be laid out
                    // in a left-to-right fashion or a top-to-bottom fashion.
                    legend.ItemLayoutMode = layoutMode;

                    // Turning off scroll bars shows all items in the legend
                    // while it is still sized around the available space.
                    legend.HorizontalScrollMode = ScrollMode.Hidden;
                    // With scrolling off, all ten sample items stay visible in the bounds so the
                    // layout direction is clear.
                    legend.VerticalScrollMode = ScrollMode.Hidden;

                    // Define some items--requires a source plot (the plot on which
                    // the item is defined) as well as the item's text.
                    LegendItem[] items = new LegendItem[10];
                    for (int i = 0; i < items.Length; ++i)
                    {
                        // All items share one source plot; only their text, the index, differs.
                        items[i] = new LegendItem(plot, i.ToString());
                    }

                    // Add the items to the items collection.
                    legend.Items.AddRange(items);
                    // Draw the legend.
                    legend.Draw(new ComponentDrawArgs(g, bounds));
                }
            }
        }

        /// <summary>
        /// Draws a sample legend with an arrow showing the layout direction.
        /// This method is required since PreviewDropDownEditor requires that an
        /// editor inheriting from it draw each item.
        /// </summary>
        /// <param name="g">The graphics to draw the legend.</param>
        /// <param name="bounds">The bounding rectangle of the preview.</param>
        /// <param name="item">The item to draw (preview).</param>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // Items of any other type are not drawn.
            if (item is LegendItemLayoutMode)
            {
                LegendItemLayoutMode mode = (LegendItemLayoutMode)item;
                // The legend is drawn first so the arrow and divider paint over it.
                DrawSampleLegend(g, bounds, mode);

                PointF center = new PointF();
                Rectangle divider = Rectangle.Empty;
                int horizontalOffset = 0;
                int verticalOffset = 0;
                float rotate = 0f;
                // Used only by TopToBottom; LeftToRight uses the class division constants.
                int divisor = 0;
                switch (mode)
                {
                    case LegendItemLayoutMode.LeftToRight:
                        // For a 175 by 100 area: horizontalOffset = 21, verticalOffset = 7, and
                        // the divider is 21 * 6 = 126 pixels long.
                        horizontalOffset = bounds.Width / HorizontalDivisions;
                        verticalOffset = bounds.Height / VerticalDivisions;
                        center = new PointF(bounds.X + bounds.Width - horizontalOffset, bounds.Y + verticalOffset);
                        // The divider spans all divisions but the first and last, ending where the
                        // arrow head is placed.
                        divider = new Rectangle(new Point(bounds.X + horizontalOffset, bounds.Y + verticalOffset), new Size(horizontalOffset * (HorizontalDivisions - 2), ArrowLineWidth));
                        break;
                    case LegendItemLayoutMode.TopToBottom:
                        divisor = 5;
                        horizontalOffset = bounds.Width / HorizontalDivisions;
                        // For a height of 100, verticalOffset = 20 and the vertical divider is 20
                        // * 3 = 60 pixels tall.
                        verticalOffset = bounds.Height / divisor;
                        center = new PointF(bounds.X + horizontalOffset, bounds.Y + bounds.Height - verticalOffset);
                        divider = new Rectangle(new Point(bounds.X + horizontalOffset, bounds.Y + verticalOffset), new Size(ArrowLineWidth, verticalOffset * (divisor - 2)));
                        // A 270 degree turn points the arrow down to match the top-to-bottom
                        // layout.
                        rotate = 270f;
                        break;
                    default:
                        Debug.Fail("Unknown mode.");
                        break;
                }
    
                // For an unknown mode, center and rotate keep defaults and divider is empty, so
                // only an arrow at the origin is drawn.
                ArrowStyle.Draw(this, new ArrowStyleDrawArgs(g, ArrowColor, ArrowSize, center, ArrowHeadLineWidth), rotate);
                using (Brush b = new SolidBrush(ArrowColor))
                {
                    g.FillRectangle(b, divider);
                }
            }
        }

        /// <summary>
        /// Draws a small sample arrow.  This method is optional, 
        /// however, it is nice to illustrate what the property does in the 
        /// designer preview window.
        /// </summary>
        /// <param name="g">The graphics to draw the arrow.</param>
        /// <param name="bounds">The bounding rectangle of the icon.</param>
        /// <param name="item">The item to draw.</param>
        protected override void DrawPreview(Graphics g, Rectangle bounds, object item)
        {
            // Items of any other type leave the preview blank.
            if (item is LegendItemLayoutMode)
            {
                LegendItemLayoutMode mode = (LegendItemLayoutMode)item;
                PointF center = new PointF();
                Rectangle divider = Rectangle.Empty;
                int horizontalOffset = 0;
                int verticalOffset = 0;
                float rotate = 0f;
                switch (mode)
                {
                    case LegendItemLayoutMode.LeftToRight:
                        // For a 20 by 16 icon: horizontalOffset = 3, verticalOffset = 8, divider 3
                        // * 4 = 12 pixels wide.
                        horizontalOffset = bounds.Width / PreviewHorizontalDivisions;
                        verticalOffset = bounds.Height / PreviewVerticalDivisions;
                        center = new PointF(bounds.X + bounds.Width - horizontalOffset, bounds.Y + verticalOffset);
                        divider = new Rectangle(new Point(bounds.X + horizontalOffset, bounds.Y + verticalOffset), new Size(horizontalOffset * (PreviewHorizontalDivisions - 2), PreviewArrowLineWidth));
                        break;
                    case LegendItemLayoutMode.TopToBottom:
                        // The division constants swap roles here, so the vertical bar sits half
                        // way across and spans four of six height divisions.
                        horizontalOffset = bounds.Width / PreviewVerticalDivisions;
                        verticalOffset = bounds.Height / PreviewHorizontalDivisions;
                        center = new PointF(bounds.X + horizontalOffset, bounds.Y + bounds.Height - verticalOffset);
                        divider = new Rectangle(new Point(bounds.X + horizontalOffset, bounds.Y + verticalOffset), new Size(PreviewArrowLineWidth, verticalOffset * (PreviewHorizontalDivisions - 2)));
                        // Rotates the arrow to point down for the top-to-bottom layout.
                        rotate = 270f;
                        break;
                    default:
                        Debug.Fail("Unknown mode.");
                        break;
                }

                // An unknown mode leaves defaults, drawing only an arrow at the origin with an
                // empty divider.
                ArrowStyle.Draw(this, new ArrowStyleDrawArgs(g, ArrowColor, PreviewArrowSize, center, PreviewArrowHeadLineWidth), rotate);
                using (Brush b = new SolidBrush(ArrowColor))
                {
                    g.FillRectangle(b, divider);
                }
            }
        }
    }
}
