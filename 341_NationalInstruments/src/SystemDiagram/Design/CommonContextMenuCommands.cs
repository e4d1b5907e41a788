using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the context menus of the system diagram's root diagram, parts, ports and
    /// palettes): the commands the system diagram's context menus share. The hardware matching and add-hardware items
    /// are the toolbar's and the add hardware dialog's commands, the port management item the ports' command; renaming to a
    /// custom label starts the label edit of the one selected item (its view model's StartEditingLabel) where the item
    /// may be renamed. Its other members (finding a part in the table, hiding ports, placing unplaced live hardware,
    /// adding a comment at a point) are not written: the tree holds neither them nor the operations they would run.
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

        /// <summary>Starts editing the label (the custom name) of the one selected item.</summary>
        public static readonly ICommandEx RenameToCustomLabel = new ShellSelectionRelayCommand(OnRenameToCustomLabel, CanRenameToCustomLabel)
        {
            LabelTitle = SystemDiagramConstants.UserRename,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(RenameToCustomLabel)),
            LargeImageSource = SystemDiagramCommandImages.RenameToCustomLabelLarge.Value,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        private static void OnRenameToCustomLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            switch (selection.SingleOrDefault())
            {
                case SystemDocumentViewElementViewModel element:
                    element.StartEditingLabel();
                    break;
                case SystemDocumentStructureViewModel structure:
                    structure.StartEditingLabel();
                    break;
            }
        }

        private static bool CanRenameToCustomLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selected = selection.Take(2).ToList();
            return selected.Count == 1
                && (selected[0] is SystemDocumentViewElementViewModel || selected[0] is SystemDocumentStructureViewModel)
                && SystemDocumentViewModelUtilities.CanRename((ISystemDocumentContentViewModel)selected[0]);
        }
    }
}
