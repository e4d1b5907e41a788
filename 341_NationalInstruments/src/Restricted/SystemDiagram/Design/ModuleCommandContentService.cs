/*
 * Builds the configuration pane commands for a module. When exactly one item is selected, it adds
 * a slot number text inside an identity group and removes the chassis-module update command.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// <see cref="CommandContentService"/> for <see cref="ModuleKind"/>.
    /// </summary>
    internal sealed class ModuleCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // With zero items or several items selected, the method returns before it opens any
            // configuration pane content.
            if (!context.Selection.HasExactly(1))
                return;

            using (context.AddConfigurationPaneContent())
            {
                // Top section : slot information
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.SlotNumber, StaticTextFactory.ForConfigurationPane);
                }

                // Removing the chassis-module update command here keeps it out of this module's
                // configuration pane.
                context.Remove(HardwareMatchingCommands.UpdateChassisModules);
            }
        }
    }
}
