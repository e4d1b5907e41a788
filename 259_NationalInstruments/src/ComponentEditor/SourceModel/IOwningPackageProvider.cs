using NationalInstruments.PackageManagement;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Gets an owning package for a namespace or name provider.
    /// </summary>
    internal interface IOwningPackageProvider
    {
        /// <summary>
        /// Determines the owning package of an envoy.
        /// </summary>
        /// <param name="envoy">The envoy in question.</param>
        /// <returns>The owning package.</returns>
        Package GetOwningPackageOfEnvoy(Envoy envoy);

        /// <summary>
        /// Determines the owning package of a namespace.
        /// </summary>
        /// <param name="namespaceSchemaInfo">The namespace in question.</param>
        /// <returns>The owning package.</returns>
        Package GetOwningPackageOfNamespace(INamespaceSchemaInfo namespaceSchemaInfo);

        /// <summary>
        /// Determines the owning package of a name control.
        /// </summary>
        /// <param name="nameControlProvider">The name control provider in question.</param>
        /// <returns>The owning package.</returns>
        Package GetOwningPackageOfNameControlProvider(INameControlProvider nameControlProvider);
    }
}
