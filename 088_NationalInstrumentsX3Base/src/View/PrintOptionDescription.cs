using System.Collections.Generic;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Bundles a set of information describing a print option to be presented to the user, as well as
    /// initial / default value for what that print option should be set to.
    /// </summary>
    public class PrintOptionDescription
    {
        /// <summary>
        /// The display name for this print option
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// The full description for this print option
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The source of the image to use for this print option
        /// </summary>
        public string ImageSource { get; private set; }

        /// <summary>
        /// The source of the MouseOver image to use for this print option
        /// </summary>
        public string ImageSourceMouseOver { get; private set; }

        /// <summary>
        /// The PrintOption that contains this option
        /// </summary>
        public PrintOption Option { get; private set; }

        /// <summary>
        /// Whether this print option is enabled or not
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Global print options that must all be set to false when this option is deselected
        /// </summary>
        public List<PrintOption> OptionsToFalse { get; private set; }

        /// <summary>
        /// Constructor for a print option that we don't disable if not set
        /// </summary>
        public PrintOptionDescription(string displayName, string description, string imageSource, string imageSourceMouseOver, PrintOption option, bool enabled)
            : this(displayName, description, imageSource, imageSourceMouseOver, option, enabled, null) { }

        /// <summary>
        /// Constructor for a print option that must turn another print option off when this one is set
        /// </summary>
        public PrintOptionDescription(string displayName, string description, string imageSource, string imageSourceMouseOver, PrintOption option, List<PrintOption> optionsToFalse)
            : this(displayName, description, imageSource, imageSourceMouseOver, option, true, optionsToFalse) { }

        /// <summary>
        /// Constructor for a print option
        /// </summary>
        public PrintOptionDescription(string displayName, string description, string imageSource, string imageSourceMouseOver, PrintOption option,
            bool enabled, List<PrintOption> optionsToFalse)
        {
            DisplayName = displayName;
            Description = description;
            ImageSource = imageSource;
            ImageSourceMouseOver = imageSourceMouseOver;
            // Several descriptions can share one PrintOption and differ only in Enabled. Enabled
            // is the value the option takes when this choice is selected.
            Option = option;
            Enabled = enabled;
            // Null when choosing this option clears nothing else. The constructor that takes a
            // list always sets Enabled to true.
            OptionsToFalse = optionsToFalse;
        }
    }
}
