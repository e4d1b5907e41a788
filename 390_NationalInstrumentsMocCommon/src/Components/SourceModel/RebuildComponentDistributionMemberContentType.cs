using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the content type of a <see cref="ComponentDefinition"/> distribution member that is rebuilt for a Distribution.
    /// </summary>
    [ExportDistributionMemberContentType(ComponentDefinition.ComponentCompleteNamespaceName, LocalName, true, null, true, new[] { "ComponentDefinition", ComponentDefinition.ApplicationCompleteName }, null, 0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class RebuildComponentDistributionMemberContentType : ComponentDistributionMemberContentType,
        IMemberItemsMustResolveUnderBuildTarget,
        IBuildTargetChangedHandler,
        IBuildTargetRenamedHandler
    {
        /// <summary>
        /// Component distribution member content type identifier.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, ComponentDefinition.ComponentCompleteNamespaceName);

        // Together with the namespace this forms Identifier, the persisted id of the content type;
        // renaming it changes what saved distributions refer to.
        internal const string LocalName = "Component_Rebuild";

        /// <summary>
        /// Gets the binding keywords required to construct this distribution member content type.
        /// </summary>
        internal static readonly IEnumerable<BindingKeyword> RequiredKeywords =
            new[] { ComponentDefinition.ModelDefinitionTypeKeyword, ComponentDefinition.ApplicationComponentTypeKeyword };

        /// <summary>
        /// Gets the name used to refer to this distribution member content type.
        /// </summary>
        public override XName MemberContentTypeId
        {
            get { return Identifier; }
        }

        /// <inheritdoc />
        internal override bool IsSuitableDefaultMemberContentType(Envoy envoy)
        {
            ComponentType type;
            // Only application components default to being rebuilt; an envoy whose type cannot be
            // read is not suitable.
            return envoy != null && envoy.TryGetComponentTypeUnsafe(out type) && type == ComponentType.Application;
        }

        /// <summary> Initializes the specified distribution member. </summary>
        protected override void InitializeDistributionMember(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            base.InitializeDistributionMember(distributionMember, initializationInfo);

            // The distribution from the init info wins; the member's owner is only a fallback.
            var distribution = initializationInfo.DistributionDefinition ?? distributionMember.GetOwningDistribution();
            // The build target is filled in first so that the retarget step below can move the
            // member under it.
            SetDistributionBuildTargetIfEmpty(distributionMember, distribution);
            RetargetToDistributionBuildTargetIfNecessary(distributionMember, distribution);
        }

        /// <inheritdoc/>
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(
            DistributionMemberDependencySource member)
        {
            foreach (var step in base.GenerateBuildStepsForMember(member))
            {
                yield return step;
            }

            // The rebuild step is always yielded after all base steps.
            yield return new Distributions.DistributionBuild.RebuildComponentMemberDistributionBuildStep(member);
        }

        /// <inheritdoc cref="ComponentDistributionMemberContentType" />
        protected override Task<PackageDependencyCalculationResult> CalculatePackageDependenciesCoreAsync(IEnumerable<Envoy> componentEnvoys, CancellationToken cancellationToken)
        {
            // An empty input returns an empty result without consulting the toggle or any
            // calculators.
            if (!componentEnvoys.Any())
            {
                return Task.FromResult(new PackageDependencyCalculationResult());
            }

            if (!ComponentEditorFeatureToggles.IsTargetSpecificComponentRuntimePackageDependenciesCalculation)
            {
                return ComponentPackageDependencyCalculator.CalculateRuntimeDependenciesOfComponentsAsync(componentEnvoys, cancellationToken);
            }

            var runtimePackageDependenciesCalculators = GetComponentRuntimePackageDependenciesCalculators(componentEnvoys);
            // With the toggle on, components with no calculator service add no runtime
            // dependencies at all.
            return runtimePackageDependenciesCalculators.Any()
                ? AddComponentRuntimePackageDependenciesAsync(componentEnvoys, runtimePackageDependenciesCalculators, cancellationToken)
                : Task.FromResult(new PackageDependencyCalculationResult());
        }

        private IEnumerable<IComponentRuntimePackageDependenciesCalculationService> GetComponentRuntimePackageDependenciesCalculators(IEnumerable<Envoy> componentEnvoys)
        {
            // The set keeps a calculator shared by several components from being run more than
            // once.
            var serviceHashSet = new HashSet<IComponentRuntimePackageDependenciesCalculationService>();
            foreach (var envoy in componentEnvoys)
            {
                serviceHashSet.AddRange(envoy.QueryInheritedService<IComponentRuntimePackageDependenciesCalculationService>());
            }

            return serviceHashSet;
        }

        private static async Task<PackageDependencyCalculationResult> AddComponentRuntimePackageDependenciesAsync(
            IEnumerable<Envoy> componentEnvoys,
            IEnumerable<IComponentRuntimePackageDependenciesCalculationService> runtimePackageDependenciesCalculators,
            CancellationToken cancellationToken)
        {
            var dependencyCalculationResult = new PackageDependencyCalculationResult();
            foreach (var calculator in runtimePackageDependenciesCalculators)
            {
                // Each calculator gets only the components that inherit it; for example, three
                // envoys where two share calculator A and one has B give one call to A with two
                // envoys and one call to B with one.
                var runtimeComponentEnvoys = componentEnvoys.Where(envoy => envoy.QueryInheritedService<IComponentRuntimePackageDependenciesCalculationService>().Contains(calculator));
                var calculationResult = await calculator.CalculateRuntimePackageDependenciesAsync(runtimeComponentEnvoys, cancellationToken);
                // Results are merged in the set's enumeration order, one calculator awaited at a
                // time.
                dependencyCalculationResult.Append(calculationResult);
            }

            return dependencyCalculationResult;
        }

        /// <inheritdoc/>
        protected override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                return RequiredKeywords;
            }
        }

        /// <inheritdoc/>
        protected override bool InitializeLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            if (!base.InitializeLocation(distributionMember, initializationInfo))
            {
                // When the base leaves no location, the member is installed at the root of the
                // 64-bit application files folder.
                distributionMember.RootLocation = VelleviaRootLocation.ApplicationFiles_64;
                distributionMember.RelativeLocation = string.Empty;
            }

            // True is returned on either path because a location is always set by here.
            return true;
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>(DistributionDefinition distribution, IDistributionMemberContent member)
        {
            // The member's owning distribution fills in a missing distribution before both the
            // base query and the checks below use it.
            distribution = distribution ?? member.GetOwningDistribution();
            var superResult = base.QueryService<T>(distribution, member);

            if (typeof(T) == typeof(IDistributionMemberContentBatchInitializationService))
            {
                var dependencySource = member as DistributionMemberDependencySource;
                if (dependencySource != null && distribution != null)
                {
                    // Pick a reasonable default target if one isn't already specified.
                    if (distribution.BuildTarget.IsEmpty)
                    {
                        // The target initializer is added ahead of the member retarget one, so
                        // that a member coming first can set the build target before retargeting
                        // uses it.
                        superResult = superResult.AppendedWith(
                            new QueryResult<T>(
                                new DistributionTargetInitializer(distribution) as T));
                    }
                }

                // Don't require otherwise perfectly working component dependencies to know where they are in the
                // target distribution just to build it. Always resolve the dependency in the Distribution.
                if (dependencySource != null && !IsUnderBuildTarget(dependencySource, distribution))
                {
                    superResult = superResult.AppendedWith(
                        new QueryResult<T>(
                            new DistributionMemberTargetInitializer(distribution) as T));
                }
            }

            return superResult;
        }

        /// <summary>
        /// Determines whether the distribution member's component dependency is resolved under the build target.
        /// </summary>
        /// <param name="distributionMember">Member to be checked against.</param>
        /// <returns><see langword="true"/> if the member is resolved under the set build target.</returns>
        /// <remarks>It won't be resolved if the dependency has never been built into the target distribution.</remarks>
        public bool IsMemberResolvedUnderBuildTarget(IDistributionMemberContent distributionMember)
        {
            // A member that is not a dependency source counts as unresolved.
            return (distributionMember as DistributionMemberDependencySource)?.SelectedQualifiedTarget != null;
        }

        /// <inheritdoc/>
        public void BuildTargetChanged(
            IDistributionMemberContent member,
            QualifiedName oldBuildTarget,
            QualifiedName newBuildTarget)
        {
            if (member is DistributionMemberDependencySource dependencySource)
            {
                var basicDependency = dependencySource.Target;
                // The whole absolute qualified name is retargeted onto the new build target; the
                // old target is not used.
                dependencySource.Target = basicDependency.RetargetAbsoluteQualifiedName(newBuildTarget);
            }
        }

        /// <inheritdoc/>
        public void BuildTargetRenamed(
            IDistributionMemberContent member,
            QualifiedName oldBuildTargetName,
            QualifiedName newBuildTargetName)
        {
            // Don't need a "new" target. If the distribution already points at one, a rebuild of this component does not "move" it.
            if (member.GetSelectedDependencyTarget() == null)
            {
                BuildTargetChanged(member, oldBuildTargetName, newBuildTargetName);
            }
        }

        // Aligns the dependency to point under the distribution's target.
        // Ignores the dependency otherwise.
        private static void RetargetToDistributionBuildTargetIfNecessary(DistributionMemberDependencySource dependencySource, DistributionDefinition distribution)
        {
            distribution = distribution ?? dependencySource.GetOwningDistribution();
            if (distribution != null && !IsUnderBuildTarget(dependencySource, distribution))
            {
                var dependencyTargetName = distribution.BuildTarget;
                // Members already under the build target are left alone, so repeated calls change
                // nothing.
                dependencySource.Target = dependencySource.Target.RetargetAbsoluteQualifiedName(dependencyTargetName);
            }
        }

        private static bool IsUnderBuildTarget(DistributionMemberDependencySource source, DistributionDefinition distribution)
        {
            return distribution.IsUnderBuildTarget(source.Target);
        }

        /// <summary>
        /// Class to initialize attributes relating to a Distribution Member built against a <see cref="ComponentDefinition"/>.
        /// </summary>
        private class DistributionMemberTargetInitializer : IDistributionMemberContentBatchInitializationService
        {
            public DistributionMemberTargetInitializer([NotNull] DistributionDefinition distribution)
            {
                Distribution = distribution;
            }

            private DistributionDefinition Distribution { get; }

            public void FinishInitialization(IDistributionMemberContent member)
            {
                // The cast yields null for other member types.
                RetargetToDistributionBuildTargetIfNecessary(member as DistributionMemberDependencySource, Distribution);
            }
        }

        /// <summary>
        /// Class to initialize the Distribution's Build Target relating to a <see cref="ComponentDefinition"/>.
        /// </summary>
        private class DistributionTargetInitializer : IDistributionMemberContentBatchInitializationService
        {
            public DistributionTargetInitializer([NotNull] DistributionDefinition distribution)
            {
                Distribution = distribution;
            }

            private DistributionDefinition Distribution { get; }

            public void FinishInitialization(IDistributionMemberContent member)
            {
                // Pick a reasonable default target if one is not yet specified. Suitable if the member comes first.
                SetDistributionBuildTargetIfEmpty(member as DistributionMemberDependencySource, Distribution);
            }
        }
    }
}
