/*
 * Answers which package owns a file-reference envoy, for envoys bound to the "FileReference"
 * keyword. Each CreateService call returns a new private service that forwards to its associated
 * envoy.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    [ExportEnvoyServiceFactory(typeof(IOwningPackageRetrievalService))]
    [BindsToKeyword("FileReference")]
    internal class OwningPackageRetrievalServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new OwningPackageRetrievalService();
        }

        private class OwningPackageRetrievalService : EnvoyService, IOwningPackageRetrievalService
        {
            public Package GetOwningPackage()
            {
                // The result, including the case where no package owns the envoy, comes entirely
                // from the envoy-level GetOwningPackage.
                return AssociatedEnvoy.GetOwningPackage();
            }
        }
    }
}
