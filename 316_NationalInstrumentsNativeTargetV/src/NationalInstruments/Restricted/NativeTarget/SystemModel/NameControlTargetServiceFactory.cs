/*
 * Builds an INameControlTarget for a target envoy. The service finds the system controller among
 * the target's associated content and its ancestors, maps it to matching discovery content and
 * reads that content's persistent system ID, falling back to "localhost". It also picks the
 * target's native execution target and, for non-local IDs only, the remote systems manager.
 * NameControlTarget holds these values: it caches the application reference once it has been read
 * and looks up the address on every access.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.NativeTarget.SystemModel
{
    [ExportEnvoyServiceFactory(typeof(INameControlTargetService))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("RemoteExecutionTarget")]
    public class NameControlTargetServiceFactory : EnvoyServiceFactory
    {
        private const string LocalhostTarget = "localhost";

        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<NameControlTargetService>();
        }

        private class NameControlTargetService : EnvoyService, INameControlTargetService
        {
            #region INameControlTargetService Members

            public INameControlTarget GetNameControlTarget(Envoy targetEnvoy)
            {
                var systemModelContent = EnvoyManagementUtilities.GetAssociatedContent(targetEnvoy);

                var systemController = systemModelContent?.SelfAndAncestorContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
                var discoveryContent = HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(systemController);
                var persistentId = DiscoveryUtilities.GetPersistentSystemIdForContent(discoveryContent);

                // A null or empty ID means the local system, so all such targets share the
                // "localhost" ID.
                if (string.IsNullOrEmpty(persistentId))
                {
                    persistentId = LocalhostTarget;
                }

                // Takes the execution target of the first compiler service; an execution target of
                // any other kind, or none at all, leaves this null.
                var nativeExecutionTarget = targetEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault()?.ExecutionTarget as NativeExecutionTarget;

                // No manager is fetched for localhost, so TargetAddress is then always null.
                var remoteManager = (persistentId != LocalhostTarget) ? targetEnvoy.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>() : null;
                return new NameControlTarget(remoteManager, persistentId, nativeExecutionTarget);
            }

            #endregion INameControlTargetService Members
        }

        private class NameControlTarget : INameControlTarget
        {
            private readonly IRemoteSystemsManager _remoteManager;
            private readonly NativeExecutionTarget _executionTarget;
            private ApplicationReference _targetApplicationReference;

            public NameControlTarget(IRemoteSystemsManager remoteManager, string persistentId, NativeExecutionTarget executionTarget)
            {
                _remoteManager = remoteManager;
                PersistentSystemId = persistentId;
                _executionTarget = executionTarget;
            }

            public string PersistentSystemId { get; }

            public ApplicationReference TargetApplicationReference
            {
                get
                {
                    // The value is cached only once it differs from the default; until then each
                    // get reads the execution target again, and with no execution target the
                    // default is returned.
                    if (_targetApplicationReference == default(ApplicationReference) && _executionTarget != null)
                    {
                        _targetApplicationReference = _executionTarget.ApplicationReference;
                    }
                    return _targetApplicationReference;
                }
            }

            public string TargetAddress
            {
                get
                {
                    string remoteAddress = null;
                    // Not cached: the remote system list is searched again on each get, and the
                    // first system with a matching ID is used.
                    var remoteSystem = _remoteManager?.RemoteSystems.FirstOrDefault(s => s.PersistentSystemId == PersistentSystemId);
                    if (remoteSystem != null)
                    {
                        // Prefers the first valid IP address string and falls back to the host
                        // name; with no matching system the result is null.
                        remoteAddress = DiscoveryUtilities.GetValidIpAddressStrings(remoteSystem.IPAddresses).FirstOrDefault() ?? remoteSystem.Hostname;
                    }

                    return remoteAddress;
                }
            }
        }
    }
}
