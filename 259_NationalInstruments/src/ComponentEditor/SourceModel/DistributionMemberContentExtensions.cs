/*
 * Extension helpers over distribution member content. They cast members to Content to reach the
 * owning distribution and composition host, and look up a member's content type among the exported
 * DistributionMemberContentType parts by its id. They read dependency targets from
 * DistributionMemberDependencySource, build unresolved-member messages, and route package
 * dependency calculation to each content type. Sets of mixed members are grouped by content type,
 * and the results are combined.
 */
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    public static class DistributionMemberContentExtensions
    {
        public static DistributionDefinition GetOwningDistribution(this IDistributionMemberContent distributionMember)
        {
            // Assumes the member is a Content whose Definition is a DistributionDefinition;
            // otherwise the cast throws.
            return (DistributionDefinition)((Content)distributionMember).Definition;
        }

        /// <summary>
        /// A component member is one whose content type is one of the component content types (source, add-on, rebuild).
        /// </summary>
        public static bool IsComponentMember(this IDistributionMemberContent distributionMember) => distributionMember.GetDistributionMemberContentType() is ComponentDistributionMemberContentType;

        public static DistributionMemberContentType GetMemberContentType(this IDistributionMemberContent memberContent)
        {
            // Picks the first export whose metadata id equals the member's MemberContentTypeId. If
            // the host is null, the lookup yields null.
            var memberContentTypeLazy = memberContent.GetHost()?.GetExports<DistributionMemberContentType, IDistributionMemberContentTypeMetadata>()
                                            .FirstOrDefault(x => x.Metadata.MemberContentTypeId == memberContent.MemberContentTypeId);

            // Members with an unknown id, or without a host, map to the unsupported content type
            // instead of null.
            return memberContentTypeLazy?.Value ?? UnsupportedDistributionMemberContentType.Instance;
        }

        private static ICompositionHost GetHost(this IDistributionMemberContent memberContent)
        {
            return ((Content)memberContent).Host;
        }

        public static bool HasSourceDependency(this IDistributionMemberContent memberContent)
        {
            return memberContent is DistributionMemberDependencySource;
        }

        public static QualifiedName GetDependencyTargetName(this IDistributionMemberContent memberContent)
        {
            // Only dependency sources have a target; other content gets QualifiedName.Empty.
            var dependencySource = memberContent as DistributionMemberDependencySource;
            if (dependencySource != null)
            {
                return dependencySource.Target;
            }
            return QualifiedName.Empty;
        }

        public static Envoy GetSelectedDependencyTarget(this IDistributionMemberContent memberContent)
        {
            // Returns null for content that is not a dependency source, as well as when no target
            // is selected.
            return (memberContent as DistributionMemberDependencySource)?.SelectedQualifiedTarget;
        }

        internal static string GetUnableToResolveErrorMessage(this IDistributionMemberContent distributionMember)
        {
            Verifier.VerifyArgumentIsNotNull(distributionMember, nameof(distributionMember));

            var qualifiedName = distributionMember.GetDependencyTargetName();
            
            var lastName = qualifiedName.Last;
            if (distributionMember.IsComponentMember())
            {
                // For component members, the second identifier is used as the component name, so
                // the qualified name must have at least two identifiers. For example, identifiers
                // [a, Comp, item] give component "Comp" and member "item".
                var componentName = qualifiedName.Identifiers.ElementAt(1);
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnableToResolveTargetedMember, lastName, componentName);
            }

            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnableToResolveMember, lastName);
        }

        internal static Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(this IDistributionMemberContent member, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));

            var memberContentType = member.GetMemberContentType();
            // Wraps the single member so that it follows the same path as a group.
            return memberContentType.CalculatePackageDependenciesAsync(member.ToEnumerable(), cancellationToken);
        }

        internal static async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(
            this IEnumerable<IDistributionMemberContent> members,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(members, nameof(members));

            var aggregateResult = new PackageDependencyCalculationResult();
            // Content types are shared exports, so members of the same type share one instance as
            // their group key. Each type computes dependencies once for all of its members, and a
            // type that does not override the calculation returns an empty result.
            var memberGroups = members.GroupBy(member => member.GetMemberContentType());
            foreach (var memberGroup in memberGroups)
            {
                // Groups are computed one after another, and their results are appended in group
                // order.
                var result = await memberGroup.Key.CalculatePackageDependenciesAsync(memberGroup, cancellationToken);
                aggregateResult.Append(result);
            }

            return aggregateResult;
        }
    }
}
