/*
 * Sets up library components as distribution members: it picks them as the default content type
 * for Library envoys, initializes each new member's target, build target and install location, and
 * computes their package dependencies. Single-member setup runs through
 * InitializeDistributionMember, while batch setup runs through initializers that QueryService
 * hands out. Those nested initializers call the same static helpers, so both paths retarget and
 * fill the build target in the same way. QueryService only adds them when the requested service is
 * IDistributionMemberContentBatchInitializationService.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The base distribution member type for mulitple library component types.
    /// </summary>
    public abstract class LibraryComponentDistributionMemberContentType : ComponentDistributionMemberContentType
    {
        /// <summary>
        /// True only for a non-null envoy whose component type can be read and is Library; a null
        /// envoy short-circuits before the type lookup.
        /// </summary>
        internal override bool IsSuitableDefaultMemberContentType(Envoy envoy)
        {
            ComponentType componentType;
            return envoy != null &&
                   envoy.TryGetComponentTypeUnsafe(out componentType) &&
                   componentType == ComponentType.Library;
        }

        /// <inheritdoc />
        protected override void InitializeDistributionMember(DistributionMemberDependencySource distributionMember,
            IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            base.InitializeDistributionMember(distributionMember, initializationInfo);

            // Prefers the distribution supplied with the initialization info and falls back to the
            // member's owner, so a member not yet attached can still be initialized.
            var owningDistribution = initializationInfo.DistributionDefinition ?? distributionMember.GetOwningDistribution();
            // Retargeting runs before the build target is filled, and both run after base
            // initialization.
            RetargetToDefaultCompiledTarget(distributionMember, owningDistribution);
            SetDistributionBuildTargetIfEmpty(distributionMember, owningDistribution);
        }

        private static void RetargetToDefaultCompiledTarget(DistributionMemberDependencySource distributionMember, DistributionDefinition distributionDefinition)
        {
            // Batch initializers pass the owning distribution, which may be null, so it is
            // resolved again here.
            distributionDefinition = distributionDefinition ?? distributionMember.GetOwningDistribution();
            // A true result implies distributionDefinition and its project are non-null, which the
            // next lines rely on.
            if (ShouldRetargetToDefaultCompiledTarget(distributionMember, distributionDefinition))
            {
                var project = distributionDefinition.ReferencingEnvoy.Project;
                distributionMember.Target = project.RetargetToDefaultCompiledTarget(distributionMember.Target);
            }
        }

        /// <summary>
        /// False when there is no distribution or project, or when the member's dependency target
        /// name is empty; true only for a named target not already under the project's default
        /// compiled target.
        /// </summary>
        private static bool ShouldRetargetToDefaultCompiledTarget(IDistributionMemberContent member, DistributionDefinition distributionDefinition)
        {
            var project = distributionDefinition?.ReferencingEnvoy.Project;
            QualifiedName dependencyTargetName = member.GetDependencyTargetName();
            return project != null && !dependencyTargetName.IsEmpty &&
                   !project.IsUnderDefaultCompiledTarget(dependencyTargetName);
        }

        /// <inheritdoc />
        protected override Task<PackageDependencyCalculationResult> CalculatePackageDependenciesCoreAsync(
            IEnumerable<Envoy> componentEnvoys, CancellationToken cancellationToken)
        {
            // An empty envoy set returns an already completed empty result without building a
            // calculator.
            if (!componentEnvoys.Any())
            {
                return Task.FromResult(new PackageDependencyCalculationResult());
            }

            var transforms = Enumerable.Empty<IPackageDependencyCalculationResultTransform>();
            // No result transforms are applied, and dependencies of dependent envoy managers are
            // excluded for library components.
            return new PackageDependencyCalculator(componentEnvoys, transforms, cancellationToken)
            {
                IncludeDependenciesOfDependentEnvoyManagers = false
            }.CalculateAsync();
        }

        /// <summary>
        /// Initializes the location of the specified distribution member.
        /// </summary>
        /// <param name="distributionMember">The distribution member.</param>
        /// <param name="initializationInfo">The initialization information.</param>
        /// <returns>
        /// <see langword="true"/> if user interaction is required, otherwise <see langword="false"/>.
        /// </returns>
        protected override bool InitializeLocation(DistributionMemberDependencySource distributionMember,
            IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // When base does not report that interaction is needed, the member defaults to the
            // all-users add-ons root with an empty relative path; both branches return true.
            if (!base.InitializeLocation(distributionMember, initializationInfo))
            {
                distributionMember.RootLocation = VelleviaRootLocation.AddonsAllUsers;
                distributionMember.RelativeLocation = string.Empty;
            }
            return true;
        }
        
        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>(DistributionDefinition distribution, IDistributionMemberContent member)
        {
            // Results from the base class are kept; for any other requested service type they pass
            // through unchanged.
            var queryResult = base.QueryService<T>(distribution, member);
            if (typeof(T) == typeof(IDistributionMemberContentBatchInitializationService))
            {
                if (IsFirstMember(distribution, member))
                {
                    // The `as T` cast succeeds here because T is exactly the batch initialization
                    // interface.
                    queryResult = queryResult.AppendedWith(new QueryResult<T>(new DistributionOutputTypeInitializer(distribution) as T));
                }
                if (ShouldRetargetToDefaultCompiledTarget(member, distribution))
                {
                    queryResult = queryResult.AppendedWith(new QueryResult<T>(new RetargetToDefaultCompiledTargetInitializer() as T));
                }

                // A build target initializer is added only for dependency-source members of a
                // known distribution whose BuildTarget is still empty.
                if (member is DistributionMemberDependencySource && distribution != null)
                {
                    if (distribution.BuildTarget.IsEmpty)
                    {
                        queryResult = queryResult.AppendedWith(new QueryResult<T>(new DistributionBuildTargetInitializer() as T));
                    }

                }
            }
            return queryResult;
        }
        
        /// <summary>
        /// Adding to an empty distribution counts as first, as does a member that is already at the
        /// head of MemberItems.
        /// </summary>
        private static bool IsFirstMember(DistributionDefinition distribution, IDistributionMemberContent member)
        {
            return !distribution.MemberItems.Any() || distribution.MemberItems.FirstOrDefault() == member;
        }

        /// <summary>
        /// Captures the distribution at query time; on finish it asks the output type for an
        /// IFirstComponentAddedInitializer and does nothing if none exists.
        /// </summary>
        private class DistributionOutputTypeInitializer : IDistributionMemberContentBatchInitializationService
        {
            public DistributionOutputTypeInitializer(DistributionDefinition distribution)
            {
                Distribution = distribution;
            }

            private DistributionDefinition Distribution { get; }

            public void FinishInitialization(IDistributionMemberContent member)
            {
                var firstComponentAddedInitializer = Distribution.DistributionOutput.OutputType.QueryService<IFirstComponentAddedInitializer>().FirstOrDefault();
                // A member that is not a DistributionMemberDependencySource passes a null selected
                // target.
                firstComponentAddedInitializer?.FirstComponentAdded(Distribution, (member as DistributionMemberDependencySource)?.SelectedQualifiedTarget);
            }
        }

        private class RetargetToDefaultCompiledTargetInitializer : IDistributionMemberContentBatchInitializationService
        {
            public void FinishInitialization(IDistributionMemberContent member)
            {
                // Resolves the owning distribution at finish time instead of capturing it at query
                // time.
                RetargetToDefaultCompiledTarget(member as DistributionMemberDependencySource, member.GetOwningDistribution());
            }
        }

        private class DistributionBuildTargetInitializer : IDistributionMemberContentBatchInitializationService
        {
            public void FinishInitialization(IDistributionMemberContent member)
            {
                // As above, the owner is looked up when initialization finishes.
                SetDistributionBuildTargetIfEmpty(member as DistributionMemberDependencySource, member.GetOwningDistribution());
            }
        }
    }
}
