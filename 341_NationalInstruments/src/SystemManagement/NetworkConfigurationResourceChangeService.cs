using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using NationalInstruments;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

using NIR = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Copies adapter settings to and from system model content for network interface processes.
  /// </summary>
  internal class NetworkConfigurationResourceChangeService : ResourceChangeService<INetworkConfigurationBackEnd>
  {
    public override void UpdateContentFromResource(INetworkConfigurationBackEnd backEnd, ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context)
    {
      NetworkConfigurationResourceChangeService.SetSupportsConfiguration(content, context);
      NetworkConfiguration configurationForResource = backEnd.GetNetworkConfigurationForResource(resource);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.Ipv4Address, configurationForResource.Ipv4Address);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.Ipv4SubnetMask, configurationForResource.Ipv4SubnetMask);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.Ipv4Gateway, configurationForResource.Ipv4Gateway);
      // Only the first DNS server is shown. With none, IPAddress.Any is stored so the value is
      // never null.
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.Ipv4DnsServer, ((IEnumerable<IPAddress>) configurationForResource.Ipv4DnsServers).FirstOrDefault<IPAddress>() ?? IPAddress.Any);
      context.SetValue<TcpIpv4RequestModes>(content, NetworkConfigurationSymbols.Ipv4RequestMode, configurationForResource.Ipv4RequestMode);
      context.SetValue<TcpIpv4RequestModes>(content, NetworkConfigurationSymbols.SupportedIpv4RequestModes, configurationForResource.SupportedIpv4RequestModes);
      context.SetValue<string>(content, NetworkConfigurationSymbols.MacAddress, configurationForResource.MacAddress);
      context.SetValue<NetworkAdapterModes>(content, NetworkConfigurationSymbols.AdapterMode, configurationForResource.AdapterMode);
      // The interface id doubles as the hardware alias.
      context.SetValue<string>(content, DiscoverySymbols.HardwareAlias, configurationForResource.InterfaceId);
    }

    private static void SetSupportsConfiguration(ISystemModelContent content, IDiscoveryModificationContext context)
    {
      // The flag is only set when the parent has a network interface subprocess. Otherwise the
      // content keeps its current value.
      IProcess process = content.Parent.Subprocesses.OfKind<NetworkInterfaceKind>().FirstOrDefault<IProcess>();
      if (process != null)
      {
        bool settingValueOrDefault = process.GetValueOrProvidedSymbolDefault<bool>(NetworkConfigurationSymbols.SupportsConfiguration);
        context.SetValue<bool>(content, NetworkConfigurationSymbols.SupportsConfiguration, settingValueOrDefault);
      }
    }

    protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
    {
      return mode == ResourceChangeMode.Modify;
    }

    protected override void ApplyChangeToResourceCore(INetworkConfigurationBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource, IResourceChangeContext context)
    {
      NetworkConfiguration configurationForResource = backEnd.GetNetworkConfigurationForResource(resource);
      // Starting from the current configuration means fields without a symbol change keep their
      // values.
      NetworkConfigurationBuilder configurationBuilder = NetworkConfiguration.CreateBuilder().WithOriginalConfiguration(configurationForResource);
      foreach (DynamicPropertySymbolValueDifference change in (IEnumerable<DynamicPropertySymbolValueDifference>) changeDescriptor.SymbolChanges)
      {
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.Ipv4Address, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIpv4Address));
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.Ipv4SubnetMask, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIpv4SubnetMask));
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.Ipv4Gateway, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIpv4Gateway));
        // Only one DNS server comes back from the editor, matching the single value written in
        // UpdateContentFromResource.
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.Ipv4DnsServer, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIpv4DnsServer));
        this.CopyValueIfSymbolMatches<TcpIpv4RequestModes>(change, (DynamicPropertySymbol<TcpIpv4RequestModes>) NetworkConfigurationSymbols.Ipv4RequestMode, new Func<TcpIpv4RequestModes, NetworkConfigurationBuilder>(configurationBuilder.WithIpv4RequestMode));
        this.CopyValueIfSymbolMatches<TcpIpv4RequestModes>(change, (DynamicPropertySymbol<TcpIpv4RequestModes>) NetworkConfigurationSymbols.SupportedIpv4RequestModes, new Func<TcpIpv4RequestModes, NetworkConfigurationBuilder>(configurationBuilder.WithSupportedIpv4RequestModes));
        this.CopyValueIfSymbolMatches<NetworkAdapterModes>(change, (DynamicPropertySymbol<NetworkAdapterModes>) NetworkConfigurationSymbols.AdapterMode, new Func<NetworkAdapterModes, NetworkConfigurationBuilder>(configurationBuilder.WithAdapterMode));
      }
      NetworkConfiguration updatedConfiguration = configurationBuilder.Build();
      // This stores the edit on the pending change. Nothing reaches the hardware until
      // DeployResourceChangesAsync runs.
      backEnd.SetNetworkConfigurationForResource(resource, updatedConfiguration);
    }

    private void CopyValueIfSymbolMatches<T>(DynamicPropertySymbolValueDifference change, DynamicPropertySymbol<T> symbol, Func<T, NetworkConfigurationBuilder> builderFunction)
    {
      // Reference comparison, so a change matches only the exact symbol instance.
      if ((object) symbol != (object) change.Symbol)
        return;
      builderFunction((T) change.TargetValue);
    }
  }
}
