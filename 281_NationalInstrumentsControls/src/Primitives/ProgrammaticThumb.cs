using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a thumb whose drag can be started from code, for example when the mouse goes down on the track beside it.
    /// </summary>
    public class ProgrammaticThumb : Thumb
    {
        /// <summary>
        /// Starts dragging the thumb with the mouse button that was pressed, as if it had been pressed on the thumb.
        /// </summary>
        /// <param name="e">The mouse button event that starts the drag.</param>
        /// <returns>True when the thumb is dragging afterwards.</returns>
        public bool AttachToMouse(MouseButtonEventArgs e)
        {
            if (!IsDragging && IsEnabled && e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
            {
                // Thumb starts its drag (mouse capture, DragStarted) from its own left button handler.
                OnMouseLeftButtonDown(e);
            }

            return IsDragging;
        }
    }
}
