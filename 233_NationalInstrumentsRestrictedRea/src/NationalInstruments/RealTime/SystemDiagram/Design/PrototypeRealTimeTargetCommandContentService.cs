/*
 * Fills the configuration pane for a prototype real-time target. A header and documentation
 * section comes first, then a properties group with connect, connection-state and target-address
 * commands. Secure-connect, username and password commands are added to that group only when
 * Release readiness is allowed.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.RealTime.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Command Content Service for Prototype Targets
    /// </summary>
    public sealed class PrototypeRealTimeTargetCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
            // The nested using blocks close the group and the pane once their scope ends. Any
            // command added after a block closes no longer lands in the properties group.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ResourceCommands.PropertiesGroup))
                {
                    context.Add(RealTimeCommands.RealTimeConnectCommand);
                    context.Add(RealTimeCommands.ConnectionStateCommand);
                    context.Add(RealTimeCommands.TargetAddressCommand);
                    // When this readiness check fails, the group holds only the three connection
                    // commands.
                    if (CodeReadinessSupport.AllowReadiness(NationalInstruments.Core.CodeReadiness.Release))
                    {
                        context.Add(RealTimeCommands.SetSecureConnectCommand);
                        context.Add(RealTimeCommands.SetUsernameCommand);
                        context.Add(RealTimeCommands.SetPasswordCommand);
                    }
                }
            }
        }
    }
}
