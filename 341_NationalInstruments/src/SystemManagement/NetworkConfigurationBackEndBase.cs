/*
 * An abstract discovery back end for network interface configurations, which matches resources by
 * interface id and replaces a resource's configuration when it differs. Edits go through change
 * objects: PrepareTemporaryResourceForChange records one per modified interface, and callers read
 * and set configurations on it. DeployResourceChangesAsync turns the pending changes into calls to
 * the abstract enable, disable and addressing methods, runs them in order and stops at the first
 * failure. The pending list is shared state guarded by Lock and is cleared on each deployment, and
 * a successful deployment refreshes the resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

using NIR = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemManagement
{
  public abstract class NetworkConfigurationBackEndBase : DiscoveryBackEndBase<NetworkConfigurationResource>, INetworkConfigurationBackEnd
  {
    internal const string Identifier = "NetworkBackEnd";
    /// <summary>
    /// This matches the single tag that each NetworkConfigurationResource reports.
    /// </summary>
    internal const string DiscoveryServiceTag = "NetworkConfiguration";

    /// <summary>
    /// Holds the changes handed out since the last deployment; it is read, added to and cleared
    /// only under Lock.
    /// </summary>
    private readonly IList<NetworkConfigurationResourceChange> _pendingResourceChanges = new List<NetworkConfigurationResourceChange>();

    /// <summary>
    /// Subclasses perform the actual interface operations, and the Failed flag on each returned
    /// result decides whether the deployment loop goes on.
    /// </summary>
    protected abstract Task<DeploymentResult> EnableNetworkInterfaceAsync(string networkInterfaceId);
    protected abstract Task<DeploymentResult> DisableNetworkInterfaceAsync(string networkInterfaceId);
    protected abstract Task<DeploymentResult> SetNetworkInterfaceToStaticAsync(string networkInterfaceId, IPAddress address, IPAddress subnetMask, IPAddress gateway, IEnumerable<IPAddress> dnsServersAddresses);
    protected abstract Task<DeploymentResult> SetNetworkInterfaceToDynamicAsync(string networkInterfaceId);
    protected abstract Task<DeploymentResult> SetNetworkInterfaceToLinkLocalOnlyAsync(string networkInterfaceId);

    public override Type ResourceAccessorInterfaceType
    {
      get
      {
        return typeof (INetworkConfigurationBackEnd);
      }
    }

    public override string BackEndIdentifier
    {
      get
      {
        return Identifier;
      }
    }

    /// <summary>
    /// A refresh of any single resource reloads everything through RefreshAsync, and the resource
    /// argument is not used.
    /// </summary>
    public override Task RefreshResourceAsync(IDiscoveryResource resource)
    {
      return (Task) this.RefreshAsync();
    }

    /// <summary>
    /// This writes nothing to the writer; it throws NotSupportedException while changes are pending
    /// and otherwise completes at once.
    /// </summary>
    public override Task ExportResourceConfigurationAsync(XmlWriter xmlWriter, System.Threading.CancellationToken cancellationToken)
    {
      lock (this.Lock)
      {
        this.ThrowIfDisposed();
        if (Enumerable.Any<NetworkConfigurationResourceChange>((IEnumerable<NetworkConfigurationResourceChange>) this._pendingResourceChanges))
          throw new NotSupportedException();
      }
      return Task.CompletedTask;
    }

    /// <summary>
    /// Only NetworkConfiguration is handled: for that T it returns the resource's configuration, or
    /// null when the resource is not a NetworkConfigurationResource, and any other T gets default.
    /// </summary>
    public override T ResolveResourceToData<T>(IDiscoveryResource resource)
    {
      if (typeof (T) == typeof (NetworkConfiguration))
        return (object) (resource as NetworkConfigurationResource)?.NetworkConfiguration as T;
      return default (T);
    }

    /// <summary>
    /// The interface id is the identity, so a rediscovered interface with new settings updates the
    /// existing resource rather than adding a second one.
    /// </summary>
    protected override bool IsSameResource(NetworkConfigurationResource existingResource, NetworkConfigurationResource newResource)
    {
      return existingResource.InterfaceId == newResource.InterfaceId;
    }

    /// <summary>
    /// This compares with Equals and copies the whole new configuration when it differs; the
    /// returned flag tells the caller whether anything changed.
    /// </summary>
    protected override bool UpdateResourceIfModified(NetworkConfigurationResource existingResource, NetworkConfigurationResource newResource)
    {
      bool isModified = !existingResource.NetworkConfiguration.Equals((object) newResource.NetworkConfiguration);
      if (isModified)
        existingResource.NetworkConfiguration = newResource.NetworkConfiguration;
      return isModified;
    }

    /// <summary>
    /// Only Modify on an existing resource is supported, and other modes or a null resource return
    /// null. The change snapshots the current configuration as its original and has no updated
    /// configuration until SetNetworkConfigurationForResource is called. Deployment reads that
    /// updated configuration, so it must be set first.
    /// </summary>
    public override IDiscoveryResource PrepareTemporaryResourceForChange(ResourceChangeMode changeMode, IDiscoveryResource existingResource, ResourceDependencyMode dependencyMode)
    {
      if (changeMode != ResourceChangeMode.Modify || existingResource == null)
        return (IDiscoveryResource) null;
      NetworkConfigurationResourceChange configurationResourceChange = new NetworkConfigurationResourceChange(((NetworkConfigurationResource) existingResource).NetworkConfiguration);
      // This list is guarded by Lock here, like the methods that read and clear it.
      lock (this.Lock)
        this._pendingResourceChanges.Add(configurationResourceChange);
      return (IDiscoveryResource) configurationResourceChange;
    }

    /// <summary>
    /// For a change object this returns the original snapshot, not the edited value; any other
    /// resource must be a NetworkConfigurationResource or the cast throws.
    /// </summary>
    public NetworkConfiguration GetNetworkConfigurationForResource(IDiscoveryResource resource)
    {
      lock (this.Lock)
      {
        this.ThrowIfDisposed();
        return !(resource is NetworkConfigurationResourceChange configurationResourceChange) ? ((NetworkConfigurationResource) resource).NetworkConfiguration : configurationResourceChange.OriginalConfiguration;
      }
    }

    /// <summary>
    /// The resource must be a change object from PrepareTemporaryResourceForChange, or the cast
    /// throws.
    /// </summary>
    public void SetNetworkConfigurationForResource(IDiscoveryResource resource, NetworkConfiguration updatedConfiguration)
    {
      ((NetworkConfigurationResourceChange) resource).NetworkConfiguration = updatedConfiguration;
    }

    /// <summary>
    /// Phase one runs under Lock, turns each pending change into up to two deferred steps and
    /// clears the list; phase two awaits the steps outside the lock. For example, an interface
    /// going from Disabled to TcpIpEthernet with new static addresses gets an enable step and then
    /// an addressing step, while one going to Disabled gets only the disable step.
    /// </summary>
    public override async Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync()
    {
      List<Func<Task<DeploymentResult>>> functionsToRun = new List<Func<Task<DeploymentResult>>>();
      lock (this.Lock)
      {
        this.ThrowIfDisposed();
        foreach (NetworkConfigurationResourceChange pendingResourceChange in this._pendingResourceChanges)
        {
          NetworkConfiguration originalConfiguration = pendingResourceChange.OriginalConfiguration;
          NetworkConfiguration updatedConfiguration = pendingResourceChange.NetworkConfiguration;
          if (originalConfiguration.AdapterMode != updatedConfiguration.AdapterMode)
            functionsToRun.Add((Func<Task<DeploymentResult>>) (() => this.DeployNetworkAdapterModeChangeAsync(updatedConfiguration)));
          // Addressing is skipped for a disabled adapter, and it runs on any other difference,
          // including a mode-only change, because a mode change also makes the configurations
          // unequal.
          if (updatedConfiguration.AdapterMode != NetworkAdapterModes.Disabled && !originalConfiguration.Equals((object) updatedConfiguration))
            functionsToRun.Add((Func<Task<DeploymentResult>>) (() => this.DeployNetworkConfigurationChangeAsync(updatedConfiguration)));
        }
        // The list is cleared before any step runs, so after a failure the remaining changes are
        // dropped, not retried.
        this._pendingResourceChanges.Clear();
      }
      List<DeploymentResult> results = new List<DeploymentResult>();
      foreach (Func<Task<DeploymentResult>> func in functionsToRun)
      {
        DeploymentResult deploymentResult = await func();
        results.Add(deploymentResult);
        // Steps run one at a time in list order; after the first failure the rest are skipped and
        // only the results so far are aggregated.
        if (deploymentResult.Failed)
          break;
      }
      DeploymentResult aggregatedResult = DeploymentResult.Aggregate((IEnumerable<DeploymentResult>) results);
      // Refreshing happens only on overall success, so the resources are reloaded after the
      // interfaces have been changed.
      if (aggregatedResult.StatusCode == DeploymentResult.SuccessStatus)
        await this.RefreshAsync();
      return new ResourceChangeDeploymentResult(aggregatedResult);
    }

    /// <summary>
    /// Disabled disables the interface and TcpIpEthernet enables it; any other mode yields a
    /// no-operation result.
    /// </summary>
    private Task<DeploymentResult> DeployNetworkAdapterModeChangeAsync(NetworkConfiguration networkConfiguration)
    {
      switch (networkConfiguration.AdapterMode)
      {
        case NetworkAdapterModes.Disabled:
          return this.DisableNetworkInterfaceAsync(networkConfiguration.InterfaceId);
        case NetworkAdapterModes.TcpIpEthernet:
          return this.EnableNetworkInterfaceAsync(networkConfiguration.InterfaceId);
        default:
          return Task.FromResult<DeploymentResult>(DeploymentResult.NoOperation);
      }
    }

    /// <summary>
    /// Both DHCP modes map to the same dynamic call, Static passes the address, mask, gateway and
    /// DNS servers, and any other mode is a no-operation.
    /// </summary>
    private Task<DeploymentResult> DeployNetworkConfigurationChangeAsync(NetworkConfiguration networkConfiguration)
    {
      string interfaceId = networkConfiguration.InterfaceId;
      switch (networkConfiguration.IPv4RequestMode)
      {
        case TcpIpv4RequestModes.DhcpLinkLocal:
        case TcpIpv4RequestModes.DhcpOnly:
          return this.SetNetworkInterfaceToDynamicAsync(interfaceId);
        case TcpIpv4RequestModes.LinkLocalOnly:
          return this.SetNetworkInterfaceToLinkLocalOnlyAsync(interfaceId);
        case TcpIpv4RequestModes.Static:
          return this.SetNetworkInterfaceToStaticAsync(networkConfiguration.InterfaceId, networkConfiguration.IPv4Address, networkConfiguration.IPv4SubnetMask, networkConfiguration.IPv4Gateway, (IEnumerable<IPAddress>) networkConfiguration.IPv4DnsServers);
        default:
          return Task.FromResult<DeploymentResult>(DeploymentResult.NoOperation);
      }
    }
  }
}
