using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Distributions;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Class used to calculate package dependencies of components and distributions.
    /// </summary>
    public static class ComponentPackageDependencyCalculator
    {
        /// <summary>
        /// Calculates the dependencies of a component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition.</param>
        /// <returns>Task that will calculate source package dependencies of component. Provides resulting
        /// instance of <see cref="PackageDependencyCalculationResult"/> object.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
        {
            // Passing CancellationToken.None means this overload can never be cancelled by the
            // caller.
            return CalculateSourceDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies of a component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition to compute source dependencies for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task that will compute source dependencies of component. Provides resulting
        /// instance of <see cref="PackageDependencyCalculationResult"/> object.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));
            // Only a component definition envoy is accepted, so a null check alone is not enough;
            // any other envoy kind is rejected before work is queued.
            if (!componentDefinitionEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new System.ArgumentException("The envoy is not a component definition envoy.", nameof(componentDefinitionEnvoy));
            }

            // Source dependencies apply no result transforms, so packages are neither inflated
            // with attributes nor filtered for deployment, unlike the runtime path.
            var packageDependencyCalculationResultTransforms = Enumerable.Empty<IPackageDependencyCalculationResultTransform>();

            // Dependencies of dependent envoy managers are included so that packages reached
            // through referenced libraries also appear in the result.
            var calculator = new PackageDependencyCalculator(
                    componentDefinitionEnvoy.ToEnumerable(),
                    packageDependencyCalculationResultTransforms,
                    cancellationToken)
            { IncludeDependenciesOfDependentEnvoyManagers = true };

            return calculator.CalculateAsync();
        }

        /// <summary>
        /// Calculates the dependencies of a component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition to compute runtime dependencies for.</param>
        /// <returns>Task that will compute runtime dependencies of component. Provides resulting
        /// instance of <see cref="PackageDependencyCalculationResult"/> object.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
        {
            return CalculateRuntimeDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies of a component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition to compute runtime dependencies for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task that will compute runtime dependencies of component.  Provides resulting
        /// instance of <see cref="PackageDependencyCalculationResult"/> object.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy,
            CancellationToken cancellationToken)
        {
            // A single component is wrapped as a one-element sequence and goes through the same
            // validation and transforms as the multi-component overload.
            return CalculateRuntimeDependenciesOfComponentsAsync(componentDefinitionEnvoy.ToEnumerable(), cancellationToken);
        }

        /// <summary>
        /// Calculates the dependencies of a component.
        /// </summary>
        /// <param name="componentDefinitionEnvoys">The envoys of the component definitions to compute runtime dependencies for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task that will compute runtime dependencies of component.  Provides resulting
        /// instance of <see cref="PackageDependencyCalculationResult"/> object.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentsAsync(
            IEnumerable<Envoy> componentDefinitionEnvoys,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoys, nameof(componentDefinitionEnvoys));
            // Every element is checked before any work starts, so one null or non-component envoy
            // rejects the whole call with an argument exception.
            Verifier.Verify(componentDefinitionEnvoys,
                componentDefinitionEnvoys.All(t => t != null && t.IsComponentDefinitionEnvoy()),
                ExceptionGenerator.ArgumentMessage, nameof(componentDefinitionEnvoys), "Enumerable contains an envoy that is either null or not a component definition.");


            // An empty sequence returns an already-completed empty result, which also keeps
            // First() below from throwing.
            if (!componentDefinitionEnvoys.Any())
            {
                return Task.FromResult(new PackageDependencyCalculationResult());
            }

            // The host of the first envoy serves every transform, so all envoys passed together
            // are expected to share one host.
            var host = componentDefinitionEnvoys.First().Host;
            // Order matters: attributes are inflated and the dependency hierarchy is added before
            // filtering, so the boolean attribute filter sees the inflated attributes of the whole
            // hierarchy.
            var packageDependencyCalculationResultTransforms = new IPackageDependencyCalculationResultTransform[]
            {
                new InflatePackageAttributesTransform(host),
                new IncludeDependencyHierarchyTransform(host),
                new FilterPackagesByBooleanAttributeTransform(
                    RuntimeDeploymentPackageAttributeConstants.VisibleForDeploymentAttribute,
                    RuntimeDeploymentPackageAttributeConstants.AutomaticDeploymentDependencyTarget)
            };

            var calculator = new PackageDependencyCalculator(
                componentDefinitionEnvoys,
                packageDependencyCalculationResultTransforms,
                cancellationToken)
            { IncludeDependenciesOfDependentEnvoyManagers = true };

            return calculator.CalculateAsync();
        }

        /// <summary>
        /// Calculates the dependencies of a distribution.
        /// </summary>
        /// <param name="distributionEnvoy">The envoy of the distribution to compute dependencies for.</param>
        /// <returns>Task that will compute dependencies of a distribution.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(Envoy distributionEnvoy)
        {
            return CalculateDependenciesOfDistributionAsync(distributionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the dependencies of a distribution.
        /// </summary>
        /// <param name="distributionEnvoy">The envoy of the distribution to compute dependencies for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task that will compute dependencies of a distribution.</returns>
        public static async Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(
            Envoy distributionEnvoy,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(distributionEnvoy, nameof(distributionEnvoy));
            if (!distributionEnvoy.ReferencesDistributionDefinition())
            {
                throw new System.ArgumentException("The envoy is not a distribution envoy.", nameof(distributionEnvoy));
            }

            try
            {
                // Start is logged before the cancellation check, and the finally block always logs
                // stop, so every start event gets a matching stop even on cancellation or failure.
                DistributionsEventSource.Log.CalculatePackageDependenciesStart(distributionEnvoy);
                cancellationToken.ThrowIfCancellationRequested();
                // The loaded definition is only valid while the returned handle is undisposed, so
                // the calculation must finish inside this using block.
                using (await distributionEnvoy.LoadAsync())
                {
                    // The cast is backed by the ReferencesDistributionDefinition check above.
                    var distributionDefinition = (DistributionDefinition)distributionEnvoy.ReferenceDefinition;
                    return await distributionDefinition.MemberItems.CalculatePackageDependenciesAsync(cancellationToken);
                }
            }
            finally
            {
                DistributionsEventSource.Log.CalculatePackageDependenciesStop(distributionEnvoy);
            }
        }
    }
}
