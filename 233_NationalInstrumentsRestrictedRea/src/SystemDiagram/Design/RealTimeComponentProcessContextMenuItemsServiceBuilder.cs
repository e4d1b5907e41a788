/*
 * Registers a context menu items service for components (ComponentKind) placed on Real-Time
 * targets (RealTimeTargetKind). That service adds the Real-Time deploy and run commands, plus the
 * Real-Time debug command when built-application debugging is enabled, after the base class's
 * items. It also excludes the generic create-distribution command from the menu, and excludes the
 * generic debug and run commands when the same feature toggle is on. The commands added and the
 * exclusions both depend on that toggle, read each time the menu items are requested.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.SourceModel;
using ComponentKind = NationalInstruments.Builders.SystemModel.ComponentKind;
using ContextMenuItemsService = NationalInstruments.SystemDiagram.Design.ContextMenuItemsService;
using ContextMenuItemsServiceExtensions = NationalInstruments.SystemDiagram.Design.ContextMenuItemsServiceExtensions;
using CreateDistributionFromComponentCommand = NationalInstruments.Builders.SystemDiagram.Design.CreateDistributionFromComponentCommand;
using DebugApplicationProcessCommand = NationalInstruments.Builders.SystemDiagram.Design.DebugApplicationProcessCommand;
using RunApplicationProcessCommand = NationalInstruments.Builders.SystemDiagram.Design.RunApplicationProcessCommand;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    #pragma warning disable 618
    /// <summary>
    /// Shared creation policy gives one builder instance per composition container.
    /// </summary>
    [NationalInstruments.SourceModel.ProcessServiceBuilder(RealTimeConstants.RealTimeNamespace)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RealTimeComponentProcessContextMenuItemsServiceBuilder : IProcessServiceBuilder
    #pragma warning restore 618
    {
         /// <summary>
         /// Builds the model designs into the source model.
         /// </summary>
         /// <param name="helper">Helper interface.</param>
         public void Build(IProcessServiceBuilderHelper helper)
         {
             // The generic pair ties this service to ComponentKind elements on RealTimeTargetKind,
             // so other kinds keep their own menu services.
             ContextMenuItemsServiceExtensions.RegisterContextMenuItemsService<ComponentKind, RealTimeTargetKind>(
                 helper, new RealTimeComponentProcessContextMenuItemsService());
         }

        private class RealTimeComponentProcessContextMenuItemsService: ContextMenuItemsService
        {
            /// <inheritdoc />
            protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
            {
                // New ShellCommandInstance objects are built on each call, while the commands they
                // wrap are shared singletons.
                var commands = new List<ShellCommandInstance>();

                ShellCommandInstance deployToTargetCommandInstance = new ShellCommandInstance(
                    DeployRealTimeComponentCommand.DeployCommand);
                commands.Add(deployToTargetCommandInstance);

                ShellCommandInstance runCommandInstance = new ShellCommandInstance(
                    RunRealTimeComponentCommand.RunCommand);
                commands.Add(runCommandInstance);

                // The toggle is checked on every call, so the debug entry follows the toggle's
                // current value.
                if (NationalInstruments.FeatureToggles.CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
                {
                    ShellCommandInstance debugCommandInstance = new ShellCommandInstance(
                        DebugRealTimeApplicationCommand.DebugCommand);
                    commands.Add(debugCommandInstance);
                }

                // Base items come first and the Real-Time commands follow in order: deploy, run,
                // then debug if present.
                return base.GetItemsCore(elementViewModel, content).Concat(commands);
            }

            /// <inheritdoc />
            protected override IEnumerable<string> GetExcludedItemIds()
            {
                IList<string> commandList = new List<string>();

                // Create-distribution is excluded whatever the toggle's value.
                commandList.Add(CreateDistributionFromComponentCommand.CreateDistributionCommand.UniqueId);

                // With the toggle on, three ids are excluded; with it off, only the
                // create-distribution id is.
                if (NationalInstruments.FeatureToggles.CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
                {
                    commandList.Add(DebugApplicationProcessCommand.DebugCommand.UniqueId);
                    commandList.Add(RunApplicationProcessCommand.RunCommand.UniqueId);
                }

                // The extra ids add to the base exclusions rather than replacing them.
                return base.GetExcludedItemIds().Concat(commandList);
            }
        }
    }
}
