using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// What a member content type is chosen and a new distribution member initialized with: the item the member
    /// depends on (its qualified name, file extension and binding keywords), the distribution and its host, and the
    /// member content type once chosen. It is attached to the member's create info, where the member finds it.
    /// Written new (declared in no part) from its callers in the distribution editor and source model.
    /// </summary>
    public sealed class DistributionMemberContentTypeInitializationInfo : ServiceAggregator, IDistributionMemberContentTypeInitializationInfo
    {
        private DistributionMemberContentTypeInitializationInfo(ICompositionHost host, DistributionDefinition distributionDefinition,
            QualifiedName target, IEnumerable<BindingKeyword> bindingKeywords)
        {
            Host = host;
            DistributionDefinition = distributionDefinition;
            Target = target ?? QualifiedName.Empty;
            FileExtension = Target.IsEmpty ? string.Empty : (Target.Last ?? string.Empty).GetFileNameExtension();
            BindingKeywords = bindingKeywords?.ToList() ?? new List<BindingKeyword>();
        }

        /// <inheritdoc />
        public ICompositionHost Host { get; }

        /// <inheritdoc />
        public DistributionDefinition DistributionDefinition { get; }

        /// <summary>Gets the absolute qualified name of the item the member depends on.</summary>
        public QualifiedName Target { get; }

        /// <inheritdoc />
        public IEnumerable<BindingKeyword> BindingKeywords { get; set; }

        /// <inheritdoc />
        public string FileExtension { get; }

        /// <summary>Gets or sets the identifier of the member content type chosen for the member; null until chosen.</summary>
        public XName MemberContentTypeId { get; set; }

        /// <summary>Creates the information for a member that depends on an envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="distributionDefinition">The distribution, or null.</param>
        /// <returns>The information, with the envoy's binding keywords.</returns>
        public static DistributionMemberContentTypeInitializationInfo Create(Envoy envoy, DistributionDefinition distributionDefinition)
        {
            return new DistributionMemberContentTypeInitializationInfo(envoy.Host, distributionDefinition,
                envoy.MakeAbsoluteQualifiedName(), envoy.FullBindingKeywords);
        }

        /// <summary>Creates the information for a member that depends on an item named in a distribution's project.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="distributionDefinition">The distribution, or null.</param>
        /// <param name="target">The absolute qualified name of the item.</param>
        /// <returns>The information, with the binding keywords of the item's envoy when the project holds it.</returns>
        public static DistributionMemberContentTypeInitializationInfo Create(ICompositionHost host, DistributionDefinition distributionDefinition,
            QualifiedName target)
        {
            var envoy = target == null || target.IsEmpty
                ? null
                : distributionDefinition?.ReferencingEnvoy?.Project?.Resolve(target, new ResolveOptions(default(AutoResolveModes))).FirstOrDefault();
            return new DistributionMemberContentTypeInitializationInfo(host, distributionDefinition, target, envoy?.FullBindingKeywords);
        }
    }
}
