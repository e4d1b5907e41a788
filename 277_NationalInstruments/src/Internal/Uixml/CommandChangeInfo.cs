/*
 * Resolves a command's visibility and enabled state from overrides. It falls back to the command's
 * own values, which are captured once.
 */
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    class CommandChangeInfo : ChangeInfo
    {
        public bool DefaultIsVisible { get; set; }
        public bool DefaultIsEnabled { get; set; }

        public bool IsVisible
        {
            get { return this.GetValue(ChangeType.Visible, this.DefaultIsVisible); }
        }

        public bool IsEnabled
        {
            get { return this.GetValue(ChangeType.IsEnabled, this.DefaultIsEnabled); }
        }

        public void SaveDefaultsIfNeeded(CommandDefinition command)
        {
            // Only the first call captures defaults, so later calls with a changed command cannot
            // replace the original values.
            if (!this.DefaultValuesSet)
            {
                this.DefaultIsVisible = command.IsVisible;
                this.DefaultIsEnabled = command.IsEnabled;
                this.DefaultValuesSet = true;
            }
        }
    }
}
