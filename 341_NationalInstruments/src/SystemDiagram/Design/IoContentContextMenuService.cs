/*
 * Registers a context menu service for IO port kinds that adds a rename-to-custom-label entry to
 * the items from the module resource base service. The builder is a shared composition part
 * attached to the system diagram process. Build creates one service instance and registers it
 * against IOPortKind, so that one instance serves every IO port.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Service for getting IO port specific context menu items
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemDiagram")]
    internal class IoContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterContextMenuItemsService<IOPortKind>(new IoContextMenuItemsService());
        }
    }

    /// <summary>
    /// Service for getting IO port specific context menu items
    /// </summary>
    internal class IoContextMenuItemsService : ModuleResourceContextMenuItemsService
    {
        /// <inheritdoc />
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            // Each call builds a new command instance with the user-rename label and a weight of
            // 0.7.
            var renameToLabelCommand = new ShellCommandInstance(CommonContextMenuCommands.RenameToCustomLabel)
            {
                LabelTitle = SystemDiagramConstants.UserRename,
                Weight = 0.7
            };

            // Concat is lazy, so base items are produced only when the result is enumerated, and
            // the rename entry always comes after all of them.
            return base.GetItemsCore(elementViewModel, content).Concat(new[] { renameToLabelCommand });
        }
    }
}
