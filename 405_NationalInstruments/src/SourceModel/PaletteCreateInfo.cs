using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part): what a new palette file is made with, handed to its envoy's create info
    /// (259's "create source model palette file" command attaches it). A new <see cref="PaletteDefinition"/> reads it
    /// when it is initialized: the identifier of the palette it adds to and the keywords of the documents whose
    /// palettes it joins.
    /// </summary>
    public class PaletteCreateInfo
    {
        /// <summary>
        /// Initializes a new create info.
        /// </summary>
        /// <param name="paletteIdentifier">The identifier of the palette the new definition adds to.</param>
        /// <param name="bindingKeywords">The keywords of the documents whose palettes the new definition joins, or null.</param>
        public PaletteCreateInfo(string paletteIdentifier, IEnumerable<BindingKeyword> bindingKeywords)
        {
            PaletteIdentifier = paletteIdentifier;
            BindingKeywords = (bindingKeywords ?? Enumerable.Empty<BindingKeyword>()).ToList();
        }

        /// <summary>Gets the identifier of the palette the new definition adds to.</summary>
        public string PaletteIdentifier { get; }

        /// <summary>Gets the keywords of the documents whose palettes the new definition joins.</summary>
        public IEnumerable<BindingKeyword> BindingKeywords { get; }
    }
}
