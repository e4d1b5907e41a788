/*
 * Command content service that, when exactly one item is selected, removes the Find Examples
 * command from the hardware group of the configuration pane; with zero or several items selected
 * it leaves the content unchanged.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Design
{
    internal sealed class RemoveFindExamplesCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The cast throws InvalidCastException if the context does not also implement
            // ICommandVisualFactoryContext.
            var selectedCount = ((ICommandVisualFactoryContext) context).Selection.HasExactly(1);
            if (!selectedCount)
                return;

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
