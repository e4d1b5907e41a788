/*
 * Gives clock nodes their context menu: the base module resource menu items plus a
 * rename-to-custom-label command. It is registered for ClockKind when the system diagram namespace
 * builds its process services.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class ClockContextMenuItemsService : ModuleResourceContextMenuItemsService
    {
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            // The rename command gets weight 0.7 and is appended after all base items in the
            // returned sequence.
            var renameToCustom = new ShellCommandInstance(CommonContextMenuCommands.RenameToCustomLabel) { Weight = 0.7 };
            return base.GetItemsCore(elementViewModel, content).Append(renameToCustom);
        }
    }

    [ProcessServiceBuilder(SourceModel.SystemDiagramDefinition.SystemDiagramXmlNamespace)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClockContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A single menu service instance is registered, and because the builder part is
            // Shared, MEF creates the builder itself only once.
            helper.RegisterContextMenuItemsService<ClockKind>(new ClockContextMenuItemsService());
        }
    }
}
