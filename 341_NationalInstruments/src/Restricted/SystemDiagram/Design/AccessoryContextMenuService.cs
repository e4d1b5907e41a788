/*
 * Adds accessory and chassis-module update commands to a hardware item's context menu. It maps the
 * content to its diagram element, looks up that element's view model in the active editor's
 * designer, and adds the commands only when the menu was raised on that view model and it is
 * selectable.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class AccessoryContextMenuService : SystemHardwareContextMenuService
    {
        public override void OnCreateContextMenu(ISystemModelContent content, CreateContextMenuRoutedEventArgs args, DocumentEditSite site)
        {
            ISystemHardwareViewModel target = GetViewModelForContent(content, site);
            // The reference check skips menus raised on any other view model, such as a parent or
            // child.
            if (ReferenceEquals(args.ViewModelSource, target) && target.IsSelectable(target.View))
            {
                // The separator is tied to the chassis-modules command, which is added last.
                args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(HardwareMatchingCommands.UpdateChassisModulesContextMenu, false)));
                args.Add(HardwareMatchingCommands.UpdateAccessoryContextMenu);
                args.Add(HardwareMatchingCommands.UpdateChassisModulesContextMenu);
            }
        }

        private ISystemHardwareViewModel GetViewModelForContent(ISystemModelContent content, DocumentEditSite site)
        {
            ISystemDiagramContent sysDiagramContent;
            SystemDocumentContent.TryGetDocumentContentFromSystemModelContent(content, out sysDiagramContent);
            // Yields null when the designer has no view model or the result is not a hardware view
            // model.
            return site.ActiveDocumentEditor.Designer.ViewModel?.TryGetViewModelForModel(sysDiagramContent as Element) as ISystemHardwareViewModel;
        }
    }
}
