/*
 * Gives the LabVIEW name control a target object for desktop and remote execution targets. The
 * object holds the target's persistent system id and lazily supplies the application reference and
 * a network address. The id comes from the discovery content that matches the first system
 * controller among the target's content and its ancestors. When no id is found, "localhost" is
 * used. A local target gets no remote systems manager, so its TargetAddress is null. Any other
 * target gets its address by matching the id against the manager's remote systems.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.VI.SystemModel
{
    /// <summary>
    /// This factory provides the LabVIEW name control with access to the target in which it is running.
    /// </summary>
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof(INameControlTargetService))]
    public class NameControlTargetServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<NameControlTargetService>();
        }

        private class NameControlTargetService : EnvoyService, INameControlTargetService
        {
            public INameControlTarget GetNameControlTarget(Envoy targetEnvoy)
            {
                // The ?. stops the chain early when the envoy has no associated content; otherwise
                // the search walks from that content upward and takes the first system controller.
                string persistentId = DiscoveryUtilities.GetPersistentSystemIdForContent(
                    HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(
                        EnvoyManagementUtilities.GetAssociatedContent(targetEnvoy)?
                            .SelfAndAncestorContent
                            .FirstOrDefault(DiscoveryUtilities.IsSystemController)));
                // A null or empty id is treated as the local machine.
                if (string.IsNullOrEmpty(persistentId))
                {
                    persistentId = "localhost";
                }
                // This value is null when no compiler service is found or its execution target is
                // not a NativeExecutionTarget; TargetApplicationReference then never gets filled.
                NativeExecutionTarget executionTarget = targetEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault()?.ExecutionTarget as NativeExecutionTarget;
                // Only a non-local id gets the remote systems manager; the comparison is an exact
                // string match against "localhost".
                return new NameControlTarget(persistentId == "localhost" ? null : targetEnvoy.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>(), persistentId, executionTarget);
            }
        }
        private class NameControlTarget : INameControlTarget
        {
            private readonly IRemoteSystemsManager _remoteManager;
            private readonly NativeExecutionTarget _executionTarget;
            /// <summary>
            /// Read from the execution target on demand rather than at construction.
            /// </summary>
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
                    // The execution target is queried again on each read while the cached value is
                    // still Unknown, so a reference that becomes known later is picked up and then
                    // kept.
                    if (_targetApplicationReference == ApplicationReference.Unknown && _executionTarget != null)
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
                    string ipAddress = null;
                    // A null manager gives a null address; otherwise the first remote system with
                    // the same persistent id is used.
                    var remoteSystem = _remoteManager?.RemoteSystems.FirstOrDefault(s => s.PersistentSystemId == PersistentSystemId);
                    if (remoteSystem != null)
                    {
                        // Prefers the first valid IP address string and falls back to the host
                        // name when none is valid.
                        ipAddress = DiscoveryUtilities.GetValidIpAddressStrings(remoteSystem.IPAddresses).FirstOrDefault() ?? remoteSystem.HostName;
                    }
                    return ipAddress;
                }
            }
        }
    }
}
