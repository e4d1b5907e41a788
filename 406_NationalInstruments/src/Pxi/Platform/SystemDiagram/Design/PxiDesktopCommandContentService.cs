/*
 * Adds the configuration pane content for this kind of PXI chassis. It opens a configuration pane
 * scope on the presentation context and hands the work to the static resource manager helper of
 * the embedded controller service, so both services show the same commands.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// <see cref="CommandContentService"/> that manages UI content for remote PXI chassis
    /// </summary>
    internal sealed class PxiDesktopCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // Commands added inside this scope belong to the configuration pane section, which
            // closes when the scope is disposed.
            using (context.AddConfigurationPaneContent())
            {
                // Changes made to this shared helper also change what this pane shows.
                PxiEmbeddedControllerCommandContentService.AddResourceManagerConfigurationCommands(
                    context,
                    content);
            }
        }
    }
}
