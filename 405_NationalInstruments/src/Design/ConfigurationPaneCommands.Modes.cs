using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Design
{
    // Written new: the groups 205's test panel puts its mode choices (in the pane's header) and its terminal type choice in.
    public static partial class ConfigurationPaneCommands
    {
        /// <summary>The configuration pane's group of a node's modes.</summary>
        public static readonly ICommandEx ModesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_ModesGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:ModesGroupCommand",
            Weight = 0.02
        };

        /// <summary>The configuration pane's group of a node's terminals.</summary>
        public static readonly ICommandEx TerminalsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_TerminalsGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:TerminalsGroupCommand",
            Weight = 0.05
        };
    }
}
