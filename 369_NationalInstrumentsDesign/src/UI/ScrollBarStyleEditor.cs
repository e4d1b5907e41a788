using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Summary description for ScrollbarStyleEditor.
    /// </summary>
    internal class ScrollBarStyleEditor : PreviewDropDownEditor
    {
        #region Private constants
        /// <summary>
        /// Pressed (the state of a dragged thumb) is chosen so the preview shows the most styled state of every scroll bar
        /// part.
        /// </summary>
        private const ScrollBarState DefaultScrollBarState = ScrollBarState.Pressed; //Show all states
        private const ScrollBarOrientation DefaultScrollBarOrientation = ScrollBarOrientation.Horizontal;
        private static readonly Color DefaultBackColor = SystemColors.Control;
        private static readonly Color DefaultForeColor = SystemColors.ControlDark;
        private const int DefaultScrollBarHeight = 16;
        private const int DefaultButtonWidth = 16;
        private const int DefaultThumbWidth = 24;
        #endregion

        #region Protected properties
        /// <summary>
        /// Draw background or preview
        /// </summary>
        protected override bool ShowItemPreviewBorder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines the width used for rendering the item.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return 120; }
        }

        /// <summary>
        /// Specifies the item height to use when rendering items.  This only applies when the property editor is DropDown.
        /// </summary>
        protected override int ItemHeight
        {
            // Item height equals the thumb width, 24 pixels, leaving room around the 16-pixel bar.
            get { return DefaultThumbWidth;	}
        }

        /// <summary>
        /// Determines the width of the drop down editor.  This only applies when the property editor is DropDown.
        /// </summary>
        protected override int EditorWidth
        {
            get	{ return 216; }
        }

        /// <summary>
        /// Provides access to the type converter associated with the property via constructor chaining.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get	{ return TypeDescriptor.GetConverter(typeof(ScrollBarStyle)); }
        }

        /// <summary>
        /// Gets the background color to preview.
        /// </summary>
        protected virtual Color BackColor
        {
            get
            {
                return DefaultBackColor;
            }
        }

        /// <summary>
        /// Gets the foreground color to preview.
        /// </summary>
        protected virtual Color ForeColor
        {
            get
            {
                return DefaultForeColor;
            }
        }

        /// <summary>
        /// Draws the item in the bounds.  This same method is called to render the item in the drop down and in the color box (DropDownList style).
        /// </summary>
        /// <param name="graphics">Graphics used for drawing</param>
        /// <param name="bounds">Editor bounds</param>
        /// <param name="item">Color value to draw</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            //Inflate graphics bounds by SystemPens.WindowText line width
            bounds = Rectangle.Inflate(bounds, -(int)SystemPens.WindowText.Width,
                -(int)SystemPens.WindowText.Width);

            ScrollBarStyle scrollBarStyle = item as ScrollBarStyle;

            if (scrollBarStyle != null)
            {
                //Get current colors
                Color backColor = BackColor;
                Color foreColor = ForeColor;

                //Scrollbar rectangle
                Rectangle scrollBarBounds = new Rectangle(bounds.X, bounds.Y + (bounds.Height / 2) - (DefaultScrollBarHeight / 2),
                    bounds.Width, DefaultScrollBarHeight);

                //Arrow rectangles
                Rectangle leftArrowBounds = new Rectangle(scrollBarBounds.X, scrollBarBounds.Y,
                    DefaultButtonWidth, DefaultScrollBarHeight);
                // The right arrow sits flush with the bar's right edge, so on narrow bounds it can
                // overlap the thumb.
                Rectangle rightArrowBounds = new Rectangle(scrollBarBounds.Right - DefaultButtonWidth, scrollBarBounds.Y,
                    DefaultButtonWidth, DefaultScrollBarHeight);

                //Thumb rectangle
                Rectangle thumbBounds = new Rectangle(leftArrowBounds.X + DefaultThumbWidth, scrollBarBounds.Y,
                    DefaultThumbWidth, DefaultScrollBarHeight);

                //Draw the scrollBarStyles
                scrollBarStyle.DrawTrack(Context,
                    new ScrollBarDrawArgs(graphics, scrollBarBounds, backColor, foreColor,
                        DefaultScrollBarState, DefaultScrollBarOrientation)
                );

                scrollBarStyle.DrawArrowButton(Context,
                    new ScrollBarButtonDrawArgs(graphics, leftArrowBounds, backColor, foreColor,
                        DefaultScrollBarState, DefaultScrollBarOrientation, ScrollBarButton.Left)
                );

                scrollBarStyle.DrawArrowButton(Context,
                    new ScrollBarButtonDrawArgs(graphics, rightArrowBounds, backColor, foreColor,
                        DefaultScrollBarState, DefaultScrollBarOrientation, ScrollBarButton.Right)
                );

                scrollBarStyle.DrawThumb(Context,
                    new ScrollBarDrawArgs(graphics, thumbBounds, backColor, foreColor,
                        DefaultScrollBarState, DefaultScrollBarOrientation)
                );
            }
        }
        #endregion Private methods
    }

    #region DigitalWaveformGraphScrollBarStyleEditor
    internal class DigitalWaveformGraphScrollBarStyleEditor : ScrollBarStyleEditor
    {
        protected override Color BackColor
        {
            get
            {
                Color color = base.BackColor;
                // Colors come from the edited digital graph when present, otherwise from the
                // system control colors.
                IDigitalWaveformGraph graph =
                    DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;

                if (graph != null)
                {
                    color = graph.ScrollBarBackColor;
                }
                return color;
            }
        }

        protected override Color ForeColor
        {
            get
            {
                Color color = base.ForeColor;
                IDigitalWaveformGraph graph =
                    DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;

                if (graph != null)
                {
                    color = graph.ScrollBarForeColor;
                }
                return color;
            }
        }
    }
    #endregion
}
