/*
 * Keeps local network interface content and its system configuration property bag in step, in both
 * directions. UpdateContentFromBag copies the bag's alias, adapter and IPv4 request modes, MAC
 * address and IPv4 addresses onto the content. Along the way, HandleNetworkAlias swaps generic
 * adapter names for a localized caption and ParseNetworkAddress turns address text into IPAddress
 * values. ApplyChangeToBag goes the other way, writing requested modes as unsigned integers and
 * addresses as text into the bag sent back. Deployment is offered only for the AddConfigure change
 * mode.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemApi.SystemManagement.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using AttributeTag = NationalInstruments.SystemApi.AttributeTag;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
  /// <summary>
  /// Resource change service for local network interfaces.
  /// </summary>
  internal class SystemApiLocalNetworkInterfaceResourceChangeService : SystemApiResourceChangeService
  {
    /// <summary>
    /// Converts a bag value to an IPAddress through its string form, returning null instead of
    /// throwing when the text does not parse as an address.
    /// </summary>
    private static IPAddress ParseNetworkAddress(object address)
    {
      IPAddress ipv4Address;

      if (!IPAddress.TryParse(address.ToString(), out ipv4Address))
      {
        return null;
      }

      return ipv4Address;
    }

    private void HandleNetworkAlias(IReadOnlyPropertyBag bag, ISystemModelContent content, IDiscoveryModificationHelper helper)
    {
      // A missing alias reads as the empty string, which the next check treats like a generic
      // adapter name.
      string networkAlias = (string)bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);

      // An empty alias, or one starting with one of the four generic prefixes in any letter case,
      // is replaced by a caption built from the driver item name; any other alias is kept as the
      // user set it.
      if (string.IsNullOrEmpty(networkAlias)
          || networkAlias.StartsWith("Ethernet Adapter", StringComparison.OrdinalIgnoreCase)
          || networkAlias.StartsWith("Ethernet Interface", StringComparison.OrdinalIgnoreCase)
          || networkAlias.StartsWith("Wireless Adapter", StringComparison.OrdinalIgnoreCase)
          || networkAlias.StartsWith("Wireless Interface", StringComparison.OrdinalIgnoreCase))
      {
        // Empty counts as Ethernet, so only aliases starting with "Wireless" get the wireless
        // caption. For example, "ethernet adapter 2" takes the Ethernet caption and "Wireless
        // Interface" takes the wireless one.
        var isEthernet = string.IsNullOrEmpty(networkAlias)
                         || networkAlias.StartsWith("Ethernet", StringComparison.OrdinalIgnoreCase);
        // The localized caption is a format string whose first placeholder is filled with
        // DriverItemName0, read with GetProperty rather than a defaulted read.
        networkAlias = string.Format(
          CultureInfo.CurrentCulture,
          isEthernet ? LocalizedStrings.AdapterEthernetCaption : LocalizedStrings.AdapterWirelessCaption,
          bag.GetProperty(AttributeTag.DriverItemName0));
      }

      // The final alias, whether kept or generated, is always written, so the content never keeps
      // a stale alias.
      helper.SetValue(content, DiscoverySymbols.HardwareAlias, networkAlias);
    }

    /// <summary>
    /// Update content's network properties off bags
    /// </summary>
    /// <param name="backEnd">Resource change back end for this service.</param>
    /// <param name="content">Content to update.</param>
    /// <param name="bag">Bag to update from.</param>
    /// <param name="helper">Change helper.</param>
    protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationHelper helper)
    {
      // Looks under the same parent for the first sibling with SupportsConfiguration set. This
      // needs content.Parent to be non-null.
      var network = content.Parent.Subprocesses.FirstOrDefault(c => c.IsValueSet(NetworkConfigurationSymbols.SupportsConfiguration));
      // With no such sibling, the content's SupportsConfiguration value is not set here at all.
      if (network != null)
      {
        var supportsConfiguration = network.GetValue<bool>(NetworkConfigurationSymbols.SupportsConfiguration);
        helper.SetValue(content, NetworkConfigurationSymbols.SupportsConfiguration, supportsConfiguration);
      }

      HandleNetworkAlias(bag, content, helper);

      // Raw mode values from the bag are cast straight to the flags enums, so their numbering must
      // match the bag's.
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode, content, x => (NetworkAdapterModes)x.Value);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.SupportedAdapterModes, NetworkConfigurationSymbols.SupportedAdapterModes, content, x => (NetworkAdapterModes)x.Value);

      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.Ipv4RequestMode, content, x => (TcpIpv4RequestModes)x.Value);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpSupportedIPRequestModes, NetworkConfigurationSymbols.SupportedIpv4RequestModes, content, x => (TcpIpv4RequestModes)x.Value);

      // The MAC address is copied as is, while the four IPv4 values below go through
      // ParseNetworkAddress.
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.MACAddress, NetworkConfigurationSymbols.MacAddress, content);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Address0, NetworkConfigurationSymbols.Ipv4Address, content, ParseNetworkAddress);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Subnet, NetworkConfigurationSymbols.Ipv4SubnetMask, content, ParseNetworkAddress);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4Gateway, NetworkConfigurationSymbols.Ipv4Gateway, content, ParseNetworkAddress);
      helper.UpdateSymbolFromBag(bag, NetworkAttribute.TcpIPv4DnsServer, NetworkConfigurationSymbols.Ipv4DnsServer, content, ParseNetworkAddress);
    }

    /// <summary>
    /// Update property bag from change descriptor
    /// </summary>
    /// <param name="backEnd">Resource change back end for this service.</param>
    /// <param name="changeDescriptor">Change descriptor used to determine what's missing in the bag.</param>
    /// <param name="bag">Property bag that will be sent back to the SysCfg backend.</param>
    /// <param name="helper">Change helper.</param>
    protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeHelper helper)
    {
      // Enum symbols are written back as uint, the reverse of the casts used when reading the bag.
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.AdapterMode, NetworkConfigurationSymbols.AdapterMode, changeDescriptor, x => (uint)(NetworkAdapterModes)x);
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPRequestMode, NetworkConfigurationSymbols.Ipv4RequestMode, changeDescriptor, x => (uint)(TcpIpv4RequestModes)x);

      // IPv4 values go back as their ToString text, which ParseNetworkAddress can read again on
      // the next update.
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Address0, NetworkConfigurationSymbols.Ipv4Address, changeDescriptor, x => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Subnet, NetworkConfigurationSymbols.Ipv4SubnetMask, changeDescriptor, x => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4Gateway, NetworkConfigurationSymbols.Ipv4Gateway, changeDescriptor, x => x.ToString());
      bag.UpdateBagFromChangeDescriptor(NetworkAttribute.TcpIPv4DnsServer, NetworkConfigurationSymbols.Ipv4DnsServer, changeDescriptor, x => x.ToString());
    }

    /// <summary>
    /// Gets if the change service supports a change mode
    /// </summary>
    /// <param name="mode">Change mode in question</param>
    /// <returns>True if this service supports the change mode, otherwise false</returns>
    protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
    {
      // Every other change mode is reported as unsupported for deployment.
      return mode == ResourceChangeMode.AddConfigure;
    }
  }
}
