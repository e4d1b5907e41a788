using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// [CLA-MOC-INTERNAL] Extension methods for <see cref="IDistributionMemberContent"/>.
    /// </summary>
    public static class IDistributionMemberContentExtensions
    {
        /// <summary>
        /// Gets all of the <see cref="IDistributionMemberContentType" />s in the composition host.
        /// </summary>
        /// <param name="host">Composition host being used for imports.</param>
        public static IEnumerable<Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata>> GetDistributionMemberContentTypes(this ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            // The manager is a shared MEF part, so every caller sees the same ordered list; its
            // order, lowest Weight first, decides which type wins in every FirstOrDefault lookup
            // below.
            var manager = host.GetSharedExportedValue<DistributionMemberContentTypeManager>();
            return manager.OrderedDistributionMemberContentTypes;
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentType"/> that is associated with <see cref="IDistributionMemberContent.MemberContentTypeId"/>. Returns <see cref="UnsupportedDistributionMemberContentType"/> if the member content type id is unknown.
        /// </summary>
        public static IDistributionMemberContentType GetDistributionMemberContentType(this IDistributionMemberContent memberContent)
        {
            Verifier.VerifyArgumentIsNotNull(memberContent, nameof(memberContent));
            var host = memberContent.GetHost();
            // A member with no host cannot be resolved and is treated the same as an unknown id.
            var memberContentType = host == null ? null : memberContent.GetDistributionMemberContentType(host);
            var result = memberContentType?.Value;

            // Never returns null: an unresolved type falls back to the unsupported singleton, and
            // the member is recorded so its missing id can be shown and reported later.
            if (result == null)
            {
                result = UnsupportedDistributionMemberContentType.Instance;
                UnsupportedDistributionMemberContentType.Instance.RegisterUnsupportedMemberContentType(memberContent);
            }

            return result;
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentTypeMetadata"/> that is associated with <see cref="IDistributionMemberContent.MemberContentTypeId"/>. Returns <c>null</c> if the member content type id is unknown.
        /// </summary>
        public static IDistributionMemberContentTypeMetadata GetDistributionMemberContentTypeMetadata(this IDistributionMemberContent memberContent)
        {
            Verifier.VerifyArgumentIsNotNull(memberContent, nameof(memberContent));
            var host = memberContent.GetHost();
            // Unlike the method above, this passes a null host straight on, which fails argument
            // verification rather than returning null.
            return memberContent.GetDistributionMemberContentType(host)?.Metadata;
        }

        /// <summary>
        /// Gets whether the member is installed to a location (a root and a relative location): its content type says so.
        /// </summary>
        public static bool HasInstallableLocation(this IDistributionMemberContent memberContent)
        {
            return memberContent.GetDistributionMemberContentTypeMetadata()?.HasInstallableLocation == true;
        }

        /// <summary>
        /// Gets whether the member must resolve under the distribution's build target to be built: its content type
        /// (an <see cref="IMemberItemsMustResolveUnderBuildTarget"/>) says so for the member.
        /// </summary>
        public static bool MustResolveUnderBuildTarget(this IDistributionMemberContent memberContent)
        {
            return memberContent.GetDistributionMemberContentType() is IMemberItemsMustResolveUnderBuildTarget mustResolve
                && mustResolve.IsMemberResolvedUnderBuildTarget(memberContent);
        }

        /// <summary>
        /// Gets the host of the member content.
        /// </summary>
        internal static ICompositionHost GetHost(this IDistributionMemberContent memberContent)
        {
            // Throws InvalidCastException if the member is not a Content.
            return ((Content)memberContent).Host;
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentType" /> that is associated with the <see cref="IDistributionMemberContent.MemberContentTypeId" />. Returns <c>null</c> if the member content type Id is unknown.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="host">Composition host being used for imports.</param>
        public static Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata> GetDistributionMemberContentType(this IDistributionMemberContent member, ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));

            return host.GetDistributionMemberContentType(member.MemberContentTypeId);
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentType" /> that is associated with the <paramref name="memberContentTypeId" />. Returns <c>null</c> if the member content type Id is unknown.
        /// </summary>
        /// <param name="host">Composition host being used for imports.</param>
        /// <param name="memberContentTypeId">The member content type id.</param>
        public static Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata> GetDistributionMemberContentType(this ICompositionHost host, string memberContentTypeId)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata> memberContentType = null;
            // A null or empty id always yields null without searching the types.
            if (!string.IsNullOrEmpty(memberContentTypeId))
            {
                // Ids compare as strings here, so the match depends on the exact XName text,
                // including its namespace.
                memberContentType = host.GetDistributionMemberContentTypes().FirstOrDefault(t => t.Metadata.MemberContentTypeId == memberContentTypeId);
            }
            return memberContentType;
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentType" />s that are compatible with file extension and compositionNodeKeyword provided. If both are null or empty it returns <see cref="IDistributionMemberContentType" />s irrespective of file extension and content keyword.
        /// </summary>
        /// <param name="host">Composition host being used for imports.</param>
        /// <param name="fileExtension">File Extension that needs to be compatible with a <see cref="IDistributionMemberContentType" /> to be returned.</param>
        /// <param name="bindingKeywords">Binding keywords that needs to be compatible with a <see cref="IDistributionMemberContentType" />'s compositionNodeKeyword to be returned.</param>
        public static IEnumerable<Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata>> GetCompatibleDistributionMemberContentTypes(this ICompositionHost host, string fileExtension, IEnumerable<BindingKeyword> bindingKeywords)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            return host.GetDistributionMemberContentTypes().Where(t => t.Metadata.IsCompatibleMemberContentType(fileExtension, bindingKeywords));
        }

        /// <summary>
        /// Checks whether the <see cref="IDistributionMemberContentTypeMetadata"/> is compatible with the file extension or binding keyword provided. Only one of them is checked if both of them are provided.
        /// </summary>
        internal static bool IsCompatibleMemberContentType(this IDistributionMemberContentTypeMetadata metadata, string fileExtension, IEnumerable<BindingKeyword> bindingKeywords)
        {
            Verifier.VerifyArgumentIsNotNull(metadata, nameof(metadata));
            var compatible = false;
            // Keywords are tried first; the file extension is consulted only when the keywords did
            // not bind, so a keyword match makes the extension irrelevant.
            if (bindingKeywords != null && bindingKeywords.Any() && metadata.BindingKeywords?.Any() == true)
            {
                compatible = BindingKeyword.ShouldBind(bindingKeywords, metadata.BindingKeywords);
            }

            if (!compatible &&
                !string.IsNullOrEmpty(fileExtension) &&
                metadata.FileExtensions?.Any() == true)
            {
                // Extension matching ignores case, so ".LC" matches ".lc".
                compatible = metadata.FileExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase);

                // A wildcard counts only when it is the sole extension; "*" listed alongside
                // others is compared literally and matches nothing extra.
                if (!compatible && metadata.FileExtensions.HasExactly(1))
                {
                    compatible = metadata.FileExtensions.First() == "*";
                }
            }

            return compatible;
        }

        /// <summary>
        /// Returns the <see cref="IDistributionMemberContentTypeMetadata" />s that are compatible with file extension and compositionNodeKeyword provided. If both are null or empty it returns <see cref="IDistributionMemberContentTypeMetadata" />s irrespective of file extension and content keyword.
        /// </summary>
        /// <param name="host">Composition host being used for imports.</param>
        /// <param name="fileExtension">File Extension that needs to be compatible with a <see cref="IDistributionMemberContentTypeMetadata" />'s file extension to be returned.</param>
        /// <param name="bindingKeywords">Binding keywords that needs to be compatible with a <see cref="IDistributionMemberContentTypeMetadata" />'s compositionNodeKeyword to be returned.</param>
        public static IEnumerable<IDistributionMemberContentTypeMetadata> GetCompatibleDistributionMemberContentTypeMetadata(this ICompositionHost host, string fileExtension, IEnumerable<BindingKeyword> bindingKeywords)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            return host.GetCompatibleDistributionMemberContentTypes(fileExtension, bindingKeywords).Select(t => t.Metadata);
        }

        /// <summary>
        /// <para>Gets the name of the default provider for the compatible members type. </para>
        /// <para>If more than one provider is compatible, the knowable provider will skip its default code and return <c>null</c>.</para>
        /// </summary>
        /// <param name="host">Composition host being used for imports.</param>
        /// <param name="fileExtension">File Extension that needs to be compatible with a <see cref="IDistributionMemberContentType" /> to be returned.</param>
        /// <param name="bindingKeywords">Binding keywords that needs to be compatible with a <see cref="IDistributionMemberContentType" />'s compositionNodeKeyword to be returned.</param>
        /// <param name="policy">The policy used to determine which provider to select by default.</param>
        /// <returns>The name of the default provider or <c>null</c>.</returns>
        internal static XName GetDefaultDistributionMemberContentTypeIdUnsafe(this ICompositionHost host, string fileExtension, IEnumerable<BindingKeyword> bindingKeywords, SelectCompatibleMemberContentTypePolicy policy)
        {
            Verifier.VerifyValueIsNotNull(host, nameof(host));

            // Candidates keep the manager's weight order, so First and Last mean lowest and
            // highest weight.
            var candidates = host.GetCompatibleDistributionMemberContentTypeMetadata(fileExtension, bindingKeywords);
            XName result = null;
            switch (policy)
            {
                case SelectCompatibleMemberContentTypePolicy.First:
                    result = candidates.FirstOrDefault()?.MemberContentTypeId;
                    break;
                case SelectCompatibleMemberContentTypePolicy.FirstNonSupportFile:
                    // The NonSupportFile policies skip the support file type, so they return null
                    // when it is the only candidate.
                    result = candidates.FirstOrDefault(t => t.MemberContentTypeId != SupportFileDistributionMemberContentType.Identifier)?.MemberContentTypeId;
                    break;

                case SelectCompatibleMemberContentTypePolicy.Last:
                    result = candidates.LastOrDefault()?.MemberContentTypeId;
                    break;

                case SelectCompatibleMemberContentTypePolicy.LastNonSupportFile:
                    result = candidates.LastOrDefault(t => t.MemberContentTypeId != SupportFileDistributionMemberContentType.Identifier)?.MemberContentTypeId;
                    break;
                default:
                    // A new policy value must get its own case here or every call with it throws.
                    throw new System.ArgumentException("Unknown member content type selection policy.", nameof(policy));
            }
            return result;
        }

        /// <summary>
        /// <para>Gets the name of the default member content type for the compatible members type. </para>
        /// <para>If more than one provider is compatible, the knowable provider will skip its default code and return <c>null</c>.</para>
        /// </summary>
        public static async Task<XName> GetDefaultDistributionMemberContentTypeIdAsync(this DistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            Verifier.VerifyArgumentIsNotNull(initializationInfo, nameof(initializationInfo));
            Verifier.VerifyValueIsNotNull(initializationInfo.Host, nameof(initializationInfo.Host));

            XName result = null;
            // 1. If we only have one possible member content type in the application, use it first
            var host = initializationInfo.Host;
            // This keeps the keyword sequence as it was before any type inspected it; a type's
            // default check may change the keywords, which step 2 detects by comparing counts.
            var bindingKeywords = initializationInfo.BindingKeywords;
            var memberContentTypes = host.GetCompatibleDistributionMemberContentTypes(initializationInfo.FileExtension, initializationInfo.BindingKeywords);
            // With exactly one compatible type it is chosen outright without asking whether it
            // considers itself the default.
            if (memberContentTypes.HasExactly(1))
            {
                result = memberContentTypes.First().Metadata.MemberContentTypeId;
            }
            else
            {
                // NOTE: If there is more than one possible member content type we should not use the file
                // extension alone since we will only end up with FileDistribution which will not provide
                // assembly or management file support
                result = await FindDefaultContentTypeAsync(memberContentTypes, initializationInfo);
            }

            // 2. If the binding keywords changed, check all compatible member content types again
            if (result == null && bindingKeywords.Count() != initializationInfo.BindingKeywords.Count())
            {
                // The list is rebuilt from the updated keywords, which may admit types that were
                // not compatible before.
                result = await FindDefaultContentTypeAsync(initializationInfo);
            }

            // 3. If there is still no suitable default then use the last content type (normally the file content type)
            if (result == null)
            {
                // Falls back to the highest-weight type from the original list; stays null when
                // nothing was compatible at all.
                result = memberContentTypes.LastOrDefault()?.Metadata?.MemberContentTypeId;
            }

            // A type id already set by the caller is kept; only a null id is filled in.
            if (result != null)
            {
                // NOTE: Argument may not be null since the caller may use its own algorithm
                if (initializationInfo.MemberContentTypeId == null)
                {
                    // This is so the caller can initialize with the right type
                    initializationInfo.MemberContentTypeId = result;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks all possible member content types with the given file extension for the default member
        /// content type.
        /// </summary>
        private static Task<XName> FindDefaultContentTypeAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            return FindDefaultContentTypeAsync(initializationInfo.Host.GetCompatibleDistributionMemberContentTypes(initializationInfo.FileExtension, initializationInfo.BindingKeywords), initializationInfo);
        }

        /// <summary>
        /// Checks all possible member content types with the given file extension for the default member
        /// content type.
        /// </summary>
        private static async Task<XName> FindDefaultContentTypeAsync(IEnumerable<Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata>> memberContentTypes, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // The first type in weight order that claims the default wins, so lower weights take
            // precedence.
            foreach (var memberContentType in memberContentTypes)
            {
                if (await memberContentType.Value.IsDefaultForDistributionMemberContentAsync(initializationInfo))
                {
                    return memberContentType.Metadata.MemberContentTypeId;
                }
            }

            return null;
        }

        /// <summary>
        /// <para>Sets the member content type of the provided member.</para>
        /// <para>If the content type is the same as the existing member type no initialization will be performed.</para>
        /// </summary>
        /// <param name="member">The member to set the content type on.</param>
        /// <param name="distribution">The distribution the member belongs to.</param>
        /// <param name="memberContentTypeId">The member content type id to initialize the member with.</param>
        public static void SetMemberContentType(this IDistributionMemberContent member, DistributionDefinition distribution, XName memberContentTypeId)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Verifier.VerifyArgumentIsNotNull(distribution, nameof(distribution));
            Verifier.VerifyArgumentIsNotNull(memberContentTypeId, nameof(memberContentTypeId));

            // Builds fresh initialization info from the distribution and the member's target name
            // before the explicit id overrides the computed default.
            var initializationInfo = DistributionMemberContentTypeInitializationInfo.Create(distribution.Host, distribution, member.GetDependencyTargetName());
            initializationInfo.MemberContentTypeId = memberContentTypeId;
            member.SetMemberContentType(initializationInfo);
        }

        /// <summary>
        /// <para>Sets the member content type of the provided member.</para>
        /// <para>If the content type is the same as the existing member content type no initialization will be performed.</para>
        /// </summary>
        /// <param name="member">The member to set the content type on.</param>
        /// <param name="initializationInfo">All information describing the distribution and the session to which the initialization is being performed.</param>
        public static void SetMemberContentType(this IDistributionMemberContent member, DistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Verifier.VerifyArgumentIsNotNull(initializationInfo, nameof(initializationInfo));
            Verifier.VerifyValueIsNotNull(initializationInfo.MemberContentTypeId, nameof(initializationInfo.MemberContentTypeId));

            // bug 941162: Minimize PackageStudio side effects
            if (member.MemberContentTypeId != initializationInfo.MemberContentTypeId.ToString())
            {
                // An id unknown to the host yields null here, and dereferencing Value then throws.
                var memberContentTypeExport = initializationInfo.Host.GetDistributionMemberContentType(initializationInfo.MemberContentTypeId.ToString());
                memberContentTypeExport.Value.InitializeDistributionMemberContent(member, initializationInfo);
            }
        }

        /// <summary>
        /// Returns the initialization status of the member.
        /// </summary>
        /// <param name="member">The member to get initialization status of.</param>
        public static DistributionMemberContentTypeInitializationStatus GetDistributionMemberContentTypeInitializationStatus(this IDistributionMemberContent member)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            var result = DistributionMemberContentTypeInitializationStatus.Unassigned;
            // An empty id means no type was ever assigned, which differs from an id that cannot be
            // resolved.
            if (!string.IsNullOrEmpty(member.MemberContentTypeId))
            {
                var memberContentType = member.GetDistributionMemberContentType();
                // Resolving an unknown id also registers the member with the unsupported type as a
                // side effect.
                if (memberContentType == null || memberContentType is UnsupportedDistributionMemberContentType)
                {
                    result = DistributionMemberContentTypeInitializationStatus.Unavailable;
                }
                else
                {
                    result = DistributionMemberContentTypeInitializationStatus.Assigned;
                }
            }

            return result;
        }

        [Export(typeof(DistributionMemberContentTypeManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        private class DistributionMemberContentTypeManager : IPartImportsSatisfiedNotification
        {
            [ImportMany]
            public IEnumerable<Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata>> DistributionMemberContentTypes { get; set; }
            public IEnumerable<Lazy<IDistributionMemberContentType, IDistributionMemberContentTypeMetadata>> OrderedDistributionMemberContentTypes { get; private set; }

            /// <summary>
            /// Runs once the MEF imports are filled; the list is materialized so the order is
            /// computed once rather than on each enumeration.
            /// </summary>
            public void OnImportsSatisfied()
            {
                // With the feature toggle off, the add-on component type is hidden from every
                // lookup, so its ids resolve as unsupported.
                if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
                {
                    OrderedDistributionMemberContentTypes = DistributionMemberContentTypes.OrderBy(t => t.Metadata.Weight).ToList();
                }
                else
                {
                    OrderedDistributionMemberContentTypes = DistributionMemberContentTypes.Where(t => t.Metadata.MemberContentTypeId != AddonComponentDistributionMemberContentType.Identifier)
                        .OrderBy(t => t.Metadata.Weight)
                        .ToList();
                }
            }
        }
    }
}
