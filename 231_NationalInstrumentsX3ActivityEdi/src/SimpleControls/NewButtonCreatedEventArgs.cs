using System;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Event Args telling what button has been picked
    /// </summary>
    public class NewButtonCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// The type of JavaScript button
        /// </summary>
        public RTBButtonType RTBButtonType { get; set; }

        /// <summary>
        /// The font size of the inserted button
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// The user text of the button
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The javascript action for the button maybe with named parameters
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// The button image name
        /// </summary>
        public string ImageFileName { get; set; }

        /// <summary>
        /// The basic over image
        /// </summary>
        public string ScrollOverImageFileName { get; set; }

        /// <summary>
        /// The user hit Don't Create or Create
        /// </summary>
        public bool Canceled { get; set; }
    }
}
