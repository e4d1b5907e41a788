using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The state the guided help asks its host for: its mode and size, the section to show and the
    /// data for that section (such as the program to open). Written new from its callers.
    /// </summary>
    public class GuidedHelpStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the mode of the guided help.
        /// </summary>
        public GuidedHelpStateMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the size of the guided help.
        /// </summary>
        public GuidedHelpSize Size { get; set; }

        /// <summary>
        /// Gets or sets the section to show.
        /// </summary>
        public GuidedHelpSlideSection Section { get; set; }

        /// <summary>
        /// Gets or sets the data of the section, such as the name of a program to open.
        /// </summary>
        public string Data { get; set; }
    }
}
