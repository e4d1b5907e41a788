/*
 * Builds the configuration pane for Automotive Ethernet ports. An identity group shows read-only
 * adapter facts and the enum settings, and whether those settings can be edited depends on a
 * matching discovery entry. A collapsed advanced group holds the live-system commands. The base
 * class then appends help text after this content, and the hardware alias string is always the
 * localized interface name.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design
{
    /// <summary>
    /// Defines command content used for Automotive Ethernet port catalog items.
    /// </summary>
    internal sealed class AutomotiveEthernetPortCommandContentService : XNETPortBaseCommandContentService
    {
        /// <summary>
        /// Creates configuration pane command content for Automotive Ethernet port items.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <param name="content">The content for the configuration item.</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            #region properties

            // editable is true only when a matching discovery entry is found, and that flag is
            // passed to each AddEnumCommandConditionally call below.
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            bool editable = discoveryContent != null;

            // Each using scope closes its pane or group when disposed, so a command must be added
            // inside the block of the group it belongs to.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(NationalInstruments.SystemDiagram.Design.IdentityCommands.Group))
                {
                    // Adapter name, description, MAC address, IP address and the reported link
                    // speed are always added as static text, whatever the value of editable.
                    context.Add(XNETCommands.AdapterName, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.AdapterDescription, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.MacAddress, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.IPAddress, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.LinkSpeed, StaticTextFactory.ForConfigurationPane);
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.PortMode, editable);
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.PhyState, editable);
                    // LinkSpeedConfigured needs both conditions; for example, of the three module
                    // catalog items only the 8523 sets XNET_EnetSupportsMultipleLinkSpeeds to
                    // true.
                    bool isMultipleLinkSpeedPort = XNETCommandHelpers.PortSupportsMultipleLinkSpeeds(content);
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.LinkSpeedConfigured, editable && isMultipleLinkSpeedPort);
                }

                // The advanced group uses the collapsed wrap-panel layout, unlike the identity
                // group, which takes the default layout.
                using (context.AddGroup(NationalInstruments.SystemDiagram.Design.AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(NationalInstruments.SystemDiagram.Design.AdvancedCommands.FindInLiveSystem);
                    // FindInLiveSystem is always offered, but LaunchMax is added only when the
                    // content is not in a remote system.
                    if (!DiagramDiscoveryUtilities.IsInRemoteSystem(content))
                    {
                        context.Add(NationalInstruments.SystemDiagram.Design.AdvancedCommands.LaunchMax);
                    }
                }
            }

            #endregion

            #region help text

            // The base call runs after this class has added its own pane content, so the help text
            // is added last.
            base.CreateConfigurationPaneCommandContentCore(context, content);
            #endregion
        }

        /// <summary>
        /// The content argument is ignored, so every port gets the same localized InterfaceName
        /// string.
        /// </summary>
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return LocalizedStrings.InterfaceName;
        }
    }
}
