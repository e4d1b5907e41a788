using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): an envoy service that adds to the keywords an envoy's
    // document chooses its palettes' loaders by (309's type definitions add their control definition's keyword);
    // the palette controller reads it (PaletteController.GetPalette).

    /// <summary>
    /// Adds keywords to those an envoy's document chooses the loaders of its palettes by.
    /// </summary>
    public interface IPaletteBindingKeywordProvider
    {
        /// <summary>Gets the keywords.</summary>
        IEnumerable<BindingKeyword> BindingKeywords { get; }
    }
}

namespace NationalInstruments.SourceModel
{
    // Written new (390's palette editors ask it of a component's envoy): the keywords the palette controller chooses the
    // loaders of a document's palettes by.

    /// <summary>
    /// The keywords an envoy's document chooses the loaders of its palettes by.
    /// </summary>
    public static class PaletteBindingKeywordExtensions
    {
        /// <summary>
        /// Gets the keywords an envoy's document chooses its palettes' loaders by: the envoy's own binding keywords and those
        /// its <see cref="IPaletteBindingKeywordProvider"/> services add (as <see cref="Core.PaletteController.GetPalette(Envoys.Envoy, string, IEnumerable{BindingKeyword})"/> reads them).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The keywords, each once.</returns>
        public static IEnumerable<BindingKeyword> GetPaletteBindingKeywords(this Envoys.Envoy envoy)
        {
            return System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Concat(envoy.FullBindingKeywords,
                System.Linq.Enumerable.SelectMany(envoy.QueryService<IPaletteBindingKeywordProvider>(), provider => provider.BindingKeywords)));
        }
    }
}
