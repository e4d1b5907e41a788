/*
 * Registers remote systems with the remote systems manager and waits for the discovery catalog to
 * show a controller for each one. GetHardwareAtAddressAsync initializes the manager, pings one
 * address and turns registration errors into hardware-not-found or not-supported exceptions.
 * AddHardwareToSystemAsync registers every disconnected or failed system, listens to
 * BatchHardwareUpdatesCompleted to collect each system's controller as it appears, and races that
 * against a 30-second timeout. Systems that are already connected are looked up directly and
 * appended to the result. The handler is attached before registration starts so no batch update is
 * missed, and it is detached on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
namespace NationalInstruments.SystemManagement
{
internal sealed class RemoteSystemRegistrant
{
/// <summary>
/// Milliseconds; integer division turns 30000 into 30 seconds in the timeout message.
/// </summary>
private const int HardwareConnectionTimeout = 30000;
private readonly IRemoteSystemsManager _remoteSystemsManager;
private readonly IDiscoveryCatalog _discoveryCatalog;

public RemoteSystemRegistrant(IRemoteSystemsManager remoteSystemsManager, IDiscoveryCatalog discoveryCatalog)
{
_remoteSystemsManager = remoteSystemsManager;
_discoveryCatalog = discoveryCatalog;
}

public async Task<AvailableRemoteSystemInfo >GetHardwareAtAddressAsync(string systemAddress, string userName, string password)
{
// Without a manager there is nothing to ping, so the result is null rather than an exception.
if (_remoteSystemsManager == null)
{
return null;
}

// The interface takes one flag (reinitializeIfFailed); the call passes its value without the other name.
if (await _remoteSystemsManager.InitializeIfNeededAsync(true) == RemoteSystemsManagerState.FailedOrDisposed)
{
// A manager that failed or was disposed cannot ping, so the caller gets the same not-found error
// as for an unreachable address.
throw new AvailableHardwareNotFoundException();
}

try
{
var remoteSystem = await _remoteSystemsManager.PingSystemAsync(systemAddress, userName, password);
return new AvailableRemoteSystemInfo(remoteSystem);
}
catch (InvalidTargetRegistrationException e)
{
// The registration error is kept as the inner exception.
throw new AvailableHardwareNotFoundException(string.Empty, e);
}
catch (UnsupportedRegistrationException ure)
{
// The system answered but is not supported; its info travels in the exception so the caller can
// still show it.
throw new AvailableHardwareNotSupportedException(new AvailableRemoteSystemInfo(ure.RemoteSystem));
}
}

/// <summary>
/// Wraps the single item in a sequence; the list of processes returned by the batch overload is
/// discarded.
/// </summary>
public Task AddHardwareToSystemAsync(AvailableRemoteSystemInfo hardware, string userName, string password) =>
AddHardwareToSystemAsync(hardware.ToEnumerable(), userName, password);

/// <summary>
/// Returns controllers found for newly registered systems, followed by controllers of systems that
/// were already connected. A system in any other state that is not connected appears in neither
/// list and is skipped.
/// </summary>
public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(IEnumerable<AvailableRemoteSystemInfo> hardware, string userName, string password)
{
// Null RemoteSystem entries are dropped; this query is enumerated once for each of the two lists
// below.
var remoteSytems = hardware.Select(i => i.RemoteSystem).WhereNotNull();
var remoteSystemsToBeAdded = remoteSytems.Where(s => s.ConnectionState == RemoteSystemConnectionState.Disconnected
|| s.ConnectionState == RemoteSystemConnectionState.ConnectionFailed).ToList();
// Connected systems are not registered again; their controller is looked up in the catalog now,
// and those without one are dropped.
var alreadyAddedContents = remoteSytems.Where(s => s.IsConnected())
.Select(FindDiscoveredContent)
.WhereNotNull()
.ToList();

// Nothing to add, just return the existing ones
if (!remoteSystemsToBeAdded.Any())
{
return alreadyAddedContents;
}

// Throws before any registration or subscription, so a duplicate hostname leaves nothing to undo.
ThrowIfRemoteSystemWithSameHostnameIsRegistered(remoteSystemsToBeAdded);
// Completed by the handler once every pending system has a controller; the timeout task races it.
var getHardwareContentTask = new NITaskCompletionSource<bool>("AddHardwareToSystemAsync");
var results = new List<IProcess>();
// On each batch update, every pending system whose controller now exists moves from
// remoteSystemsToBeAdded into results, so the pending list shrinks. For example, with three
// pending systems and two found in the first batch, one is left and the task stays open; when the
// third is found in a later batch, the count reaches zero and the task completes.
EventHandler<BatchHardwareUpdateEventArgs> fn = (sender, args) =>
{
var removed = remoteSystemsToBeAdded.RemoveAll(s =>
{
                    var r = FindDiscoveredContent(s);
                    if (r == null)
                    {
                        return false;
                    }
                    
                    results.Add(r);
                    return true;
                });

// Now that we have all or the ones we registered, we are done.
if (remoteSystemsToBeAdded.Count == 0)
{
getHardwareContentTask.TrySetResult(true);
}
};
// Subscribed before registering so that a batch update raised during registration is not missed.
_discoveryCatalog.BatchHardwareUpdatesCompleted += fn;

try
{
// The registrations run concurrently; if any of them fails, the handler is removed and the
// exception is rethrown without waiting for the catalog.
await Task.WhenAll(remoteSystemsToBeAdded.Select(s => _remoteSystemsManager.RegisterSystemAsync(s, userName, password)).ToList());
}
catch
{
_discoveryCatalog.BatchHardwareUpdatesCompleted -= fn;
throw;
}

// Just in case the program never gets into the BatchHardwareUpdatesCompleted, time out.
var timeoutTask = InitializeTimeoutAsync(HardwareConnectionTimeout);

// Whichever task finishes first decides the outcome; the timeout task only ever ends by faulting.
var first = await Task.WhenAny(getHardwareContentTask.Task, timeoutTask);
if (first == timeoutTask)
{
_discoveryCatalog.BatchHardwareUpdatesCompleted -= fn;
// The timeout task faulted with a RegistrationException; rethrowing its inner exception gives the
// caller that exception rather than an AggregateException.
throw first.Exception!.InnerException;
}

_discoveryCatalog.BatchHardwareUpdatesCompleted -= fn;

// Newly found controllers come first, then the controllers of systems that were already connected.
return results.Concat(alreadyAddedContents);
}

/// <summary>
/// Checks each candidate against all of the manager's systems. The first match throws, so later
/// candidates are not checked, and the message includes the matching system's first IP address when
/// it has one.
/// </summary>
private void ThrowIfRemoteSystemWithSameHostnameIsRegistered(IEnumerable<IRemoteSystem> remoteSystemsToBeAdded)
{
foreach (var remoteSystem in remoteSystemsToBeAdded)
{
var hostname = remoteSystem.Hostname;
var registeredSame = _remoteSystemsManager.RemoteSystems.FirstOrDefault(s => IsRegisteredToCurrentSystemWithHostname(s, hostname));
if (registeredSame != null)
{
var ip = registeredSame.IPAddresses.FirstOrDefault()?.ToString();
// Both format strings receive hostname and ip; when there is no address, ip is null.
var message = string.IsNullOrEmpty(ip) ? LocalizedStrings.AddHardwareDialog_DuplicateHostnameError : LocalizedStrings.AddHardwareDialog_DuplicateHostnameError_WithIpAddress;
throw new RegistrationException(string.Format(CultureInfo.CurrentCulture, message, hostname, ip));
}
}
}

/// <summary>
/// Only a connected system registered to this system counts, so a registered but disconnected
/// system with the same hostname does not block adding.
/// </summary>
private bool IsRegisteredToCurrentSystemWithHostname(IRemoteSystem remoteSystem, string hostname) => remoteSystem.RegistrationState == RegistrationState.RegisteredToCurrentSystem
&& remoteSystem.IsConnected() && remoteSystem.Hostname == hostname;

/// <summary>
/// Never returns normally: after the delay it always throws, so the task ends faulted, and the
/// caller reads the error from that fault.
/// </summary>
private async Task<bool> InitializeTimeoutAsync(int milliseconds)
{
await Task.Delay(milliseconds);
throw new RegistrationException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_Timeout, milliseconds / 1000));
}

/// <summary>
/// Returns null when the catalog has no controller for the system's persistent id or the controller
/// is not an IProcess.
/// </summary>
private IProcess FindDiscoveredContent(IRemoteSystem remoteSystem) => _discoveryCatalog.GetControllerOfSystem(remoteSystem.PersistentSystemId) as IProcess;
}
}
