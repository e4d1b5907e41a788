using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This factory is for the "EnvoyManager" binding service. All other services that reference the Envoy Manager,
    /// including that for IDependencyTargetExport, are now provided by LWM compatability shims in the envoy linker itself.
    /// This only applies to the "full service" EnvoyManager, not any EnvoyManagers that may be nested in LWMs.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDependencyTargetExport))]
    [BindsToKeyword("EnvoyManager")]
    [BindOnLoaded]
    [Weight(0)]
    public class EnvoyManagerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new EnvoyManagerService();
        }

        /// <summary>
        /// Exports nothing itself; it exists so the EnvoyManager keyword binds an
        /// IDependencyTargetExport service.
        /// </summary>
        private sealed class EnvoyManagerService : SimpleDependencyExportService
        {
            /// <inheritdoc/>
            public override Element TargetElement => AssociatedEnvoy;

            protected override void InitExports()
            {
                // We get our dependency exports from the linker shims
            }
        }

        /// <inheritdoc/>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Envoys that reference a sparse envoy manager are refused, so only the full-service
            // manager binds.
            if (envoy.ReferencesSparseEnvoyManager())
            {
                return false;
            }
            return base.VerifyBinding(envoy);
        }
    }
}
