using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new: an envoy service of a target that adjusts the palette elements made for the items under it
    /// (part 390's component palette asks the target's services for each item; part 279's keeps loose source files out
    /// of the component palettes).
    /// </summary>
    public interface IModifyPaletteContent
    {
        /// <summary>
        /// Adjusts a palette element made for an item.
        /// </summary>
        /// <param name="paletteElement">The palette element.</param>
        /// <param name="paletteEnvoy">The envoy the palette belongs to.</param>
        /// <param name="paletteItemEnvoy">The envoy of the item the element stands for.</param>
        /// <param name="paletteName">The name of the palette.</param>
        /// <returns>The element to show (the one given, changed or not, or another).</returns>
        PaletteElement Modify(PaletteElement paletteElement, Envoy paletteEnvoy, Envoy paletteItemEnvoy, string paletteName);
    }
}
