/*
 * Moves network configuration between system model content and the back end in both directions.
 * UpdateContentFromResource copies the back end's configuration for a resource into the content's
 * symbols, plus a supports-configuration flag from a sibling network interface process.
 * ApplyChangeToResourceCore goes the other way: it starts a builder from the resource's current
 * configuration, applies each matching symbol change and stores the result on the resource's
 * change object. Only Modify changes are offered for deployment.
 */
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
  internal class NetworkConfigurationResourceChangeService : ResourceChangeService<INetworkConfigurationBackEnd>
  {
    public override void UpdateContentFromResource(INetworkConfigurationBackEnd backEnd, ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context)
    {
      // This is set first and does not depend on the resource; without a sibling interface process
      // the flag is left unwritten.
      NetworkConfigurationResourceChangeService.SetSupportsConfiguration(content, context);
      NetworkConfiguration configurationForResource = backEnd.GetNetworkConfigurationForResource(resource);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.IPv4Address, configurationForResource.IPv4Address);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.IPv4SubnetMask, configurationForResource.IPv4SubnetMask);
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.IPv4Gateway, configurationForResource.IPv4Gateway);
      // The content holds a single DNS server, so only the first is copied, and an empty list
      // stores IPAddress.Any rather than null.
      context.SetValue<IPAddress>(content, NetworkConfigurationSymbols.IPv4DnsServer, ((IEnumerable<IPAddress>) configurationForResource.IPv4DnsServers).FirstOrDefault<IPAddress>() ?? IPAddress.Any);
      context.SetValue<TcpIpv4RequestModes>(content, NetworkConfigurationSymbols.IPv4RequestMode, configurationForResource.IPv4RequestMode);
      context.SetValue<TcpIpv4RequestModes>(content, NetworkConfigurationSymbols.SupportedIPv4RequestModes, configurationForResource.SupportedIPv4RequestModes);
      context.SetValue<string>(content, NetworkConfigurationSymbols.MacAddress, configurationForResource.MacAddress);
      context.SetValue<NetworkAdapterModes>(content, NetworkConfigurationSymbols.AdapterMode, configurationForResource.AdapterMode);
      // The interface id is also written as the hardware alias.
      context.SetValue<string>(content, DiscoverySymbols.HardwareAlias, configurationForResource.InterfaceId);
    }

    private static void SetSupportsConfiguration(ISystemModelContent content, IDiscoveryModificationContext context)
    {
      // This takes the first subprocess of the network interface kind under the content's parent;
      // if there is none, SupportsConfiguration is not written.
      IProcess process = content.Parent.Subprocesses.OfKind<NetworkInterfaceKind>().FirstOrDefault<IProcess>();
      if (process != null)
      {
        // This uses the process's value or, when that is unset, the symbol's provided default.
        bool settingValueOrDefault = process.GetValueOrProvidedSymbolDefault<bool>(NetworkConfigurationSymbols.SupportsConfiguration);
        context.SetValue<bool>(content, NetworkConfigurationSymbols.SupportsConfiguration, settingValueOrDefault);
      }
    }

    /// <summary>
    /// Only Modify is deployed, which matches the back end creating change objects only for Modify.
    /// </summary>
    protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
    {
      return mode == ResourceChangeMode.Modify;
    }

    protected override void ApplyChangeToResourceCore(INetworkConfigurationBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource, IResourceChangeContext context)
    {
      // For a change object this is the original snapshot, so each apply starts from the
      // configuration as it was when the change was prepared, not from an earlier edit.
      NetworkConfiguration configurationForResource = backEnd.GetNetworkConfigurationForResource(resource);
      NetworkConfigurationBuilder configurationBuilder = NetworkConfiguration.CreateBuilder().WithOriginalConfiguration(configurationForResource);
      // Each change is offered to every copy call, and at most one matches because the symbols are
      // distinct; changes to unlisted symbols, such as MacAddress, are ignored.
      foreach (DynamicPropertySymbolValueDifference change in (IEnumerable<DynamicPropertySymbolValueDifference>) changeDescriptor.SymbolChanges)
      {
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.IPv4Address, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIPv4Address));
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.IPv4SubnetMask, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIPv4SubnetMask));
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.IPv4Gateway, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIPv4Gateway));
        this.CopyValueIfSymbolMatches<IPAddress>(change, (DynamicPropertySymbol<IPAddress>) NetworkConfigurationSymbols.IPv4DnsServer, new Func<IPAddress, NetworkConfigurationBuilder>(configurationBuilder.WithIPv4DnsServer));
        this.CopyValueIfSymbolMatches<TcpIpv4RequestModes>(change, (DynamicPropertySymbol<TcpIpv4RequestModes>) NetworkConfigurationSymbols.IPv4RequestMode, new Func<TcpIpv4RequestModes, NetworkConfigurationBuilder>(configurationBuilder.WithIPv4RequestMode));
        this.CopyValueIfSymbolMatches<TcpIpv4RequestModes>(change, (DynamicPropertySymbol<TcpIpv4RequestModes>) NetworkConfigurationSymbols.SupportedIPv4RequestModes, new Func<TcpIpv4RequestModes, NetworkConfigurationBuilder>(configurationBuilder.WithSupportedIPv4RequestModes));
        this.CopyValueIfSymbolMatches<NetworkAdapterModes>(change, (DynamicPropertySymbol<NetworkAdapterModes>) NetworkConfigurationSymbols.AdapterMode, new Func<NetworkAdapterModes, NetworkConfigurationBuilder>(configurationBuilder.WithAdapterMode));
      }
      NetworkConfiguration updatedConfiguration = configurationBuilder.Build();
      // The resource must be a change object here, because the back end casts it.
      backEnd.SetNetworkConfigurationForResource(resource, updatedConfiguration);
    }

    /// <summary>
    /// This matches by reference identity of the symbol and then casts the target value to T, so a
    /// value of another type throws InvalidCastException.
    /// </summary>
    private void CopyValueIfSymbolMatches<T>(DynamicPropertySymbolValueDifference change, DynamicPropertySymbol<T> symbol, Func<T, NetworkConfigurationBuilder> builderFunction)
    {
      if ((object) symbol != (object) change.Symbol)
        return;
      builderFunction((T) change.TargetValue);
    }
  }
}
