using System;

namespace NationalInstruments.X3.PluginInterfaces
{
    /// <summary>
    /// Provides data for the ShowCloseButton event.
    /// </summary>
    public class ShowCloseButtonEventArgs : EventArgs
    {
        /// <summary>
        /// Gets and sets whether the assessment page should show the close button or not.
        /// </summary>
        public bool ShowCloseButton { get; set; }

        /// <summary>
        /// Initializes a new instance of the ShowCloseButtonEventArgs class.
        /// </summary>
        public ShowCloseButtonEventArgs(bool showCloseButton)
        {
            // The flag is carried as given, and a handler may overwrite it before the raiser reads
            // it back.
            ShowCloseButton = showCloseButton;
        }
    }
}
