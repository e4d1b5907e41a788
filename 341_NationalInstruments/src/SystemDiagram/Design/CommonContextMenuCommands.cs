using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the context menus of the system diagram's root diagram, parts, ports and
    /// palettes): the commands the system diagram's context menus share. The hardware matching and add-hardware items
    /// are the toolbar's and the add hardware dialog's commands, the port management item the ports' command. Its other members (finding a part in the table,
    /// renaming to a custom label, hiding ports, placing unplaced live hardware, adding a comment at a point) are not
    /// written: the tree holds neither them nor the operations they would run.
    /// </summary>
    public static class CommonContextMenuCommands
    {
        /// <summary>Turns hardware matching on.</summary>
        public static readonly ICommandEx EnableHardwareMatching = ToolbarCommands.EnableHardwareMatching;

        /// <summary>Turns hardware matching off.</summary>
        public static readonly ICommandEx DisableHardwareMatching = ToolbarCommands.DisableHardwareMatching;

        /// <summary>Opens the add hardware dialog.</summary>
        public static readonly ICommandEx ShowAddHardwareDialog = AddHardwareDialogCommands.ShowAddHardwareDialog;

        /// <summary>Opens the port management popup of the selection (the ports' command, whose help id names this member).</summary>
        public static readonly ICommandEx ManagePortsSelectionCommand = ReconfigurablePortCommands.ManagePorts;
    }
}
