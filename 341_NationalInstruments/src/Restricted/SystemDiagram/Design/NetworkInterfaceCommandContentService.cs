/*
 * Builds the network-settings section of a configuration pane for a selected connector process. It
 * finds the discovered hardware matched to the connector, walks from that match to its controller
 * and then down to the controller's first Ethernet connector, and keeps that connector's
 * network-interface subprocesses that carry a discovery address. Each kept interface gets a
 * collapsed group of static text rows: request mode, IPv4 address, subnet mask, gateway and DNS
 * server. Those rows use shared static commands, and each command's update handler fills in its
 * text from the interface bound through SetParameter. A Configure button opens a modal dialog for
 * all matched interfaces and, on OK, starts an unawaited commit of the edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Network settings configuration group on a configuration pane
    /// </summary>
    internal sealed partial class NetworkInterfaceCommandContentService : CommandContentService
    {
        /// <summary>
        /// Network settings group command
        /// </summary>
        public static readonly ICommandEx NetworkSettingsGroupCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_NetworkSettingsGroupLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(NetworkInterfaceCommandContentService), nameof(NetworkSettingsGroupCommand)),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Configure network settings command
        /// </summary>
        public static readonly ICommandEx ConfigureInterfacesCommand = new ShellSelectionRelayCommand(OnConfigureInterfacesCommand, CanConfigureInterfaces)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_ConfigureNetworkSettings,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(NetworkInterfaceCommandContentService), nameof(ConfigureInterfacesCommand)),
            UIType = "button",
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Request mode command
        /// </summary>
        public static readonly ICommandEx RequestModeCommand = new ShellSelectionRelayCommand(null, UpdateRequestMode)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_IpRequestModeLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("NetworkSettingsIPv4RequestModeCommand"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// Ip address command
        /// </summary>
        public static readonly ICommandEx IpAddressCommand = new ShellSelectionRelayCommand(null, UpdateIpAddress)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_IpAddressLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("NetworkSettingsIPv4AddressCommand"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// Subnet mask command
        /// </summary>
        public static readonly ICommandEx SubnetMaskCommand = new ShellSelectionRelayCommand(null, UpdateSubnetMask)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_SubnetMaskLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("NetworkSettingsSubnetMaskCommand"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// Default gateway command
        /// </summary>
        public static readonly ICommandEx DefaultGatewayCommand = new ShellSelectionRelayCommand(null, UpdateDefaultGateway)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_DefaultGatewayLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("NetworkSettingsDefaultGatewayCommand"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// Dns server command
        /// </summary>
        public static readonly ICommandEx DnsServerCommand = new ShellSelectionRelayCommand(null, UpdateDnsServer)
        {
            LabelTitle = LocalizedStrings.NetworkInterfaceCommands_DnsServerLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("NetworkSettingsDnsServerCommand"),
            SupportsMultipleSelection = false,
        };

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The lazy interface query is materialized once because it is both tested for
            // emptiness and indexed below. With no matched interfaces the pane gets no network
            // section at all, not even the Configure button.
            ISystemModelContent[] matchedDiscoveryNetworkInterfaces = GetMatchedDiscoveryNetworkInterfaces(content as IProcess).ToArray();
            if (matchedDiscoveryNetworkInterfaces.IsEmpty())
            {
                return;
            }

            // A single star-width column fills the pane width, and the 25-unit left margin indents
            // the group's contents.
            var networkInterfaceLayoutFactory = new NColumnLayoutFactory
            {
                Margin = new SMThickness(25, 10, 10, 10),
                ColumnDefinitions = new[] { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
                ColumnSpacing = 0
            };

            // The using blocks bound what goes into the pane and into each group, so every Add
            // must happen while its enclosing scope is still open.
            using (context.AddConfigurationPaneContent())
            {
                //It's awkward to steal ConfigureDevicePane for this piece of shell UI logic, but no better place seems to exist.
                using (context.AddGroup(NetworkSettingsGroupCommand, networkInterfaceLayoutFactory))
                {
                    // The Configure button sits in its own group, above all per-interface groups,
                    // and acts on the whole connector rather than on one interface.
                    context.Add(ConfigureInterfacesCommand, ButtonFactory.ForConfigurationPane);
                }
                // The loop index makes each group's help id distinct; the second interface, for
                // example, gets "NetworkInterfaceGroup1".
                for (int i = 0; i < matchedDiscoveryNetworkInterfaces.Length; i++)
                {
                    ISystemModelContent matchedDiscoveryNetworkInterface = matchedDiscoveryNetworkInterfaces[i];
                    // If the hardware alias is not set, title stays null and the group label falls
                    // back to an empty string.
                    matchedDiscoveryNetworkInterface.TryGetValue(DiscoverySymbols.HardwareAlias, out string title);
                    // A fresh header command is built for each interface because each group needs
                    // its own label and help id. No execute handler is given.
                    var groupHeader = new ShellRelayCommand
                    {
                        UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(NetworkInterfaceCommandContentService), "NetworkInterfaceGroup" + i),
                        LabelTitle = title ?? string.Empty
                    };
                    using (context.AddGroup(groupHeader, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                    {
                        // SetParameter binds the shared static command to this interface, and each
                        // update handler reads the interface back from parameter.Parameter. The
                        // five rows therefore differ only by the interface they are bound to.
                        context.Add(RequestModeCommand.SetParameter(matchedDiscoveryNetworkInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(IpAddressCommand.SetParameter(matchedDiscoveryNetworkInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(SubnetMaskCommand.SetParameter(matchedDiscoveryNetworkInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(DefaultGatewayCommand.SetParameter(matchedDiscoveryNetworkInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(DnsServerCommand.SetParameter(matchedDiscoveryNetworkInterface), StaticTextFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first selected content is considered, in line with SupportsMultipleSelection
        /// being false. The button is enabled only when the match-and-support test and the
        /// deployment-operation check both pass.
        /// </summary>
        private static bool CanConfigureInterfaces(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = selection.GetSelectedSystemModelContents().FirstOrDefault();
            return CanConfigureInterfacesCore(content as IProcess) && DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content);
        }

        /// <summary>
        /// Returns false for an unmatched connector before the discovery catalog is queried.
        /// Otherwise it returns true when at least one matched interface reports
        /// SupportsConfiguration, with the symbol's provided default standing in when the value is
        /// unset.
        /// </summary>
        internal static bool CanConfigureInterfacesCore(IProcess connectorProcess)
        {
            if (!HardwareMatchmaker.GetMatchState(connectorProcess).IsMatchedAny())
            {
                return false;
            }

            return GetMatchedDiscoveryNetworkInterfaces(connectorProcess).Any(x => x.GetValueOrProvidedSymbolDefault(NetworkConfigurationSymbols.SupportsConfiguration));
        }

        /// <summary>
        /// Wraps each matched discovery interface in a NetworkInterfaceViewModel for the
        /// configuration dialog. The root ancestor is found first because the lock check applies to
        /// the whole catalog item, not to the connector alone.
        /// </summary>
        internal static IReadOnlyCollection<NetworkInterfaceViewModel> GetMatchedDiagramNetworkInterfaceViewModels(IProcess selectedConnector, ICompositionHost host)
        {
            List<ISystemModelContent> matchedNetworkInterfaces = GetMatchedDiscoveryNetworkInterfaces(selectedConnector).ToList();
            ISystemModelContent rootContent = selectedConnector.GetRootAncestorOrSelf();
            Log.AssertIsNotNull(2249022464u, rootContent, "Connector must be part of a catalog item.");

            // If the root content is locked, the method returns an empty collection. The caller's
            // assert then fires, because the dialog would have no interfaces.
            if (LockStatus.Query(InternalsHelper.GetInternalsIfDefinedOrDesktopHost(rootContent)).IsLocked)
            {
                return new NetworkInterfaceViewModel[0];
            }

            // One view model is built per interface, in the same order as the discovery
            // subprocesses.
            return matchedNetworkInterfaces
                .Select(nic => new NetworkInterfaceViewModel(nic))
                .ToArray();
        }

        /// <summary>
        /// Execute handler for the Configure button. It uses the first selected content, which is
        /// the same item CanConfigureInterfaces tested.
        /// </summary>
        private static void OnConfigureInterfacesCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var networkInterfaceViewModels = GetMatchedDiagramNetworkInterfaceViewModels(selection.GetSelectedSystemModelContents().First() as IProcess, host).ToArray();
            Log.Assert(1733700980u, !networkInterfaceViewModels.IsEmpty(), "The 'Configure' button should not be enabled if there are not any network interfaces.");
            // The dialog takes its view model: one page per matched interface, the title's host name, and the
            // commit that deploys the dirty pages' changes as one descriptor.
            var viewModel = new NetworkConfigurationViewModel(networkInterfaceViewModels.Select(page => page.DiscoveredContent));
            var dialog = new NetworkConfigurationDialog(viewModel);
            // ShowDialog blocks until the dialog closes, so the DialogResult check below sees the
            // user's final choice.
            dialog.ShowDialog();
            // Only OK sets the view model's dialog result.
            if (viewModel.DialogResult)
            {
                // intentionally not awaiting task because it would deadlock WPF internals. AsyncHelpers.RunSync doesn't work here, AsyncHelpers.RunSync2 couldn't get it to work either
                AsyncHelpers.IgnoreAwait(viewModel.CommitChangesAsync(site));
            }
        }

        /// <summary>
        /// Data path: connector, then its matched discovery connector, then the controller of that
        /// system in the shared discovery catalog. From the controller it takes the first
        /// EthernetConnectorKind process among the controller and its descendants, then that
        /// process's direct NetworkInterfaceKind subprocesses, filtered to those with a discovery
        /// address. The interfaces come from this first Ethernet connector, not from the matched
        /// connector itself. The result is lazy, so each caller re-runs the query when it
        /// enumerates.
        /// </summary>
        private static IEnumerable<ISystemModelContent> GetMatchedDiscoveryNetworkInterfaces(IProcess connectorProcess)
        {
            var matchedDiscoveryConnector = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(connectorProcess);
            if (matchedDiscoveryConnector == null)
            {
                // An empty IProcess sequence is returned as the ISystemModelContent sequence
                // through interface covariance.
                return Enumerable.Empty<IProcess>();
            }

            // The cast is direct, so only a null controller is handled, through the
            // null-conditional on the next line.
            var hostController = (IProcess)DiscoveredHardwareCollection.GetControllerOfSystem(connectorProcess.Curator.Host.GetSharedExportedValue<IDiscoveryCatalog>(), matchedDiscoveryConnector);
            // When the controller has several Ethernet connectors, only the first one found is
            // used.
            var matchedDiscoveryConnectorTemplate = hostController?.SelfAndDescendantProcesses.OfKind<EthernetConnectorKind>().FirstOrDefault();
            if (matchedDiscoveryConnectorTemplate == null)
            {
                return Enumerable.Empty<IProcess>();
            }

            // Only direct subprocesses are searched, so interfaces nested deeper under the
            // connector are not returned.
            return matchedDiscoveryConnectorTemplate.Subprocesses
                .OfKind<NetworkInterfaceKind>()
                .Where(InterfaceHasAssociatedResource);
        }

        /// <summary>
        /// Checks if the discoveryContent is associated with an existing discovery resource (e.g. present on the local host)
        /// </summary>
        private static bool InterfaceHasAssociatedResource(IProcess discoveryContent)
        {
            // A null entry is treated as having no resource rather than throwing, so the Where
            // filter simply drops it.
            if (discoveryContent == null)
            {
                return false;
            }

            // Having a discovery address is taken as the interface being present; interfaces
            // without one are left out of the pane, the enable check and the dialog.
            return discoveryContent.IsValueSet(DiscoverySymbols.DiscoveryAddress);
        }

        /// <summary>
        /// Update handler for the request-mode row. It returns false and sets no text when the
        /// bound content is not rooted; otherwise it writes the display text and returns true.
        /// </summary>
        private static bool UpdateRequestMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = parameter.Parameter as ISystemModelContent;
            if (!content.IsRooted())
            {
                return false;
            }

            // The shown mode combines AdapterMode and IPv4RequestMode, so a disabled adapter
            // displays as Disabled.
            TextCommandParameter.SetText(parameter, GetDisplayRequestMode(GetCombinedRequestMode(content)));
            return true;
        }

        /// <summary>
        /// Maps a request mode to its localized label. Any value not handled by a case falls
        /// through and yields an empty string, because there is no default case.
        /// </summary>
        private static string GetDisplayRequestMode(TcpIpv4RequestModes requestMode)
        {
            // Select communication mode:
            // None, Static, DHCP + Link Local, DHCP Only, Link Local Only

            var hardwareAccessEditorShell = string.Empty;
            switch (requestMode)
            {
                // None is shown as Disabled, which is also what GetCombinedRequestMode returns for
                // a disabled adapter.
                case TcpIpv4RequestModes.None:            //Disabled
                    hardwareAccessEditorShell = LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDisabled;
                    break;
                case TcpIpv4RequestModes.Static:          //Static
                    hardwareAccessEditorShell = LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceStatic;
                    break;
                case TcpIpv4RequestModes.DhcpLinkLocal:   //DHCP + Link Local
                    hardwareAccessEditorShell = LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDhcpLinkLocal;
                    break;
                case TcpIpv4RequestModes.DhcpOnly:        //DHCP Only
                    hardwareAccessEditorShell = LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDhcpOnly;
                    break;
                case TcpIpv4RequestModes.LinkLocalOnly:   //Link Local Only
                    hardwareAccessEditorShell = LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceLinkLocalOnly;
                    break;
            }

            return hardwareAccessEditorShell;
        }

        /// <summary>
        /// The four address rows share CanEditCommandHelper and differ only in the property symbol
        /// they read.
        /// </summary>
        private static bool UpdateIpAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanEditCommandHelper(parameter, NetworkConfigurationSymbols.IPv4Address);
        }

        private static bool UpdateSubnetMask(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanEditCommandHelper(parameter, NetworkConfigurationSymbols.IPv4SubnetMask);
        }

        private static bool UpdateDefaultGateway(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanEditCommandHelper(parameter, NetworkConfigurationSymbols.IPv4Gateway);
        }

        private static bool UpdateDnsServer(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanEditCommandHelper(parameter, NetworkConfigurationSymbols.IPv4DnsServer);
        }

        /// <summary>
        /// Shared update logic for the address rows. It returns false for unrooted content;
        /// otherwise it sets the row text from the given IPAddress property and returns true.
        /// </summary>
        private static bool CanEditCommandHelper(ICommandParameter parameter, DynamicPropertySymbol<System.Net.IPAddress> propertySymbol)
        {
            var content = parameter.Parameter as ISystemModelContent;
            if (!content.IsRooted())
            {
                return false;
            }

            string result = content.TryGetValue(propertySymbol, out System.Net.IPAddress networkAddress) && networkAddress != null
                ? networkAddress.ToString()
                : System.Net.IPAddress.Any.ToString();
            TextCommandParameter.SetText(parameter, result);
            return true;
        }

        /// <summary>
        /// Returns the request mode the pane shows, with the adapter mode taking precedence over
        /// the stored IPv4 request mode.
        /// </summary>
        private static TcpIpv4RequestModes GetCombinedRequestMode(ISystemModelContent content)
        {
            // Handling special case: corner case where you disable the network interface, the AdapterMode property is set
            // to disabled but the IPv4RequestMode is still set to a value (that of the previous configuration). Since we
            // use the value of IPv4RequestMode to figure out the currently selected item in the combo box for comm mode,
            // we need to correctly handle this case to pick "Disabled" as the selected item.
            if (!content.CheckValue(NetworkConfigurationSymbols.AdapterMode, mode => mode != NetworkAdapterModes.Disabled))
            {
                // For example, an AdapterMode of Disabled with an IPv4RequestMode still at
                // DhcpOnly gives None here, which the row shows as Disabled.
                return TcpIpv4RequestModes.None;
            }

            // If IPv4RequestMode is not set, the default enum value is returned.
            content.TryGetValue(NetworkConfigurationSymbols.IPv4RequestMode, out var requestMode);
            // The result is whatever IPv4RequestMode holds. It can be a value outside the display
            // switch, and that case shows as an empty string.
            return requestMode;
        }
    }
}
