using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the type service that contributes the context palette items of a data type
    // (309's ContextPaletteContentProviderHelper asks for it by type; 351's and 295's type service providers give it).

    /// <summary>
    /// Contributes the palette elements shown in the context palette of a terminal or wire of a data type.
    /// </summary>
    public interface IContextPaletteItemsProvider
    {
        /// <summary>
        /// Gets the palette elements for the context palette.
        /// </summary>
        /// <param name="palette">The palette of the document the context palette is shown in.</param>
        /// <returns>The elements.</returns>
        Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette);
    }
}
