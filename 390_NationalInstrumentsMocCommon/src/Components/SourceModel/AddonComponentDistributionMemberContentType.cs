using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the content type of a component distribution member that is built into an Add-on for a Distribution.
    /// </summary>
    [ExportDistributionMemberContentType(ComponentDefinition.ComponentCompleteNamespaceName, LocalName, true, null, true, new[] { "ComponentDefinition", ComponentDefinition.LibraryCompleteName }, null, 0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class AddonComponentDistributionMemberContentType : LibraryComponentDistributionMemberContentType
    {
        /// <summary>
        /// Component distribution member content type identifier.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, ComponentDefinition.ComponentCompleteNamespaceName);

        internal const string LocalName = "Component_Addon";

        /// <summary>
        /// Gets the binding keywords required to construct this distribution member content type.
        /// </summary>
        internal static readonly IEnumerable<BindingKeyword> RequiredKeywords =
            new[] { ComponentDefinition.ModelDefinitionTypeKeyword, ComponentDefinition.LibraryComponentTypeKeyword };

        /// <summary>
        /// Gets the name used to refer to this distribution member content type.
        /// </summary>
        public override XName MemberContentTypeId
        {
            get { return Identifier; }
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
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(
            DistributionMemberDependencySource member)
        {
            foreach (var step in base.GenerateBuildStepsForMember(member))
            {
                yield return step;
            }

            // These steps run in this order within the member build phase: verify, copy files,
            // generate caches, add to the add-on, compile palettes, then protect and license.
            yield return new SequentialDistributionBuildStep(
                DistributionBuildPhases.MemberBuild,
                new DistributionBuild.VerifyMemberCanBeBuiltIntoAddon(member),
                new CopyMemberFilesDistributionBuildStep(member),
                new DistributionBuild.GenerateComponentCachesDistributionBuildStep(member),
                new AddToAddonDistributionBuildStep(member, ComponentDefinition.ModelDefinitionTypeKeyword, ComponentDefinition.ReferencedModelDefinitionTypeKeyword),
                new DistributionBuild.CompileComponentPalettesDistributionBuildStep(member),
                new DistributionBuild.ProtectAndLicenseComponentDistributionBuildStep(member));
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>(DistributionDefinition distribution, IDistributionMemberContent member)
        {
            var superResult = base.QueryService<T>(distribution, member);

            if (typeof(T) == typeof(IDistributionMemberContentBatchInitializationService))
            {
                // This initializer is appended to every batch initialization query, so each
                // initialized member in the application files folder has its root location reset.
                superResult = superResult.AppendedWith(
                    new QueryResult<T>(
                        new ResetAddonRootLocationBatchInitializationService() as T));
            }

            return superResult;
        }

        /// <summary>
        /// Resets the RootLocation back to the default Add-ons folder in case that the original folder was "Application Files".
        /// </summary>
        private class ResetAddonRootLocationBatchInitializationService : IDistributionMemberContentBatchInitializationService
        {
            public void FinishInitialization(IDistributionMemberContent member)
            {
                var distribution = member.GetOwningDistribution();
                if (member is DistributionMemberDependencySource dependencySource
                    && (dependencySource.RootLocation == VelleviaRootLocation.ApplicationFiles_64
                        || dependencySource.RootLocation == VelleviaRootLocation.ApplicationFiles_32))
                {
                    // The root is moved to the all-users add-ons folder only when it was the
                    // application files folder. Members that are not dependency sources are
                    // untouched, and the distribution fetched above is not used.
                    dependencySource.RootLocation = VelleviaRootLocation.AddonsAllUsers;
                }
            }
        }
    }
}
