using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using NationalInstruments.SystemModel; namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// <see cref="CommandContentService"/> that manages UI for Pxi Chassis NetworkInterfaces
    /// </summary>
    public class PxiChassisNetworkInterfaceCommandContentService : CommandContentService
    {
        private const string DomainId = "PxiChassisNetworkInterface";

        /// <summary>
        /// Gets the Hostname command builder
        /// </summary>
        public static TextCommandBuilder HostnameCommandBuilder =>
            new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_Hostname)
                .WithUniqueId(DomainId, "Hostname")
                .WithReadWriteSymbol(DiscoverySymbols.ConnectionHostname)
                .AsHiddenWhenValueNotFound();

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Only the first matched interface that has a discovery address is shown. When nothing
            // matches, the pane gets no hostname field.
            var matchingDiscoveryContent = GetMatchedDiscoveryNetworkInterfaces(content as IProcess)
                .FirstOrDefault();

            if (matchingDiscoveryContent == null)
            {
                return;
            }
            // The refresh runs without being awaited, so the pane builds right away with the
            // current values and updates when data arrives.
            AsyncHelpers.IgnoreAwait(PxiDeploymentOperations.RefreshNetworkInterfaceDataAsync(matchingDiscoveryContent));

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                var command = HostnameCommandBuilder
                    .WithSpecificContent(matchingDiscoveryContent)
                    .ToCommand();

                // The command is bound to the discovery content rather than the design content, so
                // the hostname is read and written on the matched hardware.
                context.Add(command, TextBoxFactory.ForConfigurationPane);
            }
        }

        private static IEnumerable<ISystemModelContent> GetMatchedDiscoveryNetworkInterfaces(IProcess connectorProcess)
        {
            var discoveryProcess = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(connectorProcess);

            // Simulated hardware has no real interfaces to query, so it yields nothing.
            if (discoveryProcess == null || discoveryProcess.CheckValueIsTrue(DiscoverySymbols.IsSimulated))
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Some discovery content will be network interfaces that aren't real yet.
            //  We need to filter those out since we can't get hostname/ipv4 data from them.
            //  These represent Ethernet ports that are neither linked, nor comported to a NIC.
            return discoveryProcess.Subprocesses.OfKind<NetworkInterfaceKind>().Where(InterfaceHasAssociatedResource);
        }

        private static bool InterfaceHasAssociatedResource(ISystemModelContent discoveryContent)
        {
            // Unless something is broken elsewhere, we should have IPV4Address if and only if we
            //  have DiscoveryAddress, but we may as well be safe about it...
            return discoveryContent.IsValueSet(DiscoverySymbols.DiscoveryAddress);
        }
    }
}
