/*
 * Removes the Find Examples command from the configuration pane's hardware command group when
 * exactly one item is selected; with zero or several selected items, nothing is removed.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.Mxi.Devices.SystemDiagram.Design
{
    internal sealed class RemoveFindExamplesCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // HasExactly(1) limits the removal to a single selection, so multi-item selections
            // keep their default commands.
            if (context.Selection.HasExactly(1))
            {
                // The nested using blocks open the configuration pane content and the hardware
                // group in turn and dispose them in reverse order, so the removal targets that
                // group within the pane.
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(UseHardwareCommands.Group))
                    {
                        context.Remove(UseHardwareCommands.FindExamples);
                    }
                }
            }
        }
    }
}
