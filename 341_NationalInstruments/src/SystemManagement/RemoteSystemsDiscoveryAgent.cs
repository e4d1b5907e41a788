/*
 * Exposes remote systems as discoverable network hardware, exported through MEF as one shared
 * INetworkHardwareDiscovery. SubscribeToDiscoveryEvents fills DiscoveredHardware from the
 * manager's current systems, then follows changes to the RemoteSystems collection to remove and
 * re-add entries, and starts manager initialization without awaiting it. A system is listed only
 * if it still needs a connection (not registered here, or registered but disconnected) and has a
 * hardware identifier. Lookup and registration are handed to RemoteSystemRegistrant, and
 * forgetting unregisters through the manager. Unsubscribe detaches the handler and clears the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
namespace NationalInstruments.SystemManagement
{
[Export(typeof(INetworkHardwareDiscovery)), PartCreationPolicy(CreationPolicy.Shared)]
public class RemoteSystemsDiscoveryAgent : INetworkHardwareDiscovery
{
private readonly IRemoteSystemsManager _remoteSystemsManager;
private readonly RemoteSystemRegistrant _registrant;
/// <summary>
/// Filled only with AvailableRemoteSystemInfo items, which the collection-changed handler relies on
/// when it casts entries.
/// </summary>
public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware { get; } = new ObservableCollection<AvailableHardwareInfo>();

[ImportingConstructor]
internal RemoteSystemsDiscoveryAgent([Import(AllowDefault = true)] IRemoteSystemsManager remoteSystemsManager, IDiscoveryCatalog discoveryCatalog)
{
_remoteSystemsManager = remoteSystemsManager;
_registrant = new RemoteSystemRegistrant(remoteSystemsManager, discoveryCatalog);
}

/// <summary>
/// Wraps the single registrant result in a sequence; the registrant returns null when there is no
/// manager.
/// </summary>
public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password) => (await _registrant.GetHardwareAtAddressAsync(systemAddress, userName, password)).ToEnumerable();

public Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId, IEnumerable<AvailableHardwareInfo> hardware, string userName, string password) =>
_registrant.AddHardwareToSystemAsync(hardware.Cast<AvailableRemoteSystemInfo>(), userName, password);

public void SubscribeToDiscoveryEvents()
{
if (_remoteSystemsManager == null)
{
return;
}
var remoteSystems = _remoteSystemsManager.RemoteSystems;
// Load the HW that is discovered by Remote Systems already
DiscoveredHardware.AddRange(FilterConnectionRequiredSystems(remoteSystems));
remoteSystems.CollectionChanged += RemoteSystemsCollectionChanged;
// Start discovery
// The interface takes one flag (reinitializeIfFailed); the call passes its value without the other name.
_remoteSystemsManager.InitializeIfNeededAsync(true)
.IgnoreAwait("SubscribeToDiscoveryEvents");
}

public void UnsubscribeFromDiscoveryEvents()
{
if (_remoteSystemsManager != null)
{
_remoteSystemsManager.RemoteSystems.CollectionChanged -= RemoteSystemsCollectionChanged;
DiscoveredHardware.Clear();
}
}

/// <summary>
/// Move is not handled and leaves the list unchanged.
/// </summary>
private void RemoteSystemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
{
switch (args.Action)
{
case NotifyCollectionChangedAction.Add:
case NotifyCollectionChangedAction.Replace:
case NotifyCollectionChangedAction.Remove:
// Either list may be null depending on the action, for example Add has no OldItems; the empty
// array keeps the steps below the same for every case.
var oldSystems = (args.OldItems ?? Array.Empty<IRemoteSystem>()).Cast<IRemoteSystem>();
var newSystems = (args.NewItems ?? Array.Empty<IRemoteSystem>()).Cast<IRemoteSystem>();
// Regardless of the operation, we want to remove the hardware of the old remote systems
foreach (var oldRemoteSystem in oldSystems)
{
var oldItemId = oldRemoteSystem.PersistentSystemId;
// Matching on the persistent id removes every entry for that system, whatever instance it came
// from; a Replace removes the old entry and re-adds the system below only if it still qualifies.
DiscoveredHardware.RemoveWhere(hw => ((AvailableRemoteSystemInfo)hw).PersistentSystemId == oldItemId);
}
// Now that we removed the ones we don't need any more, add (or re-add) the new ones.
DiscoveredHardware.AddRange(FilterConnectionRequiredSystems(newSystems));
break;
case NotifyCollectionChangedAction.Reset:
// The list is only cleared; systems still in RemoteSystems after a reset are not re-added here.
DiscoveredHardware.Clear();
break;
}
}

/// <summary>
/// Hardware that did not come from this agent is never forgettable.
/// </summary>
public bool CanForgetHardware(AvailableHardwareInfo hardware)
{
var system = GetRemoteSystemFromHardwareInfo(hardware);
if (system == null)
{
return false;
};
// Only remote systems that are registered and are in disconnected state should be forgettable
return IsRegisteredDisconnectedSystem(system);
}

public Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
{
var system = GetRemoteSystemFromHardwareInfo(hardware);
// Hardware that did not come from this agent completes at once without doing anything.
return system != null
? _remoteSystemsManager.UnregisterSystemAsync(system)
: AsyncHelpers.CompletedTask;
}

private IRemoteSystem? GetRemoteSystemFromHardwareInfo(AvailableHardwareInfo hardwareInfo) => (hardwareInfo as AvailableRemoteSystemInfo)?.RemoteSystem;

/// <summary>
/// True for any state other than registered to this system, whether or not the system is connected.
/// </summary>
private bool IsAvailableSystem(IRemoteSystem system) => !(system.RegistrationState == RegistrationState.RegisteredToCurrentSystem);

private bool IsRegisteredDisconnectedSystem(IRemoteSystem system) =>
system.RegistrationState == RegistrationState.RegisteredToCurrentSystem && !system.IsConnected();

private bool IsConnectionRequired(IRemoteSystem system) => IsAvailableSystem(system) || IsRegisteredDisconnectedSystem(system);

private IEnumerable<AvailableHardwareInfo> FilterConnectionRequiredSystems(IEnumerable<IRemoteSystem> remoteSystems) =>
remoteSystems.Where(s => IsConnectionRequired(s) && AvailableRemoteSystemInfo.SystemHasHardwareIdentifier(s))
.Select(s => (AvailableHardwareInfo)new AvailableRemoteSystemInfo(s));

/// <summary>
/// This agent never reports support for adding to remote systems.
/// </summary>
public bool SupportsAddToRemoteSystems => false;
}
}
