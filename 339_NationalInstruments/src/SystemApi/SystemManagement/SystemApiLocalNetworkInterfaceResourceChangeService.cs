/*
 * Keeps network-interface content and the system property bag in step in both directions.
 * UpdateContentFromBag copies the configuration-support flag from a sibling subprocess and sets a
 * display alias. It then maps adapter mode, IP request modes, MAC and IPv4 settings from bag
 * attributes to symbols, casting raw values to enums and parsing addresses with ParseIpAddress.
 * ApplyChangeToBag writes the editable settings back, turning enums into uint and addresses into
 * strings. Deployment accepts only modifications.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Globalization;
using System.Linq;
using System.Net;

namespace NationalInstruments.SystemApi.SystemManagement
{
  /// <summary>
  /// Resource change service for systemapi-supported network interfaces on the local system.
  /// </summary>
  internal class SystemApiLocalNetworkInterfaceResourceChangeService : SystemApiResourceChangeService
  {
    /// <summary>
    /// Handles the caption when using a network adaptor.
    /// </summary>
    /// <param name="bag">The read only property bag.</param>
    /// <param name="content">The system model content.</param>
    /// <param name="context">The discovery context.</param>
    /// <remarks>This is needed since the <see cref="AttributeTag.DriverUserAlias0"/> does not support localization</remarks>
    private void HandleNetworkAlias(IReadOnlyPropertyBag bag, ISystemModelContent content, IDiscoveryModificationContext context)
    {
      // A missing alias becomes an empty string, and the cast assumes any stored value is a
      // string.
      var networkAlias = (string)bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
      // Empty aliases and generic English default names are replaced with a localized caption,
      // while any other user alias is kept exactly as stored.
      if (string.IsNullOrEmpty(networkAlias)
        || networkAlias.StartsWith("Ethernet Adapter", StringComparison.OrdinalIgnoreCase)
        || networkAlias.StartsWith("Ethernet Interface", StringComparison.OrdinalIgnoreCase)
        || networkAlias.StartsWith("Wireless Adapter", StringComparison.OrdinalIgnoreCase)
        || networkAlias.StartsWith("Wireless Interface", StringComparison.OrdinalIgnoreCase))
      {
        // An empty alias counts as Ethernet. For example, "Wireless Adapter 2" takes the wireless
        // caption formatted with DriverItemName0, and "" takes the Ethernet caption.
        var isEthernet = string.IsNullOrEmpty(networkAlias) || networkAlias.StartsWith("Ethernet", StringComparison.OrdinalIgnoreCase);
        networkAlias = string.Format(CultureInfo.CurrentCulture, isEthernet ? LocalizedStrings.AdapterEthernetCaption : LocalizedStrings.AdapterWirelessCaption, bag.GetProperty(AttributeTag.DriverItemName0));
      }

      // The alias is written every time, whether it was replaced or kept.
      context.SetValue<string>(content, DiscoverySymbols.HardwareAlias, networkAlias);
    }

    /// <inheritdoc/>
    protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
    {
      // The flag is copied from the first child of the parent that has it set; if no child has it,
      // the content's flag is left unchanged.
      var ethernetConnector = content.Parent.Subprocesses.FirstOrDefault(c => c.IsValueSet(NetworkConfigurationSymbols.SupportsConfiguration));
      if (ethernetConnector != null)
      {
        var supportsConfiguration = ethernetConnector.GetValue<bool>(NetworkConfigurationSymbols.SupportsConfiguration);
        context.SetValue<bool>(content, NetworkConfigurationSymbols.SupportsConfiguration, supportsConfiguration);
      }

      HandleNetworkAlias(bag, content, context);
      // Each raw bag value is cast to its enum type, and the MAC address is copied with no
      // conversion.
      context.UpdateSymbolFromBag(bag, NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode, content, x => (NetworkAdapterModes)x.Value);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.SupportedAdapterModes, NetworkConfigurationSymbols.SupportedAdapterModes, content, x => (NetworkAdapterModes)x.Value);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.IPv4RequestMode, content, x => (TcpIpv4RequestModes)x.Value);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpSupportedIPRequestModes, NetworkConfigurationSymbols.SupportedIPv4RequestModes, content, x => (TcpIpv4RequestModes)x.Value);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.MACAddress, NetworkConfigurationSymbols.MacAddress, content);
      // Each IPv4 attribute is parsed into an address by ParseIpAddress before it is stored on the
      // symbol.
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Address0, NetworkConfigurationSymbols.IPv4Address, content, ParseIpAddress);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Subnet, NetworkConfigurationSymbols.IPv4SubnetMask, content, ParseIpAddress);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Gateway, NetworkConfigurationSymbols.IPv4Gateway, content, ParseIpAddress);
      context.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4DnsServer, NetworkConfigurationSymbols.IPv4DnsServer, content, ParseIpAddress);
    }

    /// <inheritdoc/>
    protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
    {
      // Only Modify is allowed, so deployment cannot add or remove interfaces.
      return mode == ResourceChangeMode.Modify;
    }

    /// <inheritdoc/>
    protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
    {
      // Only IPv4 is supported
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode, changeDescriptor, (NetworkAdapterModes x) => (uint)x);
      // Enums go back as uint, the reverse of the casts in UpdateContentFromBag; supported modes
      // and MAC are never written back.
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.IPv4RequestMode, changeDescriptor, (TcpIpv4RequestModes x) => (uint)x);
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Address0, NetworkConfigurationSymbols.IPv4Address, changeDescriptor, (IPAddress x) => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Subnet, NetworkConfigurationSymbols.IPv4SubnetMask, changeDescriptor, (IPAddress x) => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Gateway, NetworkConfigurationSymbols.IPv4Gateway, changeDescriptor, (IPAddress x) => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4DnsServer, NetworkConfigurationSymbols.IPv4DnsServer, changeDescriptor, (IPAddress x) => x.ToString());
    }
  }
}
