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
