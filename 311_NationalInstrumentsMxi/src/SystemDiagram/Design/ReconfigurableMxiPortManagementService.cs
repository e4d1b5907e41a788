/*
 * Builds the port-management context popup for reconfigurable MXI devices and answers the
 * facilitator, Manage Ports button and ordering queries, all from the device's
 * MxiDeviceConnectorConfigurator. When the device has no bank configurators, the overrides fall
 * back to the FlexiblePortManagementService base behavior or an empty result. Otherwise the popup
 * gets one group per bank, split by direction into an upstream radio-button group and a downstream
 * check-box group, with one command per compatible connector configuration. CanConfigureConnector
 * reads each command's state from the bank configurator, and OnConfigureConnector changes it
 * inside a user transaction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Mxi.Resources;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemDiagram.Design
{
    /// <summary>
    /// Port management service for reconfigurable MXI devices, offering the connectors
    /// each bank of the device can be configured with.
    /// </summary>
    public class ReconfigurableMxiPortManagementService : FlexiblePortManagementService
    {
        /// <inheritdoc/>
        public override void AddCommandContent(ICommandPresentationContext context, IProcess ownerProcess)
        {
            MxiDeviceConnectorConfigurator configurator = MxiDeviceConnectorConfigurator.GetFor(ownerProcess);

            // A device without banks is treated like any flexible-port device, so the base menu
            // replaces the bank groups.
            if (!configurator.BankConfigurators.Any())
            {
                base.AddCommandContent(context, ownerProcess);
                return;
            }

            foreach (MxiBankConfigurator bankConfigurator in configurator.BankConfigurators)
            {
                // The bank display name is the only varying part of the UniqueId, so banks with
                // equal display names get equal group ids.
                string bankGroupName = "MxiBankConfigurationGroup" + bankConfigurator.BankDisplayName;

                var bankGroup = new ShellRelayCommand
                {
                    LabelTitle = bankConfigurator.BankDisplayName,
                    UniqueId = bankGroupName,
                };
                using (context.AddGroup(bankGroup, ContextPopupSectionHeaderFactory.ForContextPopup))
                {
                    // Grouping by Direction yields at most one group per direction value, and any
                    // key other than Upstream is labeled and laid out as downstream.
                    foreach (var directionGroup in bankConfigurator.CompatibleConnectors.GroupBy(x => x.Direction))
                    {
                        bool isUpstream = directionGroup.Key == ConnectorDirection.Upstream;
                        var directionGroupCommand = new ShellRelayCommand
                        {
                            UniqueId = $"{directionGroup.Key}Group",
                            LabelTitle = isUpstream ? LocalizedStrings.ReconfigurableMxiPortManagementGroup_UpstreamPorts : LocalizedStrings.ReconfigurableMxiPortManagementGroup_DownstreamPorts,
                            SmallImageSource = isUpstream ? SystemDiagramReconfigurableConnectorImages.SmallUpstreamPortImage : SystemDiagramReconfigurableConnectorImages.SmallDownstreamPortImage
                        };
                        // Radio buttons match the upstream rule in OnConfigureConnector, which
                        // removes every existing upstream connector first, leaving at most one per
                        // bank. Downstream connectors toggle independently as check boxes.
                        ICommandVisualLayoutFactory layoutFactory = isUpstream ? ContextPopupGroupBoxFactory.WithRadioButtons : ContextPopupGroupBoxFactory.WithCheckBoxes;

                        using (context.AddGroup(directionGroupCommand, layoutFactory))
                        {
                            foreach (ConnectorConfiguration connectorConfiguration in directionGroup)
                            {
                                var command = CreateConnectorCommand(bankConfigurator, connectorConfiguration);
                                context.Add(command);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The bank and connector are captured in the closures, so every command shares one
        /// UniqueId. The UIType repeats the layout choice made for its group.
        /// </summary>
        private ICommandEx CreateConnectorCommand(MxiBankConfigurator configurator, ConnectorConfiguration connector)
        {
            var command = new ShellSelectionRelayCommand(
                execute: (parameter, s, host, site) => OnConfigureConnector(parameter, configurator, connector),
                canExecute: (parameter, s, host, site) => CanConfigureConnector(parameter, configurator, connector))
            {
                SmallImageSource = GetImageForConfiguration(configurator, connector),
                UIType = IsUpstream(connector) ? "radioButton" : "checkBox",
                UniqueId = "ConfigureMxiConnector"
            };

            return command;
        }

        private bool IsUpstream(ConnectorConfiguration connector)
        {
            return connector.Direction == ConnectorDirection.Upstream;
        }

        private void OnConfigureConnector(ICommandParameter parameter, MxiBankConfigurator configurator, ConnectorConfiguration connector)
        {
            // The removals and the creation share one user transaction, so switching the upstream
            // radio button is a single change. Commit is reached only if no step throws.
            using (var transaction = configurator.BankContent.FindSystemModelFacade().TransactionManager.BeginTransaction("Configure connector.", TransactionPurpose.User))
            {
                if (IsUpstream(connector))
                {
                    // ToList takes a snapshot before RemoveConnector runs, so the loop does not
                    // enumerate a sequence the removals may change. If the chosen connector
                    // already exists, it is removed here and recreated below when checked.
                    foreach (ConnectorConfiguration existing in configurator.ExistingConnectors.Where(x => IsUpstream(x)).ToList())
                    {
                        configurator.RemoveConnector(existing);
                    }
                }

                // An unchecked upstream parameter leaves the bank with no upstream connector,
                // because all of them were removed above.
                if (CheckableCommandParameter.IsCheckedOrDefault(parameter))
                {
                    configurator.CreateConnector(connector);
                }
                else
                {
                    configurator.RemoveConnector(connector);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Used as canExecute, so each query also refreshes the parameter's checked state and image
        /// from the current bank content, besides deciding enablement.
        /// </summary>
        private bool CanConfigureConnector(ICommandParameter parameter, MxiBankConfigurator configurator, ConnectorConfiguration connector)
        {
            bool connectorExists = configurator.HasConnector(connector);
            CheckableCommandParameter.SetChecked(parameter, connectorExists);
            parameter.SmallImageSource = GetImageForConfiguration(configurator, connector);

            if (IsUpstream(connector))
            {
                // Existing upstream connectors do not block an upstream option, because selecting
                // it replaces them. Only overlap with a downstream connector or an illegal
                // configuration disables it.
                return !OverlapsWithDownstreamConnectorsInBank(configurator, connector) && configurator.IsConnectorLegal(connector);
            }
            else
            {
                // An existing downstream connector stays enabled so it can be unchecked, even when
                // no new connector could be created.
                return connectorExists || configurator.CanCreateConnector(connector);
            }
        }

        private bool OverlapsWithDownstreamConnectorsInBank(MxiBankConfigurator configurator, ConnectorConfiguration connector)
        {
            return configurator.ExistingConnectors.Where(x => x.Direction == ConnectorDirection.Downstream)
                .Any(x => MxiBankConfigurator.DoConnectorsOverlap(connector, x));
        }

        private PlatformImage GetImageForConfiguration(MxiBankConfigurator configurator, ConnectorConfiguration connector)
        {
            // FirstPortDisplayNumber is one-based: a bank with StartIndex 0 shows its first port
            // as 1. TotalWidth comes from the bank's AvailableLinkWidth.
            var info = new ReconfigurableConnectorInfo
            {
                Width = connector.Width,
                TotalWidth = configurator.BankContent.GetValue<int>(MxiSymbols.AvailableLinkWidth),
                Offset = connector.Offset,
                Direction = ConnectorDirection.Unknown,
                FirstPortDisplayNumber = configurator.StartIndex + 1,
                Exists = configurator.HasConnector(connector)
            };

            return SystemDiagramReconfigurableConnectorImages.GetReconfigurableConnectorImage(info);
        }

        /// <summary>
        /// Gets all possible port connections between the facilitator content of the process the facilitator is placed on and each of its potential
        /// ports' connectable kinds.
        /// </summary>
        /// <param name="content">The content to cache the facilitator endpoints on.</param>
        /// <returns>All possible port connections between the facilitator content of the process the facilitator is placed on and each of its
        /// potential ports' connectable kinds.
        /// </returns>
        public override IEnumerable<ConnectionFacilitatorEndpoint> GetFacilitatorEndpointsForPotentialPorts(ISystemModelContent content)
        {
            MxiDeviceConnectorConfigurator configurator = MxiDeviceConnectorConfigurator.GetFor(content);
            if (!configurator.BankConfigurators.Any())
            {
                return Enumerable.Empty<ConnectionFacilitatorEndpoint>();
            }

            // Except drops configurations equal to an existing connector, so only configurations
            // not yet present on a bank become facilitator endpoints.
            return configurator.BankConfigurators.SelectMany(bankConfigurator =>
                bankConfigurator.CompatibleConnectors.Except(bankConfigurator.ExistingConnectors)
                .Select(configuration => new ReconfigurableMxiConnectionFacilitatorEndpoint(bankConfigurator, configuration)));
        }

        /// <summary>
        /// Returns true if the given process content should show a Manage Ports button.
        /// </summary>
        /// <param name="ownerProcess">Process content to determine whether or not to show a Manage Ports button for.</param>
        /// <returns>True if the given process content should show a Manage Ports button. False otherwise.</returns>
        public override bool ShouldShowManagePortsButton(IProcess ownerProcess)
        {
            var deviceConfigurator = MxiDeviceConnectorConfigurator.GetFor(ownerProcess);
            if (!deviceConfigurator.BankConfigurators.Any())
            {
                return base.ShouldShowManagePortsButton(ownerProcess);
            }

            // With banks present, the base logic is ignored and the button shows when at least one
            // bank can still create a connector.
            return deviceConfigurator.BankConfigurators.Any(bank => bank.CanCreateAnyConnector());
        }

        /// <inheritdoc/>
        protected override int CompareConnectors(ISystemModelContent a, ISystemModelContent b)
        {
            // The connector start index is used only to break ties in the base ordering.
            int result = base.CompareConnectors(a, b);
            if (result != 0)
            {
                return result;
            }

            int valueA = GetConnectorStartIndex(a);
            int valueB = GetConnectorStartIndex(b);

            // The sign of the difference gives the order: start indexes 4 and 2 return 2, placing
            // a after b.
            return valueA - valueB;
        }

        private int GetConnectorStartIndex(ISystemModelContent connector)
        {
            return MxiDeviceConnectorConfigurator.GetFor(connector).GetConnectorStartIndex(connector);
        }
    }
}
