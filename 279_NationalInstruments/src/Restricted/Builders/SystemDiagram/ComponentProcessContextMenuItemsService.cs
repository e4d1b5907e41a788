/*
 * Builds the context menu for a component on a system diagram by extending the base module
 * resource menu. GetItemsCore appends a build command in every case, a create-distribution command
 * only when the element's host has that document type available, and run and debug commands only
 * when the built-application debugging toggle is on. GetExcludedItemIds adds two common commands
 * to the base class's hidden items.
 */
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// The service that provides appropriate context menu items for System Diagram modules.
    /// </summary>
    internal class ComponentProcessContextMenuItemsService : ModuleResourceContextMenuItemsService
    {
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            Verifier.VerifyArgumentIsNotNull(elementViewModel, "elementViewModel");

            var commandInstances = new List<ShellCommandInstance>();
            commandInstances.Add(new ShellCommandInstance(BuildComponentProcessCommand.BuildCommand));
            // A missing Element or Host makes the chain null, which is not equal to true, so the
            // distribution item is left out rather than throwing.
            if (elementViewModel.Element?.Host?.IsDistributionDocumentTypeAvailable() == true)
            {
                commandInstances.Add(new ShellCommandInstance(CreateDistributionFromComponentCommand.CreateDistributionCommand));
            }
            if (CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
            {
                commandInstances.Add(new ShellCommandInstance(RunApplicationProcessCommand.RunCommand));
                commandInstances.Add(new ShellCommandInstance(DebugApplicationProcessCommand.DebugCommand));
            }
            // Base items come first, then build, distribution, run and debug, in the order they
            // were added.
            return base.GetItemsCore(elementViewModel, content).Concat(commandInstances);
        }

        protected override IEnumerable<string> GetExcludedItemIds()
        {
            var ids = new List<string>();
            ids.Add(CommonContextMenuCommands.OpenSoftwareToSpecificDiagram.UniqueId);
            ids.Add(CommonContextMenuCommands.HighlightInFiles.UniqueId);
            // Concatenating keeps every exclusion the base class already returns.
            return base.GetExcludedItemIds().Concat(ids);
        }
    }
}
