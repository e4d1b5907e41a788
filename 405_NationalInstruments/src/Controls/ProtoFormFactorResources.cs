// Written new (declared in no part): the UI type names of configuration pane commands that 351's windowed panel commands
// give their commands (UIType). No file holds their texts, so each is a plain value equal to its own name (the lead's decision).
namespace NationalInstruments.Controls
{
    /// <summary>
    /// The UI type names of configuration pane commands.
    /// </summary>
    public static class ProtoFormFactorResources
    {
        /// <summary>A check box of the configuration pane.</summary>
        public const string ConfigurationPaneCheckBoxCommandName = nameof(ConfigurationPaneCheckBoxCommandName);

        /// <summary>A drop-down of the configuration pane.</summary>
        public const string ConfigurationPaneDropDownCommandName = nameof(ConfigurationPaneDropDownCommandName);

        /// <summary>A radio group of the configuration pane.</summary>
        public const string ConfigurationPaneRadioCommandName = nameof(ConfigurationPaneRadioCommandName);

        /// <summary>A text box of the configuration pane.</summary>
        public const string ConfigurationPaneTextBoxCommandName = nameof(ConfigurationPaneTextBoxCommandName);
    }
}
