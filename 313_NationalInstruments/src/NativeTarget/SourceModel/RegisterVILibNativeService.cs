using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// Only the two folder names are overridden to register vi.lib/Native. Together they must match
    /// the tail of VILibDirectory, or items found through that path and items registered here point
    /// at different folders.
    /// </summary>
    public class RegisterVILibNativeService : RegisterRepositoryManagerService
    {
        // the new vi.lib keyword added for 15.0
        public const string BindingKeywordForVILib = "NativeVILibBindingKeyword";

        // the old vi.lib architecture never had its root folder renamed since the project element wasn't changed.
        // so the new service is registered in a codebase under the same folder
        private const string OuterFolderNameConst = "vi.lib";

        // the new inner folder is named after the keyword "NativeVILibBindingKeyword"
        private const string InnerFolderNameConst = "Native";
        
        // the new inner folder within vi.lib to register all the native vilib folders
        public const string VILibDirectory = "Resources/vi.lib/Native";
        /// <summary>
        /// Keeping the old root name puts native entries beside the existing vi.lib content instead
        /// of under a separate root.
        /// </summary>
        protected override string OuterFolderName => OuterFolderNameConst;

        /// <summary>
        /// Renaming this moves every registered native item, so VILibDirectory and any stored
        /// Resources/vi.lib/Native reference must change with it.
        /// </summary>
        protected override string InnerFolderName => InnerFolderNameConst;
    }

    /// <summary>
    /// A service that filters keyword changes.
    /// Is uses to avoid mixing keywords from the new vi.lib and the old vi.lib.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ITargetedEnvoyInitialization))]
    [BindsToKeyword(BindingKeywords.InProcessNativeDesktopTarget)]
    [BindsToKeyword(RegisterVILibNativeService.BindingKeywordForVILib)]
    [ImmediateBind] // this filtering has to happen immediately after the initialization
    public sealed class NativeKeywordFilterServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The override to create a new NativeKeywordFilterService.
        /// </summary>
        /// <returns>The NativeKeywordFilterService that was created.</returns>
        protected override EnvoyService CreateService()
        {
            // The service keeps no state, so a fresh instance per envoy shares nothing between
            // envoys.
            return new NativeKeywordFilterService();
        }
    }

    /// <summary>
    /// A service that filters keyword changes.
    /// Is uses to avoid mixing keywords from the new vi.lib and the old vi.lib.
    /// </summary>
    public sealed class NativeKeywordFilterService : EnvoyService, ITargetedEnvoyInitialization
    {
        /// <summary>
        /// Filters the keywords that are being added or removed.
        /// If the keywords to filter, or on add the existing keywords, contain BuildSpecification or BuildSpecificationReference,
        /// NativeVILibBindingKeyword is added to the result.
        /// </summary>
        /// <param name="envoy">The envoy to filter keywords for</param>
        /// <param name="existingKeywords">Existing keywords</param>
        /// <param name="keywordsToFilter">Keywords that will be added/removed.</param>
        /// <param name="forAdd">true when filtering on add. false when filtering on remove.</param>
        /// <returns>A sequence of filtered keywords</returns>
        public IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> existingKeywords, IEnumerable<BindingKeyword> keywordsToFilter, bool forAdd)
        {
            // if we are dealing with building libraries (BuildSpecification) or VIs that reference libraries (BuildSpecificationReference)
            if ((forAdd && existingKeywords.Contains(BindingKeywords.BuildSpecification)) || keywordsToFilter.Contains(BindingKeywords.BuildSpecification)
                || (forAdd && existingKeywords.Contains(BindingKeywords.BuildSpecificationReference)) || keywordsToFilter.Contains(BindingKeywords.BuildSpecificationReference))
            {
                // add NativeVILibBindingKeyword when a build specification or a build reference is involved
                yield return RegisterVILibNativeService.BindingKeywordForVILib;
            }

            // always return the keywords that are being filtered
            foreach (var keyword in keywordsToFilter)
                yield return keyword;
        }

        /// <summary>
        /// filters out the binding keywords from a list of keywords.  Used to filter out the keywords that are specified in NativeVILibBindingKeyword folder from vi.lib folder
        /// </summary>
        /// <param name="envoy">envoy to filter on</param>
        /// <param name="keywords">sequence of keywords that are not targeted to filter</param>
        /// <returns>sequence of keywords that does not include native vilib keywords</returns>
        public IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> keywords)
        {
            // if we are dealing with building libraries (BuildSpecification) or VIs that reference libraries (BuildSpecificationReference)
            if (keywords.Contains(BindingKeywords.BuildSpecification) || keywords.Contains(BindingKeywords.BuildSpecificationReference))
            {
                // Only the native vi.lib keyword is dropped, matched by LocalName alone. The
                // result is lazy and reads the input again when enumerated, so the caller's
                // sequence must still be valid then. Without a build keyword the input comes back
                // as is, so items outside builds keep the native keyword.
                return keywords.Where(k => k.LocalName != RegisterVILibNativeService.BindingKeywordForVILib);
            }

            // return input collection if there are no build keywords
            return keywords;
        }
    }
}
