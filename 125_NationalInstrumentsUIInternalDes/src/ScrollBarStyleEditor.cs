/*
 * Drop-down editor that previews each ScrollBarStyle as a small horizontal scroll bar in the
 * normal state. It draws the track, an arrow button at each end, and a thumb just past the left
 * button. The geometry is fixed by the constants, and only the bar's width follows the item
 * bounds. BackColor and ForeColor are virtual so that subclasses can recolor the preview. Every
 * style call receives the base editor's Context, and an item that isn't a ScrollBarStyle leaves
 * its row blank.
 */
namespace NationalInstruments.UI.Internal.Design
{
    using System.Drawing;
    using NationalInstruments;
    using NationalInstruments.UI;
    using NationalInstruments.Internal.Design;

    /// <summary>
    /// The base class that exposes a custom type editor to provide a drop-down user interface 
    /// to select a ScrollBarStyle in the Designer.
    /// </summary>
    internal class ScrollBarStyleEditor : PreviewDropDownEditor
    {
        #region Constants

        private static readonly Color DefaultBackColor = SystemColors.Control;
        private static readonly Color DefaultForeColor = SystemColors.ControlDark;

        private const ScrollBarState DefaultScrollBarState = ScrollBarState.Normal;
        private const ScrollBarOrientation DefaultScrollBarOrientation = ScrollBarOrientation.Horizontal;
        /// <summary>
        /// The bar is always 16 pixels high and is centered vertically in the row, whatever the row
        /// height.
        /// </summary>
        private const int DefaultScrollBarHeight = 16;
        private const int DefaultButtonWidth = 16;
        /// <summary>
        /// Also serves as ItemHeight, so each row is as tall as the thumb is wide: 24 pixels.
        /// </summary>
        private const int DefaultThumbWidth = 24;

        #endregion

        #region Overrides

        #region Protected Constants

        /// <summary>
        /// The scroll bar fills the preview by itself, so no frame is drawn around it.
        /// </summary>
        protected override bool ShowItemPreviewBorder
        {
            get { return false; }
        }
        #endregion

        #region Protected Read-only Properties

        protected override int PreviewWidth
        {
            get { return 120; }
        }

        protected override int ItemHeight
        {
            get { return DefaultThumbWidth; }
        }

        protected override int EditorWidth
        {
            get { return 216; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(ScrollBarStyle)); }
        }
        #endregion

        #endregion

        #region Overridables

        #region Protected Read-only Properties

        protected virtual Color BackColor
        {
            get { return DefaultBackColor; }
        }

        protected virtual Color ForeColor
        {
            get { return DefaultForeColor; }
        }

        #endregion

        #endregion

        #region Implementation 
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Insets the row by the width of the system window-text pen, truncated to int, on
            // every side; a 1-pixel pen takes 1 pixel from each edge.
            bounds = Rectangle.Inflate(bounds,
                (int)-SystemPens.WindowText.Width,
                (int)-SystemPens.WindowText.Width);
            ScrollBarStyle style = item as ScrollBarStyle;
            if (style != null)
            {
                Color scrollBarBackgroundColor = BackColor;
                Color scrollBarForegroundColor = ForeColor;

                // Example: a 24-high row inset by 1 gives Y = 1 and height 22, so the bar starts
                // at 1 + 11 - 8 = 4 and ends at 20.
                Rectangle scrollBarBounds = new Rectangle(bounds.X, bounds.Y + bounds.Height / 2 - DefaultScrollBarHeight / 2,
                    bounds.Width, DefaultScrollBarHeight);
                // Two 16-pixel squares flush with the left and right ends of the bar.
                Rectangle[] buttonBounds = new Rectangle [] {
                    new Rectangle(scrollBarBounds.X, scrollBarBounds.Y, DefaultButtonWidth, DefaultScrollBarHeight),
                    new Rectangle(scrollBarBounds.Right - DefaultButtonWidth, scrollBarBounds.Y, DefaultButtonWidth, DefaultScrollBarHeight)};
                // Starts 24 pixels from the bar's left edge, leaving an 8-pixel gap after the
                // 16-wide left button.
                Rectangle thumbBounds = new Rectangle(buttonBounds[0].X + DefaultThumbWidth, scrollBarBounds.Y,
                    DefaultThumbWidth, DefaultScrollBarHeight);

                // The track is painted first so that the buttons and thumb drawn after it sit on
                // top.
                style.DrawTrack(Context, new ScrollBarDrawArgs(graphics, scrollBarBounds,
                    scrollBarBackgroundColor,
                    scrollBarForegroundColor,
                    DefaultScrollBarState,
                    DefaultScrollBarOrientation));

                // The left button is drawn as ScrollBarButton.Up and the right one as Down, both
                // with horizontal orientation.
                style.DrawArrowButton(Context, new ScrollBarButtonDrawArgs(
                    graphics,
                    buttonBounds[0],
                    scrollBarBackgroundColor,
                    scrollBarForegroundColor,
                    DefaultScrollBarState,
                    DefaultScrollBarOrientation,
                    ScrollBarButton.Up));

                style.DrawArrowButton(Context, new ScrollBarButtonDrawArgs(
                    graphics,
                    buttonBounds[1],
                    scrollBarBackgroundColor,
                    scrollBarForegroundColor,
                    DefaultScrollBarState,
                    DefaultScrollBarOrientation,
                    ScrollBarButton.Down));

                // Drawn last so the thumb overlays the track.
                style.DrawThumb(Context, new ScrollBarDrawArgs(graphics,
                                        thumbBounds,
                                        scrollBarBackgroundColor,
                                        scrollBarForegroundColor,
                                        DefaultScrollBarState,
                                        DefaultScrollBarOrientation));
            }
        }
        #endregion
    }
}
