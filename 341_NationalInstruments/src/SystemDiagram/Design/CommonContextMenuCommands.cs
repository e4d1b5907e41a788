using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the context menus of the system diagram's root diagram, parts, ports and
    /// palettes): the commands the system diagram's context menus share. The hardware matching and add-hardware items
    /// are the toolbar's and the add hardware dialog's commands, the port management item the ports' command; renaming to a
    /// custom label starts the label edit of the one selected item (its view model's StartEditingLabel) where the item
    /// may be renamed; hiding a port clears its show-in-diagram flag (the flexible ports' visibility change), managing the
    /// ports' visibility opens the ports' popup. Its other members (finding a part in the table, placing unplaced live
    /// hardware, adding a comment at a point) are not written: the tree holds neither them nor the operations they would run.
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

        /// <summary>Hides the port the command's instance carries (its parameter) in the diagram.</summary>
        public static readonly ICommandEx HidePort = new ShellSelectionRelayCommand(OnHidePort)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_HidePort,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(HidePort)),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        /// <summary>The hide-port item of a port's context menu.</summary>
        /// <param name="port">The port (connector) to hide.</param>
        public static ICommandEx BuildCommandForHidingPort(ISystemModelContent port) => HidePort.SetParameter(port);

        /// <summary>The item of a port's context menu that opens the ports' visibility popup at the port.</summary>
        /// <param name="portViewModel">The port's view model (the popup opens at it).</param>
        public static ICommandEx BuildCommandForManagingPortsVisibility(IViewModel portViewModel) => ManagePortsSelectionCommand.SetParameter(portViewModel);

        private static void OnHidePort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is ISystemModelContent port)
            {
                FlexiblePortsOverlayCommands.ChangeConnectorVisibility(port, false);
            }
        }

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
            return selection.CanRename();
        }

        /// <summary>
        /// Whether the selection is one item whose label can be edited (the rename command's rule; the parts view's
        /// context menu offers the command by it).
        /// </summary>
        internal static bool CanRename(this IEnumerable<IViewModel> selection)
        {
            var selected = selection.Take(2).ToList();
            return selected.Count == 1
                && (selected[0] is SystemDocumentViewElementViewModel || selected[0] is SystemDocumentStructureViewModel)
                && SystemDocumentViewModelUtilities.CanRename((ISystemDocumentContentViewModel)selected[0]);
        }
    }
}
