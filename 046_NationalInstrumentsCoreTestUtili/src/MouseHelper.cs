using System;
using NationalInstruments.Core.Platform.Restricted;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Exposes methods to help simulate mouse events over the appropriate producers.
    /// </summary>
    public static class MouseHelper
    {
        /// <summary>
        /// Read from DragDrop on every call, so the overlay current at that moment receives the
        /// simulated input.
        /// </summary>
        static DragDropOverlay Overlay { get { return DragDrop.Overlay; } }

        /// <summary>
        /// Sets the mouse position to a new position as specified by the argument.
        /// </summary>
        /// <param name="sender">Object to which this message corresponds</param>
        /// <param name="mousePosition">UIPosition containing the new position for the mouse cursor</param>
        public static void SetNewMousePosition(object sender, UIPosition mousePosition)
        {
            // Calls the overlay's move-timer handler directly, with no real mouse movement
            // involved.
            Overlay.DoMoveTimerTick(sender, mousePosition);
        }

        /// <summary>
        /// Helper method to mock a mouse enter event
        /// </summary>
        /// <param name="sender">Object to which this message corresponds</param>
        /// <param name="mousePosition">UIPosition containing the new position for the mouse cursor</param>
        public static void DoMouseEnter(object sender, UIPosition mousePosition)
        {
            Overlay.OnMouseEnter(sender, mousePosition);
        }

        /// <summary>
        /// Helper method to mock a mouse left button up event
        /// </summary>
        /// <param name="sender">Object to which this message corresponds</param>
        /// <param name="mousePosition">UIPosition containing the new position for the mouse cursor</param>
        public static void DoMouseLeftButtonUp(object sender, UIPosition mousePosition)
        {
            Overlay.OnMouseLeftButtonUp(sender, mousePosition);
        }
    }
}
