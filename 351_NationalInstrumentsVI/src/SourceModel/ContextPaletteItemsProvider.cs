using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    // Written new (no part holds it): the context palette items of a data type that VIContextPaletteServiceProvider
    // gives, the palette categories it names for the type.

    /// <summary>
    /// Contributes the given palette categories of the document's palette to a context palette.
    /// </summary>
    public class ContextPaletteItemsProvider : IContextPaletteItemsProvider
    {
        private readonly IEnumerable<string> _categoryIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextPaletteItemsProvider"/> class.
        /// </summary>
        /// <param name="categoryIds">The element ids of the palette categories to show.</param>
        public ContextPaletteItemsProvider(IEnumerable<string> categoryIds)
        {
            _categoryIds = categoryIds.ToList();
        }

        /// <inheritdoc />
        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            // A category the palette does not hold is left out.
            IEnumerable<PaletteElement> elements = _categoryIds.Select(palette.GetPaletteElement).Where(e => e != null).ToList();
            return Task.FromResult(elements);
        }
    }
}
