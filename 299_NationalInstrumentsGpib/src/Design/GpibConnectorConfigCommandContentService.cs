/*
 * Builds the configuration pane for diagram content that holds a downstream GPIB connector. The
 * command groups shown depend on the parent's kind and on the matching discovery content.
 * GpibCommandHelpers checks for the controller port, driver installation and non-genuine hardware,
 * and DiagramDiscoveryUtilities maps diagram content to its discovery content. Identity rows,
 * driver details and troubleshooting are added only under certain conditions. The settings,
 * termination, advanced and utility groups are added whenever the port check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// Represents the method for determining the configuration command content for the property panel.
    /// </summary>
    public class GpibConnectorConfigCommandContentService : CommandContentService
    {
        /// <summary>
        /// Creates the command content for a configuration pane command representing the specified model content.
        /// </summary>
        /// <param name="context">Contextual information for the creation of the command content.</param>
        /// <param name="content">The model content.</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // HasGpibControllerPort searches the content and its descendants for a GPIB connector
            // process that is downstream in its topology; without one, this service adds no pane
            // content at all.
            if (!GpibCommandHelpers.HasGpibControllerPort(content))
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            {
                var parentContent = content.Parent;
                // A null parent counts as not being a PXI embedded controller, so the serial
                // number and driver details branches below are skipped.
                bool isPxiEmbeddedController = parentContent?.IsKind<PxiEmbeddedControllerKind>() ?? false;

                // This can be null when nothing was discovered for the content; the driver check
                // then returns false and the remote-system check is skipped.
                var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    ISystemModelContent discoveryContentToCheck = null;
                    if (discoveryContent != null)
                    {
                        // Walks up from the discovery content through its ancestors and takes the
                        // first node that has a non-null hardware alias; if none has one, this
                        // stays null.
                        discoveryContentToCheck = discoveryContent.SelfAndAncestorContent.FirstOrDefault(c => c.CheckValue<string>(DiscoverySymbols.HardwareAlias, x => x != null));
                    }

                    // The helper returns false for null, checks the parent instead of a GPIB
                    // connector that is not under a PXI embedded controller, and treats a
                    // GpibEnet1000DeviceKind node as installed whatever the driver check says.
                    if (GpibCommandHelpers.IsDiscoveryContentDriverInstalled(discoveryContentToCheck))
                    {
                        context.Add(GpibConnectorIdCommands.GpibPortInterfaceId, ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                    else
                    {
                        // Without an installed driver, static not-available text takes the place
                        // of the editable interface id combo box.
                        context.Add(
                            GpibConnectorIdCommands.GpibInterfaceIdNotAvailable,
                            StaticTextFactory.ForConfigurationPane);
                    }

                    if (isPxiEmbeddedController && discoveryContentToCheck != null)
                    {
                        // The serial number row appears only for a PXI embedded controller whose
                        // aliased discovery node has a non-empty serial number.
                        if (discoveryContentToCheck.CheckValue<string>(DiscoverySymbols.SerialNumber, x => !string.IsNullOrEmpty(x)))
                        {
                            context.Add(IdentityCommands.SerialNumber, StaticTextFactory.ForConfigurationPane);
                        }
                    }
                }

                // Driver details are added only for a PXI embedded controller while the
                // remove-RT-warning toggle is off; the RT support contents also need discovery
                // content that lies in a remote system.
                if (!GpibDesignFeatureToggles.IsRemoveRtWarningSupportEnabled && isPxiEmbeddedController)
                {
                    DriverDetailsCommands.Add(context, content);

                    if (discoveryContent != null && discoveryContent.IsContentInRemoteSystem())
                    {
                        using (context.AddGroup(DriverDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                        {
                            GpibRtSupportCommands.AddContentsForGpibRtSupport(context);
                        }
                    }
                }

                context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);

                using (context.AddGroup(GpibSettingCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    context.Add(GpibSettingCommands.PrimaryAddress);
                    context.Add(GpibSettingCommands.SecondaryAddress);
                    context.Add(GpibSettingCommands.IoTimeout);
                    context.Add(GpibSettingCommands.SystemController);
                    context.Add(GpibSettingCommands.Autopolling);
                }

                using (context.AddGroup(GpibTerminationSettingCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(GpibTerminationSettingCommands.SendEoiAtEndOfWrite);
                    context.Add(GpibTerminationSettingCommands.SetEoiWithEosOnWrite);
                    context.Add(GpibTerminationSettingCommands.TerminateReadOnEos);
                    context.Add(GpibTerminationSettingCommands.EightBitEosCompare);
                    // The EOS byte is edited as a UInt32 limited to 0 through 255, so any accepted
                    // value fits in a single byte.
                    context.Add(GpibTerminationSettingCommands.EosByte, new NumericTextBoxFactory(SolvaNia.UInt32, new Controls.Range<uint>(0, 255)));
                }

                using (context.AddGroup(GpibAdvancedSettingCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(GpibAdvancedSettingCommands.Hs488CableLength);
                    context.Add(GpibAdvancedSettingCommands.ParallelPollDuration);
                    context.Add(GpibAdvancedSettingCommands.BusTiming);
                    context.Add(GpibAdvancedSettingCommands.AssertRenWhenSc);
                }

                // The parent's discovery content is checked, not the connector's; if no discovery
                // content matches, the helper returns false and the troubleshooting group is still
                // shown.
                if (!GpibCommandHelpers.IsDiscoveryContentGpibHardwareNotGenuine(content.Parent))
                {
                    using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                    {
                        context.Add(TroubleshootingCommands.ResetHardware);
                        context.Add(TroubleshootingCommands.SelfTestHardware);
                    }
                }

                using (context.AddGroup(GpibUtilityCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(GpibUtilityCommands.Ibic);
                };
            }
        }
    }
}
