using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains arguments for the TimelineDataSelected event.
    /// </summary>
    public class TimelineDataSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the UI element that was clicked.
        /// </summary>
        public UIElement Thumb { get; set; }

        /// <summary>
        /// Gets or sets the timeline index.
        /// </summary>
        public int TimelineIndex { get; set; }

        /// <summary>
        /// Gets or sets the timeline data.
        /// </summary>
        public object TimelineData { get; set; }

        /// <summary>
        /// Gets or sets the key frame index on which the button was clicked.
        /// </summary>
        public int KeyFrameIndex { get; set; }

        /// <summary>
        /// Gets or sets the arguments from the underlying event that we are encapsulating.
        /// </summary>
        public MouseButtonEventArgs OriginalEventArgs { get; set; }
    }
}
