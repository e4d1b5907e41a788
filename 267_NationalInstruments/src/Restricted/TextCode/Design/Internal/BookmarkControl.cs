using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Control with bookmark geometry
    /// </summary>
    internal class BookmarkControl : Control
    {
        static BookmarkControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BookmarkControl), new FrameworkPropertyMetadata(typeof(BookmarkControl)));
            // Narrower than the 8-wide breakpoint and execution glyphs but the same height, with
            // the same one-unit left offset.
            WidthProperty.OverrideMetadata(typeof(BookmarkControl), new FrameworkPropertyMetadata(6.0));
            HeightProperty.OverrideMetadata(typeof(BookmarkControl), new FrameworkPropertyMetadata(8.0));

            // additional offset to match the alignment of the indicator with the character marker
            Canvas.LeftProperty.OverrideMetadata(typeof(BookmarkControl), new FrameworkPropertyMetadata(1.0));
        }
    }
}
