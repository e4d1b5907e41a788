using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Registers the context menu items service for software modules at the SystemHardware architecture.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SystemHardwareSoftwareContextMenuItemsServiceBuilder: IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One shared instance serves every SoftwareKind element, so the service must hold no
            // per-menu state.
            helper.RegisterContextMenuItemsService<SoftwareKind>(new SystemHardwareSoftwareContextMenuItemsService());
        }
    }

    /// <summary>
    /// Provides a context menu items for software modules at the SystemHardware architecture.
    /// </summary>
    public class SystemHardwareSoftwareContextMenuItemsService
        : ModuleResourceContextMenuItemsService
    {
        /// <summary>
        /// Get the items to show on a context menu when a module resource is active
        /// </summary>
        /// <param name="elementViewModel">The element view model being right clicked on</param>
        /// <param name="content">The content context if present</param>
        /// <returns>A set of commands for the shell</returns>
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
			var items = new List<ShellCommandInstance>();

			items.Add(new ShellCommandInstance(CommonContextMenuCommands.HighlightInFiles) { Weight = 0.5 });

            var openSoftwareToSpecificDiagram = new ShellCommandInstance(CommonContextMenuCommands.OpenSoftwareToSpecificDiagram) { Weight = 0.3 };

            // Without a content context the view model itself must implement
            // IProvideSystemDocumentContent, otherwise the cast throws.
            var systemModel = content != null ? content.SystemModelContent : ((IProvideSystemDocumentContent)elementViewModel).SystemModelContent;
            var documentManager = systemModel.Curator.Host.GetSharedExportedValue<IDocumentManager>();
            var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(systemModel);

            var infos = documentManager.GetEditorInfos(envoy);

            // A null result leaves the command without a sub-menu parameter, so it opens with the
            // default editor.
            var openSoftwareToSpecificDiagramSubItems = this.GetSubOpenCommands(infos, envoy);
            if (openSoftwareToSpecificDiagramSubItems != null)
            {
                openSoftwareToSpecificDiagram.CommandParameter = new ItemsEnumerableCommandParameter(openSoftwareToSpecificDiagram)
                {
                    Items = openSoftwareToSpecificDiagramSubItems
                };
            }

            items.Add(openSoftwareToSpecificDiagram);

            // Base items come first; the weights set here decide where these two entries sort
            // among them.
            return base.GetItemsCore(elementViewModel, content).Concat(items);
        }

        /// <summary>
        /// Get the commands for the sub items of the OpenSoftwareToSpecificDiagram command.
        /// </summary>
        /// <param name="editors">The list of available editors info for the software envoy</param>
        /// <param name="envoy">The envoy of the software target</param>
        protected virtual IEnumerable<ShellCommandInstance> GetSubOpenCommands(IEnumerable<IDocumentEditControlInfo> editors, Envoy envoy)
        {
            // A sub-menu is only worth showing when there is a choice, so zero or one editor
            // yields null.
            if (editors == null || !editors.HasMoreThan(1))
            {
                return null;
            }

            // Deferred Select: the commands are built each time the sub-menu enumerates the items,
            // not here.
            var subItems = editors.Select(info =>
            {
                var command = new ShellCommandInstance(CommonContextMenuCommands.OpenSoftwareToSpecificDiagram)
                {
                    LabelTitle = info.Name
                };
                // The editor type is the parameter the command uses to pick which editor to open.
                command.SetParameter(info.EditorType);

                return command;
            });

            return subItems;
        }
    }
}
