using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.ObjectModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  /// <summary>
  /// An envoy service factory that will create an <see cref="IOwningPackageRetrievalService"/> instance when the <see cref="OwningPackageRetrievalServiceFactory"/> envoy is
  /// attached to an envoy holding a distribution definition
  /// </summary>
  [ExportEnvoyServiceFactory(typeof(IOwningPackageRetrievalService))]
  [BindsToKeyword("FileReference")]
  public class OwningPackageRetrievalServiceFactory : EnvoyServiceFactory
  {
    /// <inheritdoc />
    protected override EnvoyService CreateService()
    {
      // Each call creates a fresh instance. It keeps no state beyond its associated envoy.
      return new OwningPackageRetrievalService();
    }

    /// <summary>
    /// Class providing the services of the owining package retrieval service
    /// </summary>
    private class OwningPackageRetrievalService : EnvoyService, IOwningPackageRetrievalService
    {
      #region IOwningPackageRetrievalService Implementation

      /// <inheritdoc />
      public Package GetOwningPackage()
      {
        // The result depends entirely on which envoy this service is attached to.
        var envoy = AssociatedEnvoy;

        var distributionDefinition = envoy.GetOwningPackage();
        return distributionDefinition;
      }

      #endregion
    }
  }
}
