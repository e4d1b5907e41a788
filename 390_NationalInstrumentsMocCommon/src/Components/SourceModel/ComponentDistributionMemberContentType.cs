using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The base of the distribution member content types of components (a library's source or add-on, a rebuilt
    /// application): a member is an envoy-backed dependency on a component definition. Written new from its subclasses
    /// (the older version's ComponentDistributionMemberContentType, over the older member content type base, stays out):
    /// the package dependencies of its members are those of the component definitions they resolve to.
    /// </summary>
    public abstract class ComponentDistributionMemberContentType : EnvoyBackedDistributionMemberContentType
    {
        /// <summary>
        /// Gets the binding keywords an item must have to be a member of this content type; none by default.
        /// </summary>
        protected virtual IEnumerable<BindingKeyword> BindingKeywords => Enumerable.Empty<BindingKeyword>();

        /// <summary>
        /// Gets whether this content type is the default one for a component envoy.
        /// </summary>
        /// <param name="envoy">The component definition's envoy.</param>
        /// <returns>True when members of this envoy get this content type by default.</returns>
        internal abstract bool IsSuitableDefaultMemberContentType(Envoy envoy);

        /// <inheritdoc />
        public override async Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            var keywords = initializationInfo.BindingKeywords ?? Enumerable.Empty<BindingKeyword>();
            return BindingKeywords.All(keywords.Contains) && await base.IsDefaultForDistributionMemberContentAsync(initializationInfo);
        }

        /// <summary>
        /// The package dependencies of the members of this content type: each member's component definition is
        /// resolved (a member that resolves to nothing gives an error message, not an exception) and the components'
        /// dependencies are calculated together.
        /// </summary>
        /// <param name="members">The distribution's members; those of other content types are ignored.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The dependencies, with the messages of the unresolved members first.</returns>
        public override async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(
            IEnumerable<IDistributionMemberContent> members, CancellationToken cancellationToken)
        {
            var componentMembers = members.OfType<DistributionMemberDependencySource>()
                .Where(member => member.MemberContentTypeId == MemberContentTypeId)
                .ToList();
            var loadMessages = new List<PackageDependencyMessage>();
            var componentEnvoys = new List<Envoy>();
            foreach (var componentMember in componentMembers)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var componentEnvoy = componentMember.SelectedQualifiedTarget;
                if (componentEnvoy == null)
                {
                    var messageSource = componentMember.GetOwningDistribution()?.Name.Last;
                    var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculation_ItemHasUnresolvableDependency, componentMember.Target.Last);
                    loadMessages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, messageSource, message));
                }
                else if (componentEnvoy.IsComponentDefinitionEnvoy())
                {
                    componentEnvoys.Add(componentEnvoy);
                }
            }

            var result = await CalculatePackageDependenciesCoreAsync(componentEnvoys, cancellationToken);
            return new PackageDependencyCalculationResult(result.Dependencies, loadMessages.Concat(result.Messages));
        }

        /// <summary>
        /// Calculates the package dependencies of the component definitions that the members resolve to.
        /// </summary>
        /// <param name="componentEnvoys">The component definitions' envoys.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The dependencies.</returns>
        protected abstract Task<PackageDependencyCalculationResult> CalculatePackageDependenciesCoreAsync(
            IEnumerable<Envoy> componentEnvoys, CancellationToken cancellationToken);

        /// <summary>
        /// Gives a distribution with no build target the target that its member's component is under (suitable when
        /// the member is the first one).
        /// </summary>
        /// <param name="member">The member, or null.</param>
        /// <param name="distribution">The member's distribution, or null.</param>
        protected static void SetDistributionBuildTargetIfEmpty(DistributionMemberDependencySource member, DistributionDefinition distribution)
        {
            distribution = distribution ?? member?.GetOwningDistribution();
            if (member == null || distribution == null || !distribution.BuildTarget.IsEmpty)
            {
                return;
            }

            var targetEnvoy = member.SelectedQualifiedTarget?.GetOwningTrueTargetScope()?.Envoy;
            if (targetEnvoy != null)
            {
                distribution.BuildTarget = targetEnvoy.Name;
            }
        }
    }
}
