using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains arguments for signaling that a timeline thumb has been clicked.
    /// </summary>
    public class TimelineThumbClickEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the UI element that was clicked.
        /// </summary>
        public UIElement Thumb { get; set; }

        /// <summary>
        /// Gets or sets the key frame index on which the button was clicked.
        /// </summary>
        public int KeyFrameIndex { get; set; }

        /// <summary>
        /// Gets or sets the current time of the timeline associated with this button.
        /// </summary>
        public double CurrentTime { get; set; }

        /// <summary>
        /// Gets or sets the arguments from the underlying event that we are encapsulating.
        /// </summary>
        public MouseButtonEventArgs OriginalEventArgs { get; set; }
    }
}
