using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ITargetedEnvoyInitialization))]
    [BindsToKeyword(RegisterVILibNativeService.TargetModelName)]
    [BindsToKeyword(RegisterVILibNativeService.BindingKeywordForVILib)]
    [ImmediateBind]
    public sealed class NativeKeywordFilterServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<NativeKeywordFilterService>();
        }
    }

    /// <summary>
    /// Service that filters BindingKeywords for the InProcessNativeDesktopTarget.
    /// When a build specification keyword is present, the native vi.lib binding keyword is added.
    /// </summary>
    public sealed class NativeKeywordFilterService : EnvoyService, ITargetedEnvoyInitialization
    {
        /// <summary>
        /// Filters the targeted binding keywords.
        /// </summary>
        /// <param name="envoy">The associated envoy.</param>
        /// <param name="existingKeywords">Existing keywords.</param>
        /// <param name="keywordsToFilter">Keywords to filter.</param>
        /// <param name="forAdd">true if for add, false if for remove.</param>
        /// <returns>The filtered targeted binding keywords.</returns>
        public IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(
            Envoy envoy,
            IEnumerable<BindingKeyword> existingKeywords,
            IEnumerable<BindingKeyword> keywordsToFilter,
            bool forAdd)
        {
            // Either build-specification keyword, already present (when adding) or being filtered, pulls
            // in the native vi.lib keyword so the vi.lib repository service binds for build
            // specifications too.
            if ((forAdd && existingKeywords.Contains((BindingKeyword)"BuildSpecification")) ||
                keywordsToFilter.Contains((BindingKeyword)"BuildSpecification") ||
                (forAdd && existingKeywords.Contains((BindingKeyword)"BuildSpecificationReference")) ||
                keywordsToFilter.Contains((BindingKeyword)"BuildSpecificationReference"))
            {
                // The vi.lib keyword is yielded ahead of the caller's keywords, for add and remove
                // alike.
                yield return (BindingKeyword)RegisterVILibNativeService.BindingKeywordForVILib;
            }

            // Incoming keywords always pass through unchanged; this filter only ever adds.
            foreach (var keyword in keywordsToFilter)
            {
                yield return keyword;
            }
        }

        /// <summary>
        /// Inverse filters the targeted binding keywords.
        /// </summary>
        /// <param name="envoy">The associated envoy.</param>
        /// <param name="keywords">The keywords.</param>
        /// <returns>The inverse filtered targeted binding keywords.</returns>
        public IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> keywords)
        {
            // Mirrors the forward filter: the vi.lib keyword is stripped only when a
            // build-specification keyword explains why it was added, otherwise it is kept.
            if (keywords.Contains((BindingKeyword)"BuildSpecification") ||
                keywords.Contains((BindingKeyword)"BuildSpecificationReference"))
            {
                // Remove our keyword that was added because of the build specification keyword
                return keywords.Where(k => k.LocalName != RegisterVILibNativeService.BindingKeywordForVILib);
            }

            // Without a build-specification keyword the sequence is returned as is, including any
            // vi.lib keyword that came from elsewhere.
            return keywords;
        }
    }
}
