using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 309's array literal control hands its clicks to it): the mouse behavior of the
    // glyphs a view element draws (ViewElementViewModel.GlyphData). A click on a message glyph shows its messages.

    /// <summary>Routes mouse clicks on an element to the glyphs drawn on it.</summary>
    public static class RenderDataMouseBehaviorHelper
    {
        /// <summary>Handles a left button release on an element: over a message glyph (placed in the element by its
        /// alignment, margin and size), the glyph's messages are shown (<see cref="MessageWindowHelpers.ShowMessages"/>)
        /// and the event is handled; elsewhere nothing happens.</summary>
        /// <param name="element">The element the glyphs are drawn on.</param>
        /// <param name="glyphData">The glyphs.</param>
        /// <param name="e">The event.</param>
        public static void HandleMouseLeftButtonUp(FrameworkElement element, RenderDataCollection glyphData, MouseButtonEventArgs e)
        {
            if (element == null || glyphData == null || e == null || e.Handled)
            {
                return;
            }
            var point = e.GetPosition(element);
            var glyph = glyphData.OfType<MessageRenderData>().FirstOrDefault(data => GetGlyphBounds(element, data).Contains(point));
            if (glyph != null)
            {
                MessageWindowHelpers.ShowMessages(glyph.Messages, element);
                e.Handled = true;
            }
        }

        private static Rect GetGlyphBounds(FrameworkElement element, RenderData data)
        {
            var size = data.DesiredSize;
            var margin = data.Margin;
            double x, y;
            switch (data.HorizontalAlignment)
            {
                case HorizontalAlignment.Right:
                    x = element.ActualWidth - size.Width - margin.Right;
                    break;
                case HorizontalAlignment.Center:
                    x = (element.ActualWidth - size.Width) / 2;
                    break;
                default:
                    x = margin.Left;
                    break;
            }
            switch (data.VerticalAlignment)
            {
                case VerticalAlignment.Bottom:
                    y = element.ActualHeight - size.Height - margin.Bottom;
                    break;
                case VerticalAlignment.Center:
                    y = (element.ActualHeight - size.Height) / 2;
                    break;
                default:
                    y = margin.Top;
                    break;
            }
            return new Rect(x, y, size.Width, size.Height);
        }
    }
}
