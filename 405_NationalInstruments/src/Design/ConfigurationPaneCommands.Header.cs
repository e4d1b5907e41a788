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

        /// <summary>Gets the group of the standard header row (icon, name, type) that
        /// <see cref="ConfigurationHeaderHelpers.AddConfigurationHeaderContent(ICommandPresentationContext, ICommandEx, ICommandEx, ICommandEx)"/>
        /// adds: a view model that shows a header of its own removes it (309's type definition reference, 219, 295, 307), 259's
        /// documents group their header rows under it.</summary>
        public static ICommandEx HeaderCommand => ConfigurationHeaderHelpers.HeaderRowCommand;
    }
}
