using System.Collections.Generic;
using System.Threading.Tasks;

// Written new from its callers (the palette loaders of 259, 309, 318, 351, 352, 381 and others override only ResourcePath,
// the manifest resource name of their palette XML, and read their elements back with PaletteController.GetPalette(id).
// GetPaletteElement(uniqueId)). No part holds the palette XML resources: the elements are read by PaletteParser; a loader
// whose resource is missing gives none.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A palette loader whose elements are described by an XML file embedded in the loader's own assembly.
    /// </summary>
    public abstract class ResourcePaletteLoader : StaticPaletteLoader
    {
        /// <summary>Gets the manifest resource name of the palette XML in the assembly of the loader.</summary>
        protected abstract string ResourcePath { get; }

        /// <summary>
        /// Reads the elements from the resource with <see cref="PaletteParser.Parse"/>.
        /// </summary>
        /// <param name="palette">The palette filled.</param>
        /// <returns>The top elements, none when the assembly holds no such resource.</returns>
        public override Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            using (var stream = GetType().Assembly.GetManifestResourceStream(ResourcePath))
            {
                return Task.FromResult(PaletteParser.Parse(stream).PaletteElements);
            }
        }
    }
}
