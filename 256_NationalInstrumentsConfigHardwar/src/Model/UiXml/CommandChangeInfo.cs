namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class keeps track of the default state of a given command that might be modified given some 
    /// view based on parameters that we know don't hold when instantiating the command
    /// </summary>
    internal class CommandChangeInfo : ChangeInfo
    {
        /// <summary>
        /// Gets or sets the default value for IsVisible on the command
        /// </summary>
        /// <value><c>true</c> if the default value for IsVisible on the command; otherwise, <c>false</c>.</value>
        public bool DefaultIsVisible { get; set; }
        /// <summary>
        /// Gets or sets the default value for IsEnabled on the command
        /// </summary>
        /// <value><c>true</c> if the default value for IsEnabled on the command; otherwise, <c>false</c>.</value>
        public bool DefaultIsEnabled { get; set; }
        /// <summary>
        /// Gets whether or not the value of IsVisible may have been changed.
        /// </summary>
        public bool IsVisible
        {
            // Reads Overrides first and falls back to the saved default, so SaveDefaultsIfNeeded
            // must run before these values are meaningful.
            get { return GetValue(ChangeType.Visible, DefaultIsVisible); }
        }
        /// <summary>
        /// Gets whether or not the value of IsEnabled may have been changed.
        /// </summary>
        public bool IsEnabled
        {
            get { return GetValue(ChangeType.IsEnabled, DefaultIsEnabled); }
        }

        /// <summary>
        /// Saves the that the defaults for the command if they aren't already saved.
        /// </summary>
        public void SaveDefaultsIfNeeded(CommandDefinition command)
        {
            // Only the first call records defaults, so a command already changed by an earlier
            // rule pass cannot overwrite the true originals.
            if (!DefaultValuesSet)
            {
                DefaultIsVisible = command.IsVisible;
                DefaultIsEnabled = command.IsEnabled;
                DefaultValuesSet = true;
            }
        }
    }
}
