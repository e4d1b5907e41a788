/*
 * A factory creates the listener service through the host for remote execution targets. On attach,
 * the service caches whether the target status permits connection and subscribes to the remote
 * systems collection. Each collection change rereads that permission, and a change from permitted
 * to not permitted starts a disconnect without awaiting it. Detach clears the flag, unsubscribes
 * and drops the information service, so a handler that runs late returns early.
 */
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;
using System.Collections.Specialized;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// Keeps track of the Salt session status with the real-time target.
    /// This class is introduced to disable Salt connect/disconnect status when target is unreachable after connecting via mDNS and then switching to static IP mode
    /// without changing or re-validating the connection.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRealTimeTargetRegistrationListenerService))]
    [BindsToKeyword(KeywordConstants.TargetDeviceTypeKeywords.Generic_RemoteExecutionTarget)]
    [BindOnLoaded]
    public sealed class RealTimeTargetRegistrationListenerServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RealTimeTargetRegistrationListenerService>();
        }
    }

    /// <summary> Keeps track of the Salt session status with the real-time target.</summary>
    public class RealTimeTargetRegistrationListenerService : ProcessBackedEnvoyService, IRealTimeTargetRegistrationListenerService
    {
        /// <summary>
        /// Guards _isConnectionPermitted and _informationService, which both the collection-changed
        /// handler and OnDetach read or write.
        /// </summary>
        private readonly object _sessionStatusLock = new object();
        private IRemoteSystemsManager _remoteSystemsManager;
        private bool _isConnectionPermitted;
        private IRemoteNativeTargetInformationService _informationService;

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // The manager may be absent. Then no subscription is made, and the handler never runs
            // for this service.
            _remoteSystemsManager = associatedEnvoy.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();
            if (_remoteSystemsManager != null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged += NotifySaltSessionStatusChange;
            }

            // First() throws if the envoy offers no information service, so attaching depends on
            // one being registered for this envoy.
            _informationService = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First();
            // Seeds the previous value, so the first collection change is compared against the
            // status at attach time.
            _isConnectionPermitted = _informationService.TargetStatus.IsConnectionPermitted;
        }

        /// <inheritdoc/>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            lock (_sessionStatusLock)
            {
                _isConnectionPermitted = false;
            }
            if (_remoteSystemsManager != null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged -= NotifySaltSessionStatusChange;
                _remoteSystemsManager = null;
            }

            // The information service is cleared only after unsubscribing. A handler already in
            // flight then sees null under the lock and returns.
            lock (_sessionStatusLock)
            {
                _informationService = null;
            }
            base.OnDetach(associatedEnvoy);
        }

        private void NotifySaltSessionStatusChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            lock (_sessionStatusLock)
            {
                if (_informationService == null)
                {
                    return;
                }
                // Disconnect happens only on a true-to-false change. For example, true then false
                // disconnects, while false then false or false then true does nothing.
                bool oldConnectionPermittedValue = _isConnectionPermitted;
                _isConnectionPermitted = _informationService.TargetStatus.IsConnectionPermitted;
                if (_isConnectionPermitted != oldConnectionPermittedValue && !_isConnectionPermitted)
                {
                    // The disconnect task is started and not awaited, so the lock is released
                    // without waiting for it. The communication service is looked up on inherited
                    // services and must exist, or First() throws.
                    AssociatedEnvoy.QueryInheritedService<IRemoteNativeTargetCommunicationService>().First().CommunicationManager.EnsureDisconnectedAsync().IgnoreAwait();
                }
            }
        }
    }
}
