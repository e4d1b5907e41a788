/*
 * Draws a 32-pixel wire-cursor image in place of the system cursor while a terminal is
 * highlighted. InitializeCursor, run from the constructor, hides the system cursor and builds the
 * image. The image joins the shared visual children on the first highlight and is afterwards only
 * shown or collapsed. Each mouse move records the pointer position in adorner coordinates and
 * requests a new arrange, and the arrange hook then places the image at that point.
 */
using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The adorner for InteractiveDesigner. The adorner contains a set of terminals for each
    /// connectable element.
    /// </summary>
    partial class WiringTerminalAdorner : Adorner
    {
        private Image m_cursor;
        private Point m_cursorPosition;

        /// <summary>
        /// Hiding the system cursor for the whole adorner leaves the image as the only pointer
        /// drawn. The image ignores hit testing, so it never becomes the OriginalSource of the
        /// mouse events it follows.
        /// </summary>
        private void InitializeCursor()
        {
            Cursor = System.Windows.Input.Cursors.None;

            m_cursor = new Image();
            m_cursor.Width = 32;
            m_cursor.Height = 32;
            m_cursor.Stretch = Stretch.UniformToFill;
            m_cursor.Source = ResourceHelpers.LoadBitmapImage(this, "Resources/wireCursor.png");
            m_cursor.IsHitTestVisible = false;
        }

        private void PlatformMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void PlatformMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                m_cursorPosition = e.GetPosition(this);

                this.InvalidateArrange();
            }
            catch (ArgumentException)
            {
                //This can happen when the mouse is captured to a different OS Window
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "previousHighlight", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newHighlight", Justification = "TODO")]
        private void PlatformUpdateHighlightTerminal(object previousHighlight, object newHighlight)
        {
            // Reads the field, not the arguments: both callers set m_highlightTerminal before
            // calling UpdateHighlightTerminal, so here it already holds the new terminal, or null
            // when the highlight was cleared.
            if (m_highlightTerminal != null)
            {
                // The image is added only once, on the first highlight; later highlights find it
                // already parented and only change its visibility.
                if (VisualTreeWalker.GetParent(m_cursor) == null)
                {
                    m_visualChildren.Add(m_cursor);
                }
                m_cursor.Visibility = Visibility.Visible;
                // Forces a synchronous layout so the newly shown image is measured and arranged at
                // the last recorded pointer position straight away.
                this.UpdateLayout();
            }
            else
            {
                m_cursor.Visibility = Visibility.Collapsed;
            }
        }

        private void PlatformMouseLeave(object sender, MouseEventArgs e)
        {
            m_cursor.Visibility = Visibility.Collapsed;
        }

        private void PlatformMeasureOverride(Size availableSize)
        {
            if (m_cursor != null)
            {
                m_cursor.Measure(availableSize);
            }
            return;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "finalSize", Justification = "TODO")]
        private void PlatformArrangeOverride(Size finalSize)
        {
            // A collapsed image keeps its old placement. The image's top-left corner goes at the
            // pointer, so it extends down and to the right of the pointer.
            if (m_cursor != null && m_cursor.Visibility == Visibility.Visible)
            {
                m_cursor.Arrange(new Rect(m_cursorPosition, m_cursor.DesiredSize));
            }
            return;
        }
    }
}
