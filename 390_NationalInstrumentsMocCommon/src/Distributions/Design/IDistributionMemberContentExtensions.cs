using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Extension methods for <see cref="IDistributionMemberContent"/>.
    /// </summary>
    public static class IDistributionMemberContentExtensions
    {
        /// <summary>
        /// Gets all the <see cref="IDistributionMemberContentTypeContentProvider"/> exports.
        /// </summary> 
        public static IEnumerable<Lazy<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>> GetDistributionMemberContentTypeContentProviders(this ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));

            return host.GetExports<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>();
        }

        /// <summary>
        /// Gets the <see cref="IDistributionMemberContentTypeContentProvider"/> for the given member.
        /// </summary> 
        public static Lazy<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata> GetDistributionMemberContentTypeContentProvider(this IDistributionMemberContent member, ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            
            // No content type id means no provider, without querying the host.
            if (string.IsNullOrEmpty(member.MemberContentTypeId))
            {
                return null;
            }

            // The first export with a matching id wins; if several providers share an id, export
            // order decides.
            return host.GetDistributionMemberContentTypeContentProviders()
                .FirstOrDefault(p => p.Metadata.MemberContentTypeId == (XName)member.MemberContentTypeId);
        }

        /// <summary>
        /// Gets the <see cref="IDistributionMemberContentTypeContentProvider"/> for the given member.
        /// </summary> 
        public static Lazy<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata> GetDistributionMemberContentTypeContentProvider(this ICompositionHost host, string memberContentTypeId)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));

            Lazy<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata> provider = null;

            // Null or empty ids return null instead of being converted to XName.
            if (!string.IsNullOrEmpty(memberContentTypeId))
            {
                provider = host.GetDistributionMemberContentTypeContentProviders()
                    .FirstOrDefault(t => t.Metadata.MemberContentTypeId == (XName)memberContentTypeId);
            }

            return provider;
        }

        /// <summary>
        /// Gets <see cref="IDistributionMemberContentTypeContentProviderMetadata"/> instances that
        /// are compatible with the given file extension and binding keywords.  If any compatible
        /// content type disallows the SupportFileDistributionMemberContentType, it is excluded.
        /// </summary>
        internal static IEnumerable<IDistributionMemberContentTypeContentProviderMetadata> GetCompatibleContentTypeContentProvidersMetadata(this IDistributionMemberContent member, ICompositionHost host, string fileExtension, IEnumerable<BindingKeyword> bindingKeywords)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));

            // Host is not checked here, so a null host is passed on.
            var compatibleMemberContentTypeMetadata = host.GetCompatibleDistributionMemberContentTypeMetadata(fileExtension, bindingKeywords);

            // One compatible type that disallows support files is enough to drop the support file
            // type from the whole result.
            if (compatibleMemberContentTypeMetadata.Any((m) => m.DisallowsSupportFileContentType))
            {
                // Force the viewmodel to not show "Support File" as an available ContentType
                compatibleMemberContentTypeMetadata = compatibleMemberContentTypeMetadata.Where((m) => m.MemberContentTypeId != SupportFileDistributionMemberContentType.Identifier);
            }

            // Deferred query: it is evaluated once for each export in the filter below, not
            // cached.
            var compatibleMemberContentTypeIds = compatibleMemberContentTypeMetadata.Select((m) => m.MemberContentTypeId);

            // Returns metadata for every export whose id is compatible, so duplicate providers for
            // one id all appear.
            return host.GetExports<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>()
                .Where(p => compatibleMemberContentTypeIds.Contains(p.Metadata.MemberContentTypeId))
                .Select(p => p.Metadata);
        }

        /// <summary>
        /// Gets <see cref="IDistributionMemberContentTypeContentProviderMetadata"/> from the member's host that
        /// matches the given member's <see cref="IDistributionMemberContent.MemberContentTypeId"/>.
        /// When "includeSupportFileContentType" is false, content types with the support file id are ignored.
        /// </summary>
        internal static IDistributionMemberContentTypeContentProviderMetadata GetCompatibleContentProviderMetadata(this IDistributionMemberContent member, bool includeSupportFileContentType)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));

            string memberContentTypeId = member.MemberContentTypeId;
            var host = member.GetHost();
            // A member without an id or without a host yields null rather than throwing.
            if (string.IsNullOrEmpty(memberContentTypeId) || host == null)
            {
                return null;
            }

            // The support file filter runs before the id match, so a support file member gets null
            // when includeSupportFileContentType is false.
            return host.GetExports<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>()
                .Where(t => includeSupportFileContentType || t.Metadata.MemberContentTypeId != SupportFileDistributionMemberContentType.Identifier)
                .Select(t => t.Metadata)
                .FirstOrDefault(m => m.MemberContentTypeId == (XName)memberContentTypeId);
        }

        /// <summary>
        /// Gets the content type choices of a member's view model (the output column and the member content type
        /// selector): one choice a content type provider compatible with the member's target (its file extension and
        /// binding keywords), valued by the content type's identifier and shown by the provider's display name.
        /// </summary>
        /// <remarks>Written new: the two callers (DistributionMemberItemViewModel, DistributionFileTableRowContent) use it in
        /// this form; the compatibility rules are GetCompatibleContentTypeContentProvidersMetadata's.</remarks>
        internal static IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(this DistributionMemberItemViewModel memberItem)
        {
            var member = memberItem.AssociatedModel;
            var host = member.GetHost();
            if (host == null)
            {
                return Enumerable.Empty<ChoiceCommandParameterChoice>();
            }

            var initializationInfo = DistributionMemberContentTypeInitializationInfo.Create(host, memberItem.DistributionDefinition, member.Target);
            return member.GetCompatibleContentTypeContentProvidersMetadata(host, initializationInfo.FileExtension, initializationInfo.BindingKeywords)
                .Select(metadata => new ChoiceCommandParameterChoice(metadata.MemberContentTypeId.ToString(), null, metadata.DisplayName));
        }
    }
}
