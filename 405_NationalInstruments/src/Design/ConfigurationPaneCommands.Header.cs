using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the group at the top of the configuration pane that 341's system documents and 309's type
    // definitions put a selection's icon and name in.
    public static partial class ConfigurationPaneCommands
    {
        /// <summary>The configuration pane's header group (first of its groups).</summary>
        public static readonly ICommandEx HeaderGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:HeaderGroupCommand",
            Weight = 0
        };
    }
}
