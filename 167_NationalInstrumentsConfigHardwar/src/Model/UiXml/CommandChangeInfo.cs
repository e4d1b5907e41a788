namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A class that contains information on any changes to a CommandViewModel.
    /// </summary>
    internal class CommandChangeInfo : ChangeInfo
    {
        /// <summary>
        /// Gets or sets the default visibility for the modified command.
        /// </summary>
        public bool DefaultIsVisible { get; set; }

        /// <summary>
        /// Gets or sets the default is enabled state for the modified command.
        /// </summary>
        public bool DefaultIsEnabled { get; set; }

        /// <summary>
        /// Gets the visibility override for the modified command.
        /// </summary>
        public bool IsVisible
        {
            // Without a Visible override, the command's original visibility is used.
            get { return GetValue(ChangeType.Visible, DefaultIsVisible); }
        }

        /// <summary>
        /// Gets the is enabled override for the modified command.
        /// </summary>
        public bool IsEnabled
        {
            // Without an IsEnabled override, the command's original enabled state is used.
            get { return GetValue(ChangeType.IsEnabled, DefaultIsEnabled); }
        }

        /// <summary>
        /// Saves the default values if it have not yet been saved.
        /// </summary>
        /// <param name="command">The command to save the defaults from.</param>
        public void SaveDefaultsIfNeeded(CommandDefinition command)
        {
            if (!DefaultValuesSet)
            {
                // Captured on first use only, so that clearing overrides on a later refresh
                // restores these values.
                DefaultIsVisible = command.IsVisible;
                DefaultIsEnabled = command.IsEnabled;
                DefaultValuesSet = true;
            }
        }
    }
}
