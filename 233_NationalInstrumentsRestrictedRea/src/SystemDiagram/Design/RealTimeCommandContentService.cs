using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

using CommandContentService = NationalInstruments.MetaDiagram.Design.CommandContentService;
using DriverDetailsCommands = NationalInstruments.SystemDiagram.Design.DriverDetailsCommands;
using AdvancedCommands = NationalInstruments.SystemDiagram.Design.AdvancedCommands;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Responsible for creating the <see cref="ContextMenuCommands"/> presented to the user during context sensitive activation,
    /// incorporations relevant user friendly information into created elements.
    /// The Real-Time commands are the same as their Win32, version with the following exceptions:
    /// Remove DriverDetailsCommands.Group: Real-Time doesn't currently have components that have drivers.
    /// Remove AdvancedCommands.LaunchMax: Real-Time does not use or have Max.
    /// </summary>
    public sealed class RealTimeCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Each using block closes its scope when it ends, so these removals touch only the
            // configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                // The whole driver-details group is removed at pane level.
                context.Remove(DriverDetailsCommands.Group);
                using (context.AddGroup(AdvancedCommands.Group))
                {
                    // LaunchMax is removed inside the Advanced group's scope, so the other
                    // Advanced commands stay.
                    context.Remove(AdvancedCommands.LaunchMax);
                }
            }
        }
    }
}
