using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;

// Written new (declared in no part; 206's export cache exports it from this assembly as the palette loader
// "PlatformFrameworkResources"): the palette of the framework's own resource elements, such as the empty palette category
// ("PaletteCategory") that 309's component palettes and 259/390's palette editors copy.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Loads the framework's resource palette (elements other palettes copy) from the framework's palette XML resource.
    /// </summary>
    [ExportPaletteLoader(PaletteIdentifier)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PlatformFrameworkResourcesPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>The identifier of the palette.</summary>
        public const string PaletteIdentifier = "PlatformFrameworkResources";

        /// <summary>
        /// Gets an element of the framework's resource palette.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="uniqueId">The unique identifier of the element.</param>
        /// <returns>The element.</returns>
        public static PaletteElement GetPaletteElement(ICompositionHost host, string uniqueId)
        {
            return host.GetSharedExportedValue<PaletteController>().GetPalette(null, PaletteIdentifier, null).GetPaletteElement(uniqueId);
        }

        /// <inheritdoc />
        protected override string ResourcePath => "NationalInstruments.SourceModel.Resources.PlatformFrameworkResourcesPalette.xml";
    }
}
