/*
 * Keeps a network interface resource in the system model and its discovery property bag in sync.
 * When the resource is read, UpdateContentFromBag copies the parent's network-configuration
 * support flag onto the interface, derives a display alias, parses the IPv4 address properties,
 * and converts the remaining network attributes into their model enums and numbers. When a change
 * is deployed, ApplyChangeToBag sends each configurable symbol back into the bag through the
 * shared UpdateBagFromChangeDescriptor helpers. Deployment accepts only Modify changes.
 */
using System.Globalization;
using System.Net;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// <see cref="SystemApiResourceChangeService"/> Implementation for a SystemApi.NetworkInterface
    /// </summary>
    public class SystemApiNetworkInterfaceResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Sets HardwareAlias from the user alias, or from a localized caption when the alias is
        /// empty or still a generic adapter name.
        /// </summary>
        private void HandleNetworkAlias(IReadOnlyPropertyBag bag, ISystemModelContent content, IDiscoveryModificationContext context)
        {
            // Bags without the local network interface service leave HardwareAlias untouched
            // rather than clearing it.
            if (!bag.HasService(ServiceType.LocalNetInterface))
            {
                return;
            }

            string alias = (string)bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
            // Prefixes match case-insensitively. For example "wireless interface 3" is replaced
            // with the wireless caption, while "Lab Port" is kept as written.
            if (string.IsNullOrEmpty(alias) ||
                alias.StartsWith("Ethernet Adapter", System.StringComparison.OrdinalIgnoreCase) ||
                alias.StartsWith("Ethernet Interface", System.StringComparison.OrdinalIgnoreCase) ||
                alias.StartsWith("Wireless Adapter", System.StringComparison.OrdinalIgnoreCase) ||
                alias.StartsWith("Wireless Interface", System.StringComparison.OrdinalIgnoreCase))
            {
                // An empty alias counts as Ethernet, so the Ethernet caption is the fallback when
                // no alias exists.
                bool isEthernet = string.IsNullOrEmpty(alias) || alias.StartsWith("Ethernet", System.StringComparison.OrdinalIgnoreCase);
                // The caption is formatted with the bag's DriverItemName0 property as its
                // argument.
                alias = string.Format(CultureInfo.CurrentCulture, isEthernet ? LocalizedStrings.AdapterEthernetCaption : LocalizedStrings.AdapterWirelessCaption, bag.GetProperty(AttributeTag.DriverItemName0));
            }

            context.SetValue(content, DiscoverySymbols.HardwareAlias, alias);
        }

        /// <inheritdoc />
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Takes the first sibling subprocess under the same parent that has
            // SupportsConfiguration set. If none has it, the interface's own value is left as it
            // was.
            IProcess processWithNetworkConfig = content.Parent.Subprocesses.FirstOrDefault(
                c => ((ISystemModelContent)c).IsValueSet(NetworkConfigurationSymbols.SupportsConfiguration));
            if (processWithNetworkConfig != null)
            {
                var networkConfigSymbol = ((ISystemModelContent)processWithNetworkConfig).GetValue(NetworkConfigurationSymbols.SupportsConfiguration);
                context.SetValue(content, NetworkConfigurationSymbols.SupportsConfiguration, networkConfigSymbol);
            }

            HandleNetworkAlias(bag, content, context);
            // Each IPv4 symbol is either set from a parsable bag value or cleared, so stale
            // addresses do not survive a refresh.
            UpdateIpAddressSymbols(content, bag, context);

            // The custom-converter overload writes the symbol only when the tag is present. The
            // lambda casts the property's Value to the model enum.
            context.UpdateSymbolFromBag(bag,NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode,content,x=>(NationalInstruments.SystemModel.NetworkAdapterModes)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.SupportedAdapterModes, NetworkConfigurationSymbols.SupportedAdapterModes,content,x=>(NationalInstruments.SystemModel.NetworkAdapterModes)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.IPv4RequestMode,content,x=>(NationalInstruments.SystemModel.TcpIpv4RequestModes)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpSupportedIPRequestModes, NetworkConfigurationSymbols.SupportedIPv4RequestModes,content,x=>(NationalInstruments.SystemModel.TcpIpv4RequestModes)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpSupportedLinkSpeeds, NetworkConfigurationSymbols.SupportedLinkSpeeds,content,x=>(NationalInstruments.SystemModel.TcpLinkSpeeds)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpCurrentLinkSpeed, NetworkConfigurationSymbols.CurrentLinkSpeed,content,x=>(NationalInstruments.SystemModel.TcpLinkSpeeds)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpPreferredLinkSpeed, NetworkConfigurationSymbols.PreferredLinkSpeed,content,x=>(NationalInstruments.SystemModel.TcpLinkSpeeds)x.Value );
            // No converter is passed, so this resolves to one of the direct-cast overloads that
            // match the symbol's value type.
            context.UpdateSymbolFromBag(bag,NetworkAttribute.MACAddress, NetworkConfigurationSymbols.MacAddress,content);
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpMaxTransmissionUnit, NetworkConfigurationSymbols.MaximumTransmissionUnit,content,x=>(int)x);
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpSupportedPacketDetection, NetworkConfigurationSymbols.SupportedPacketDetection,content,x=>(NationalInstruments.SystemModel.TcpPacketDetection)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpCurrentPacketDetection, NetworkConfigurationSymbols.PacketDetection,content,x=>(NationalInstruments.SystemModel.TcpPacketDetection)x.Value );
            context.UpdateSymbolFromBag(bag,NetworkAttribute.TcpPollingInterval, NetworkConfigurationSymbols.PollingInterval,content,x=>(int)x );
        }

        /// <inheritdoc/>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Any mode other than Modify is reported as unsupported for deployment.
            return mode == ResourceChangeMode.Modify;
        }

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            ApplyResourceChangeToBag(changeDescriptor, bag);
        }

        /// <summary>
        /// Apply a resource change to a Network Interface Resource Bag
        /// </summary>
        /// <param name="changeDescriptor">Change Descriptor holding symbol changes</param>
        /// <param name="bag">Discovery Resource Bag to apply changes to</param>
        public void ApplyResourceChangeToBag(ResourceChangeDescriptor changeDescriptor, PropertyBag bag)
        {
            // Each call writes the bag only when the change descriptor carries a non-null target
            // for that symbol, and marks the property as changed in that case. Enum values are
            // stored as uint by way of int.
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode, changeDescriptor, x=>(uint)(int)x );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.IPv4RequestMode, changeDescriptor, x=>(uint)(int)x );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpPreferredLinkSpeed, NetworkConfigurationSymbols.PreferredLinkSpeed, changeDescriptor, x=>(uint)(int)x );
            // Addresses are stored in the bag as their string form.
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Address0, NetworkConfigurationSymbols.IPv4Address, changeDescriptor, x=>x.ToString() );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Subnet , NetworkConfigurationSymbols.IPv4SubnetMask, changeDescriptor, x=>x.ToString() );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Gateway, NetworkConfigurationSymbols.IPv4Gateway, changeDescriptor, x=>x.ToString() );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4DnsServer, NetworkConfigurationSymbols.IPv4DnsServer, changeDescriptor, x=>x.ToString() );
            // The int MTU and polling interval are cast straight to uint for the bag.
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpMaxTransmissionUnit, NetworkConfigurationSymbols.MaximumTransmissionUnit, changeDescriptor, x=>(uint)x );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpCurrentPacketDetection, NetworkConfigurationSymbols.PacketDetection, changeDescriptor, x=>(uint)(int)x );
            bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpPollingInterval, NetworkConfigurationSymbols.PollingInterval, changeDescriptor,x=>(uint)x );
        }

        /// <summary>
        /// The four addresses are handled independently, so an invalid gateway does not affect the
        /// address or mask.
        /// </summary>
        private void UpdateIpAddressSymbols(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            UpdateSymbolIfAddressValid(content, bag, context, NetworkConfigurationSymbols.IPv4Address, NetworkAttribute.TcpIPv4Address0);
            UpdateSymbolIfAddressValid(content, bag, context, NetworkConfigurationSymbols.IPv4SubnetMask, NetworkAttribute.TcpIPv4Subnet);
            UpdateSymbolIfAddressValid(content, bag, context, NetworkConfigurationSymbols.IPv4Gateway, NetworkAttribute.TcpIPv4Gateway);
            UpdateSymbolIfAddressValid(content, bag, context, NetworkConfigurationSymbols.IPv4DnsServer, NetworkAttribute.TcpIPv4DnsServer);
        }

        /// <summary>
        /// Sets the symbol when the tag exists and its value parses to a non-null IPAddress. In
        /// every other case the symbol is cleared.
        /// </summary>
        private void UpdateSymbolIfAddressValid(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context,
             DynamicPropertySymbol<IPAddress> symbol, AttributeTag tagId)
        {
            if (bag.ContainsProperty(tagId))
            {
                IPAddress address = ParseIpAddress(bag[tagId]);
                if (address != null)
                {
                    // The converter ignores its argument and returns the address already parsed
                    // above, so the value is not parsed twice.
                    context.UpdateSymbolFromBag(bag, tagId, symbol, content, (SysProperty x) => address);
                    return;
                }
            }

            // Reached both when the tag is missing and when parsing returns null, so either case
            // removes the previous value.
            context.ClearValue(content, symbol);
        }
    }
}
