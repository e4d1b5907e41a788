using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.HtmlVI.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Factory for creating a HtmlVIKeywordFilterService
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetedEnvoyInitialization))]
    [BindsToKeyword(TargetBindingKeywords.AnyTargetKeyword)]
    public class HtmlVIKeywordFilterServiceFactory : EnvoyServiceFactory
    {
        /// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory.CreateService"/>
        protected override EnvoyService CreateService()
        {
            return new HtmlVIKeywordFilterService();
        }
    }

    /// <summary>
    /// Filters keywords on Targeted Html VIs.  By default every targeted Html VI is bound to the AnyTarget keyword.
    /// This service replaces the VirtualInstrument.Moc keyword with the Html VI compiler keyword when keywords are added to an Html VI.
    /// </summary>
    public class HtmlVIKeywordFilterService : EnvoyService, ITargetedEnvoyInitialization
    {
        /// <see cref="ITargetedEnvoyInitialization.FilterTargetedBindingKeywords"/>
        public IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> existingKeywords, IEnumerable<BindingKeyword> keywordsToFilter, bool forAdd)
        {
            // The swap needs the Html VI keyword among the keywords being filtered, not the
            // existing ones. Both iterators run lazily, and keywordsToFilter is enumerated twice.
            var isHtmlVI = keywordsToFilter.Contains(HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType);

            foreach (var keyword in keywordsToFilter)
            {
                // Only when adding is the Moc keyword swapped for the Html VI compiler keyword.
                // The order and count of keywords are kept.
                if (isHtmlVI && forAdd && keyword == VirtualInstrument.VIMocIdentifier)
                    yield return HtmlVICompilerService.BindingKeyword;
                else
                    yield return keyword;
            }
        }

        /// <see cref="ITargetedEnvoyInitialization.InverseFilterTargetedBindingKeywords(Envoy, IEnumerable{BindingKeyword})"/>
        public IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> keywords)
        {
            foreach (var keyword in keywords)
            {
                // Maps the compiler keyword back to Moc for any envoy, so a filtered add list
                // converts back to its original keywords.
                if (keyword == HtmlVICompilerService.BindingKeyword)
                    yield return VirtualInstrument.VIMocIdentifier;
                else
                    yield return keyword;
            }
        }
    }
}
