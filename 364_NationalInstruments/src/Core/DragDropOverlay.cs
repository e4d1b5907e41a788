using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

// Written new: the desktop overlay of the custom drag and drop (DragDrop.UseCustomDragAndDrop), which the Silverlight
// platform layer's overlay (Platform/Restricted, left out) was; 322's shell scripting records and replays drags on it.
namespace NationalInstruments.Core
{
    /// <summary>
    /// A panel over a window that takes the pointer while a custom drag routes through it, and hands each move, enter,
    /// leave and release to <see cref="DragDrop"/>, which tells the elements under the pointer.
    /// </summary>
    public class DragDropOverlay : Panel, IDragDropOverlay
    {
        /// <inheritdoc />
        public void BeginRouting(bool isDragSourceOverlay)
        {
            // A transparent background makes the panel hit-testable while it routes; EndRouting lets input pass again.
            Background = Brushes.Transparent;
            MouseEnter += HandleMouseEnter;
            MouseLeave += HandleMouseLeave;
            MouseMove += HandleMouseMove;
            MouseLeftButtonUp += HandleMouseLeftButtonUp;
            if (isDragSourceOverlay)
            {
                CaptureMouse();
            }
        }

        /// <inheritdoc />
        public void EndRouting()
        {
            MouseEnter -= HandleMouseEnter;
            MouseLeave -= HandleMouseLeave;
            MouseMove -= HandleMouseMove;
            MouseLeftButtonUp -= HandleMouseLeftButtonUp;
            Background = null;
            ReleaseMouseCapture();
        }

        /// <inheritdoc />
        public void OnMouseEnter(object sender, UIPosition mousePosition)
        {
            DragDrop.TranslateMouseEnter(sender, mousePosition);
        }

        /// <inheritdoc />
        public void OnMouseLeave(object sender, UIPosition mousePosition)
        {
            DragDrop.TranslateMouseLeave(sender, mousePosition);
        }

        /// <inheritdoc />
        public void PerformDragOver(object sender, UIPosition mousePosition)
        {
            DragDrop.TranslateMouseMove(sender, mousePosition);
        }

        /// <inheritdoc />
        public void OnMouseLeftButtonUp(object sender, UIPosition mousePosition)
        {
            DragDrop.TranslateMouseLeftButtonUp(sender, mousePosition);
        }

        private void HandleMouseEnter(object sender, MouseEventArgs e) => OnMouseEnter(sender, new UIPosition(this, e));

        private void HandleMouseLeave(object sender, MouseEventArgs e) => OnMouseLeave(sender, new UIPosition(this, e));

        private void HandleMouseMove(object sender, MouseEventArgs e) => PerformDragOver(sender, new UIPosition(this, e));

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnMouseLeftButtonUp(sender, new UIPosition(this, e));
            // A click made during a drag is the drop: the elements underneath don't act on it too.
            e.Handled = true;
        }
    }
}
