/*
 * Exports an envoy service factory bound to the system diagram and system management definitions.
 * It creates a new permissions service each time a service is requested. The service reports
 * standard envoy permissions, and removes Modify when the associated envoy's project reports that
 * its file set cannot be modified, so the documents then appear read-only.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IEnvoyPermissions))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    internal sealed class SystemDesignerLockDocumentServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The service we produce, manages the permissions for the associated structure.
        /// </summary>
        private sealed class SystemDesignerLockDocumentService : EnvoyService, IEnvoyPermissions
        {
            /// <summary>
            /// The negation applies before the null-coalescing, so a missing envoy or project gives
            /// null and then false, meaning unlocked. CanModifyFileSet returning false gives true.
            /// </summary>
            private bool IsLocked => !AssociatedEnvoy?.Project?.CanModifyFileSet() ?? false;

            public EnvoyPermissions Permissions
            {
                get
                {
                    if (!IsLocked)
                    {
                        return SupportedPermissions;
                    }
                    // Only the Modify flag is removed; every other standard permission stays.
                    return ((FlagsObject<EnvoyPermissions>)SupportedPermissions).Except(EnvoyPermissions.Modify);
                }
            }

            public EnvoyPermissions SupportedPermissions => EnvoyPermissions.Standard;

            /// <summary>
            /// The accessors are empty, so subscribers are never notified; a change in lock state
            /// is seen only when Permissions is read again.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { }
                remove { }
            }
        }

        protected override EnvoyService CreateService()
        {
            return new SystemDesignerLockDocumentService();
        }
    }
}
