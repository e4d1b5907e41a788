using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the untitled group that heads the configuration pane (288's data viewer document puts its name box there).
    public static partial class ConfigurationPaneCommands
    {
        /// <summary>The configuration pane's first group, without a title.</summary>
        public static readonly ICommandEx DefaultGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:DefaultGroupCommand",
            Weight = 0.0
        };
    }
}
