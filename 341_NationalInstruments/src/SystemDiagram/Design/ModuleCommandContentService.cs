/*
 * Builds the configuration pane content for a module. With exactly one item selected, it adds a
 * static slot-number text to the identity group and removes the update-chassis-modules command.
 * With any other selection count, it adds nothing.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class ModuleCommandContentService : CommandContentService
    {
        #region CommandContentService overrides

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Zero or several selected items return here, so the pane gets none of the content
            // below.
            if (!context.Selection.HasExactly(1))
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.SlotNumber, StaticTextFactory.ForConfigurationPane);
                }

                // The removal runs inside the configuration pane scope, after the identity group
                // scope has closed.
                context.Remove(HardwareMatchingCommands.UpdateChassisModules);
            }
        }

        #endregion
    }
}
