using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Defines dependency calculation extension methods for ComponentEditor types.
    /// </summary>
    public static class ComponentPackageDependencyCalculator
    {
        /// <summary>
        /// Calculates the dependencies declared in sources on a component definition.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to calculate dependencies for.</param>
        /// <returns>The dependency calculation result.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
        {
            return CalculateSourceDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies declared in sources on a component definition.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to calculate dependencies for.</param>
        /// <param name="cancellationToken">A cancellation token which can be used to cancel the request.</param>
        /// <returns>The dependency calculation result.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
        {
            // A null envoy or a non-component envoy throws before any calculation starts.
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));
            if (!componentDefinitionEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new System.ArgumentException("The envoy is not a component definition envoy.", nameof(componentDefinitionEnvoy));
            }

            // With no result transforms, the result reflects dependencies exactly as recorded in
            // sources.
            var resultTransforms = Enumerable.Empty<IPackageDependencyCalculationResultTransform>();
            // The input is a single envoy. Dependencies of dependent envoy managers are included,
            // the same as in the runtime calculation, so both results start from the same set.
            var dependencyCalculator = new PackageDependencyCalculator(EnumerableHelper.ToEnumerable(componentDefinitionEnvoy), resultTransforms, cancellationToken)
            {
                IncludeDependenciesOfDependentEnvoyManagers = true,
            };
            return dependencyCalculator.CalculateAsync();
        }

        /// <summary>
        /// Calculates the dependencies declared in sources on a component definition.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to calculate dependencies for.</param>
        /// <returns>The dependency calculation result.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
        {
            return CalculateRuntimeDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies declared in sources on a component definition.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to calculate dependencies for.</param>
        /// <param name="cancellationToken">A cancellation token which can be used to cancel the request.</param>
        /// <returns>The dependency calculation result.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));
            if (!componentDefinitionEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new System.ArgumentException("The envoy is not a component definition envoy.", nameof(componentDefinitionEnvoy));
            }

            // The goal of this method is to create new dependencies based on the existing source dependencies from sources.
            // Since nothing will overwrite the information in sources, we need to inflate all the sources to fixup any new identify or version that the dependency tracking mechanism might have recorded.
            // NOTE: The only part of a component definition we can change in sources is the defaultPackageVersionRelationship.
            // Compute any updated attributes.
            var inflateAttributesTransform = new InflatePackageAttributesTransform(componentDefinitionEnvoy.Host);

            // Transform the source dependencies into runtime sources.
            // After this transform runs on all dependencies of the distirbution envoy all package dependencies
            // will represent the output of the build environment not the input (i.e. runtime, not source). 
            var sourceToRuntimeTransfrom = new RuntimePackageDependencyTransform(componentDefinitionEnvoy.Host);

            // Attribute inflation comes before the source-to-runtime conversion in this array,
            // matching the steps described above.
            var resultTransforms = new IPackageDependencyCalculationResultTransform[] { inflateAttributesTransform, sourceToRuntimeTransfrom };
            var dependencyCalculator = new PackageDependencyCalculator(EnumerableHelper.ToEnumerable(componentDefinitionEnvoy), resultTransforms, cancellationToken)
            {
                IncludeDependenciesOfDependentEnvoyManagers = true,
            };
            return dependencyCalculator.CalculateAsync();
        }

        /// <summary>
        /// Calculates the dependencies for the given distribution definition
        /// </summary>
        /// <param name="distributionEnvoy">The envoy representing the distribution to calculate.</param>
        /// <returns>The dependency calculation result.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(Envoy distributionEnvoy)
        {
            return CalculateDependenciesOfDistributionAsync(distributionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies for the given distribution definition
        /// </summary>
        /// <param name="distributionEnvoy">The envoy representing the distribution to calculate.</param>
        /// <param name="cancellationToken">A cancellation token which can be used to cancel the request.</param>
        /// <returns>The dependency calculation result.</returns>
        public static async Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(Envoy distributionEnvoy, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(distributionEnvoy, nameof(distributionEnvoy));
            if (!distributionEnvoy.ReferencesDistributionDefinition())
            {
                throw new System.ArgumentException("The envoy is not a distribution envoy.", nameof(distributionEnvoy));
            }

            // Cancellation is checked before loading, so a request that is already canceled never
            // loads the distribution.
            cancellationToken.ThrowIfCancellationRequested();

            // The load is held while the member items are read and their dependencies are
            // calculated.
            using (await distributionEnvoy.LoadAsync())
            {
                // ReferencesDistributionDefinition was checked above, so this cast is expected to
                // succeed.
                var dependencies = ((DistributionDefinition)distributionEnvoy.ReferenceDefinition).MemberItems;
                // This is awaited inside the using block so the load stays held until the
                // calculation completes. Returning the task without awaiting it would release the
                // load first.
                return await dependencies.CalculatePackageDependenciesAsync(cancellationToken);
            }
        }
    }
}
