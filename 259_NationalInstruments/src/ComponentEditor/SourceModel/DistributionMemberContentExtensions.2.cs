using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods for operations on an object implementing <see cref="IDistributionMemberContent"/>
    /// </summary>
    public static class DistributionMemberContentExtensions
    {
        /// <summary>
        /// Gets the DistributionDefinition that owns the given member.
        /// </summary>
        /// <param name="distributionMember">The member to get the parent definition of.</param>
        public static DistributionDefinition GetOwningDistribution(this IDistributionMemberContent distributionMember)
        {
            // Assumes the member is Content whose Definition is a DistributionDefinition.
            // Otherwise the cast throws.
            return (DistributionDefinition)((Content)distributionMember).Definition;
        }

        /// <summary>
        /// Tests if the given distribution member represent a component (or pluggable) type member.
        /// </summary>
        public static bool IsComponentMember(this IDistributionMemberContent distributionMember)
        {
            // Uses ordinal string equality on the id, so the comparison is case-sensitive.
            return distributionMember.MemberContentTypeId == ComponentDistributionMemberContentType.Id;
        }

        /// <summary>
        /// Gets the member content type definition for the dependency type.
        /// </summary>
        public static DistributionMemberContentType GetMemberContentType(this IDistributionMemberContent memberContent)
        {
            // When several exports share the same id, the first one found is used.
            var exportedMemberContentType = memberContent.GetHost()
                .GetExports<DistributionMemberContentType, IDistributionMemberContentTypeMetadata>()
                .FirstOrDefault(x => x.Metadata.MemberContentTypeId == memberContent.MemberContentTypeId);

            // An id with no matching export gets the unsupported type instead of null, so callers
            // never need to check for null.
            return exportedMemberContentType?.Value ?? UnsupportedDistributionMemberContentType.Instance;
        }

        /// <summary>
        /// Assumes the member is Content, because the composition host comes from it.
        /// </summary>
        private static ICompositionHost GetHost(this IDistributionMemberContent memberContent)
        {
            return ((Content)memberContent).Host;
        }

        /// <summary>
        /// Tests if the given member contains the component as source as that is what most of the build time operations 
        /// are designed for.
        /// </summary>
        public static bool HasSourceDependency(this IDistributionMemberContent memberContent)
        {
            return memberContent is DistributionMemberDependencySource;
        }

        /// <summary>
        /// Gets the name of the referenced distribution dependency, if the member contains a dependency source.
        /// </summary>
        public static QualifiedName GetDependencyTargetName(this IDistributionMemberContent memberContent)
        {
            var memberAsDepSource = memberContent as DistributionMemberDependencySource;
            // Members that are not a dependency source return QualifiedName.Empty instead of null.
            return memberAsDepSource != null ? memberAsDepSource.Target : QualifiedName.Empty;
        }

        /// <summary>
        /// Gets the selected target of the referenced distribution dependency, if the member contains a dependency source.
        /// </summary>
        public static Envoy GetSelectedDependencyTarget(this IDistributionMemberContent memberContent)
        {
            var memberAsDepSource = memberContent as DistributionMemberDependencySource;
            // Returns null for members that are not a dependency source.
            return memberAsDepSource?.SelectedQualifiedTarget;
        }
    }
}
