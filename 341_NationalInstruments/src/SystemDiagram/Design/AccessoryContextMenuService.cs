/*
 * Adjusts the context menu built for an accessory. It looks up the system hardware view model that
 * shows the content in the active editor. Only when the menu was raised by that view model and it
 * is selectable does it add a separator and the update-accessory and update-chassis-modules
 * commands, and remove the rename-to-custom-label command.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Context menu action service to remove "Rename" from the accessory content context menu
    /// </summary>
    internal sealed class AccessoryContextMenuService : SystemHardwareContextMenuService
    {
        /// <inheritdoc />
        public override void OnCreateContextMenu(ISystemModelContent content, CreateContextMenuRoutedEventArgs args, DocumentEditSite site)
        {
            var systemHardwareViewModel = GetViewModelForContent(content, site);
            // The comparison is by reference, so menus raised from any other source are left
            // exactly as the base service built them.
            if (args.ViewModelSource == systemHardwareViewModel &&
                ((IElementViewModel)systemHardwareViewModel).IsSelectable(systemHardwareViewModel.View))
            {
                // The separator is tied to the update-chassis-modules command, which is added two
                // lines below it.
                var separator = CommandHelpers.CreateAdjacentSeparator(HardwareMatchingCommands.UpdateChassisModulesContextMenu, false);
                args.Add(new ShellCommandInstance(separator));
                args.Add(HardwareMatchingCommands.UpdateAccessoryContextMenu);
                args.Add(HardwareMatchingCommands.UpdateChassisModulesContextMenu);
                // Removing the rename command means accessories cannot be given a custom label
                // from this menu.
                args.Remove(CommonContextMenuCommands.RenameToCustomLabel);
            }
        }

        private ISystemHardwareViewModel GetViewModelForContent(ISystemModelContent content, DocumentEditSite site)
        {
            // The success flag is ignored; whatever diagramContent holds afterwards is what the
            // lookup below receives.
            SystemDocumentContent.TryGetSystemDocumentContent(content, out ISystemDiagramContent diagramContent);
            // The result is null when the designer has no view model, or when the found view model
            // does not implement ISystemHardwareViewModel.
            return site.ActiveDocumentEditor.Designer.ViewModel?.TryGetViewModelForModel(diagramContent as Element) as ISystemHardwareViewModel;
        }
    }
}
