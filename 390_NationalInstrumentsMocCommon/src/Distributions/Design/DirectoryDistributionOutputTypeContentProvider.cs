/*
 * Registers the directory output type for distributions through export metadata that pairs the
 * output type keyword with the distribution keyword and a localized display name, available only
 * behind a feature toggle. The provider adds no behavior of its own beyond reporting the single
 * binding keyword it answers to.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Represents the directory output type for a distribution.
    /// </summary>
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:Directory", "Distribution:Directory",
        typeof(LocalizedStrings), nameof(LocalizedStrings.DirectoryDistributionOutputType_DisplayName))]
    [PartMetadata("ExportIdentifier", "{2F0323A6-F06C-453A-B351-E358BE8811E1}")]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DirectoryDistribution")]
    [BindsToKeywordAttribute("DistributionOutputType:Directory")]
    internal sealed class DirectoryDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider, IDistributionOutputTypeContentProvider
    {
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // Yields exactly one keyword, the same string given to BindsToKeywordAttribute above.
            get { return new BindingKeyword("DistributionOutputType:Directory").ToEnumerable(); }
        }
    }
}
