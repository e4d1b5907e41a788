using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Represents a type of Distribution Member Content whose member content initialization typically relies upon an envoy.
    /// </summary>
    public abstract class EnvoyBackedDistributionMemberContentType : DistributionMemberContentType, IDistributionMemberContentInitializationServicesProvider
    {
        #region DistributionMemberContentType Overrides

        /// <inheritdoc/>
        public override Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // The check is made against the exported metadata of this type, using the file
            // extension and binding keywords.
            return Task.FromResult(Metadata.IsCompatibleMemberContentType(initializationInfo.FileExtension, initializationInfo.BindingKeywords));
        }

        /// <inheritdoc/>
        public override void InitializeDistributionMemberContent(IDistributionMemberContent distributionMemberContent, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // Content that is not a dependency-source member arrives here as null and is silently
            // skipped by the null check in the called method.
            InitializeDistributionMember(distributionMemberContent as DistributionMemberDependencySource, initializationInfo);
        }

        /// <inheritdoc/>
        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuilder distributionBuilder, IEnumerable<IDistributionMemberContent> members)
        {
            // Each member is cast directly, so a member of any other content type throws an
            // invalid cast when the sequence is enumerated.
            return base.GenerateBuildSteps(distributionBuilder, members)
                .Concat(members.SelectMany(member => GenerateBuildStepsForMember((DistributionMemberDependencySource)member)));
        }
        #endregion

        #region helpers
        /// <summary>
        /// Generates steps to add the member to the distribution.
        /// </summary>
        /// <remarks>
        /// Build steps associated with a member are generally pretty similar and have some interdependency, hence
        /// the concrete implementations should not typically need to override <see cref="GenerateBuildSteps"/>.
        /// </remarks>
        /// <param name="member">The member to generate steps for.</param>
        /// <returns>The Build Steps defined for a member.</returns>
        protected virtual IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(DistributionMemberDependencySource member)
        {
#pragma warning disable 0618 // Recommended replacement not yet present in released versions.
            // The member is resolved first so the verify step that follows checks an already
            // resolved member.
            yield return new ResolveMemberDistributionBuildStep(member);
#pragma warning restore 0618
#pragma warning disable 0618 // Recommended replacement not yet present in released versions.
            yield return new VerifyMemberIsResolvedDistributionBuildStep(member, false);
#pragma warning restore 0618
        }
        /// <summary>
        /// Tries to resolve the dependencies of the passed member. If an exception is thrown during resolution
        /// it ignores the exception.
        /// </summary>
        /// <remarks>
        /// Normally, QualifiedSourceExtensions.ResolveAndInitailizeDependenciesAsync handles loads in a silent manner.
        /// If there is a failure it creates an nMAKE error which requires investigation for the cause of the failure.
        /// In some cases, such as current Multiple Component loads, the failure of a load is acceptable (as the user may
        /// be modifying the envoy in such a way that it cannot be saved by the current Component Editor). In those
        /// cases, we want to perform a 'best effort' at ensuring the dependency is loaded and continue with processing
        /// the distribution.
        /// </remarks>
        /// <param name="member">The member to load the dependencies for.</param>
        protected async Task PreDependencyCalculationTryDependencyResolveAsync(DistributionMemberDependencySource member)
        {
            // Only envoy load failures are swallowed; any other exception still reaches the
            // caller.
            try
            {
                await member.ResolveAndInitializeDependenciesAsync();
            }
            catch (EnvoyLoadException)
            {
                // ignore the load exceptions
            }
        }

        /// <summary>
        /// Initializes the Distribution Member contents from the built in member content metadata.
        /// </summary>
        /// <remarks>
        /// Because we create a new member whenever loading a distribution
        /// it is necessary to instantiate the member with metadata based on what content type they were.
        /// We rely upon a MEF Distribution Member Content Type to do this.
        /// </remarks>
        /// <param name="distributionMember">The member to initialize.</param>
        /// <param name="initializationInfo">The initialization info.</param>
        protected virtual void InitializeDistributionMember(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            if (distributionMember != null)
            {
                // The location check is made before the type id is set, so that check sees
                // whether the member had a type id yet.
                var shouldInitializeLocation = ShouldInitializeLocation(distributionMember, initializationInfo);
                distributionMember.MemberContentTypeId = MemberContentTypeId.ToString();

                // A member keeps its existing location unless it has no type id yet, has no owning
                // distribution, or its root is not supported by this type.
                if (shouldInitializeLocation)
                {
                    InitializeLocation(distributionMember, initializationInfo);
                }
            }
        }

        /// <summary>
        /// Determins whether or no the passed distribution member should be initialized with the passed relation to vellevia package
        /// path.
        /// </summary>
        /// <remarks>
        /// If the member path already set or the member is not yet contained by the distribution then the member will not
        /// be initialized. It may be the case that eventually, the distribution will be saved without the member being
        /// contained within it, in that case there is no need to initialize it with a source path, however in the rare case
        /// that the distribution is saved WITH the member contained, then this normal mechanism of member init will need to
        /// handle initialization of the path.
        /// </remarks>
        /// <param name="distributionMember">Distribution member being initialized.</param>
        /// <param name="initializationInfo">The initialization info.</param>
        /// <returns>True if should initialize the location.</returns>
        protected bool ShouldInitializeLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            var initLocation = string.IsNullOrEmpty(distributionMember.MemberContentTypeId) ||
                distributionMember.GetOwningDistribution() == null;

            if (!initLocation)
            {
                // An owned member that already has a type id is reinitialized only when its
                // current root is outside the supported roots of this type.
                initLocation = Metadata.SupportedRootLocations.Contains(distributionMember.RootLocation) == false;
            }

            return initLocation;
        }

        /// <summary>
        /// Initializes the Distribution Member location.
        /// </summary>
        /// <param name="distributionMember">The Distribution Member.</param>
        /// <param name="initializationInfo">The <see cref="IDistributionMemberContentTypeInitializationInfo"/>.</param>
        /// <returns>A <see cref="bool"/> value indicating the result of the operation.</returns>
        protected virtual bool InitializeLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // The provider comes from the initialization info first; the project lookup is only a
            // fallback.
            var installLocation = GetDefaultInstallLocation(distributionMember, initializationInfo);
            var isValid = IsValidInstallLocation(installLocation);

            // When no valid location is found, the member's existing root and relative location
            // are left untouched and false is returned.
            if (isValid)
            {
                distributionMember.RootLocation = installLocation.RootLocation;
                // The relative location is computed for the member's target, so a provider can
                // give each member its own subpath.
                distributionMember.RelativeLocation = installLocation.GetRelativeLocation(distributionMember.Target);
            }

            return isValid;
        }

        /// <summary>
        /// Determins whether or not the passed install location is valid.
        /// </summary>
        /// <param name="installLocation">The install location information.</param>
        /// <returns>A value indicating whether or not the install location is valid.</returns>
        protected virtual bool IsValidInstallLocation(IDefaultInstallLocationProviderService installLocation)
        {
            // Types without an installable location reject every provider, and a null provider is
            // rejected before its root is read.
            var isValid = Metadata.HasInstallableLocation && installLocation != null;

            if (isValid)
            {
                isValid = Metadata.SupportedRootLocations.Contains(installLocation.RootLocation);
            }

            return isValid;
        }
        #endregion

        #region IDistributionMemberContentInitializationServicesProvider Implementation
        /// <inheritdoc/>
        public virtual QueryResult<T> QueryService<T>(DistributionDefinition distribution, IDistributionMemberContent member) where T : class
        {
            // Installable types get a fresh batch service that sets locations from the
            // distribution; every other request falls back to this object cast to the requested
            // type, which is null when it does not implement that type.
            if (typeof(T) == typeof(IDistributionMemberContentBatchInitializationService) && Metadata.HasInstallableLocation)
            {
                return new QueryResult<T>(new SetInstallLocationBatchInitializationService() as T);
            }
            else
            {
                return new QueryResult<T>(this as T);
            }
        }

        private class SetInstallLocationBatchInitializationService : IDistributionMemberContentBatchInitializationService
        {
            public void FinishInitialization(IDistributionMemberContent member)
            {
                // The member is expected to have an owning distribution by this point; the
                // provider it returns may be null, and then the member is left unchanged.
                var distribution = member.GetOwningDistribution();
                var installLocation = distribution.GetDefaultInstallLocationProviderService();
                if (installLocation != null)
                {
                    var distributionMember = member as DistributionMemberDependencySource;
                    if (distributionMember != null)
                    {
                        // The distribution-level provider overrides any existing location without
                        // checking the supported roots of this type.
                        distributionMember.RootLocation = installLocation.RootLocation;
                        distributionMember.RelativeLocation = installLocation.GetRelativeLocation(distributionMember.Target);
                    }
                }
            }
        }
        #endregion

        private IDefaultInstallLocationProviderService GetDefaultInstallLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            var defaultInstallLocation = initializationInfo.QueryService<IDefaultInstallLocationProviderService>().FirstOrDefault();
            // The project fallback runs only when the feature toggle is on; otherwise a missing
            // provider stays null and location setup is skipped.
            if (defaultInstallLocation == null && ComponentEditorFeatureToggles.IsTargetSpecificComponentRuntimePackageDependenciesCalculation)
            {
                var project = Project.GetProject(initializationInfo.DistributionDefinition);
                if (project != null)
                {
                    // Only the first item the target resolves to is asked, and the first inherited
                    // provider that supports this content type is used; if nothing matches, the
                    // result is null.
                    defaultInstallLocation = project.Resolve(distributionMember.Target).FirstOrDefault()
                    ?.QueryInheritedService<IDefaultInstallLocationProviderService>()
                    .FirstOrDefault(s => s.SupportsMemberContentType(MemberContentTypeId));
                }
            }

            return defaultInstallLocation;
        }
    }
}
