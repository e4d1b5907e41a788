/*
 * Builds the configuration pane for XNET ports. The Identity group gets the model name, and a
 * collapsed Advanced group gets the find-in-explorer command plus LaunchMax for local systems
 * only. The base class then adds PortNumber and Protocol to the Identity group. The hardware alias
 * label reads as the device name string.
 */
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design
{
    /// <summary>
    /// Command content providers for each driver type. Provides context commands for each driver type.
    /// </summary>
    internal sealed class XNETPortCommandContentService : XNETPortBaseCommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(
            Core.ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.ModelName, StaticTextFactory.ForConfigurationPane);
                }
                using (context.AddGroup(AdvancedCommands.Group,
                                        WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(AdvancedCommands.FindInSystemExplorer);

                    // LaunchMax is left out for content that belongs to a remote system.
                    if (!SystemManagement.DiagramDiscoveryUtilities.IsInRemoteSystem(content))
                    {
                        context.Add(AdvancedCommands.LaunchMax);
                    }
                }
            }
            // The base is called after this method's own entries, in a separate configuration pane
            // scope.
            base.CreateConfigurationPaneCommandContentCore(context, content);

        }

        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return LocalizedStrings.SystemDiagramCommands_DeviceName;
        }

    }
}
