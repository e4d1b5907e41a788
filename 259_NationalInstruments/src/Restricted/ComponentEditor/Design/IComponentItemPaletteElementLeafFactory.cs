using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Creates palette elements for component items.
    /// </summary>
    public interface IComponentItemPaletteElementLeafFactory
    {
        /// <summary>
        /// Creates a palette leaf for the given component item.
        /// </summary>
        /// <param name="componentItemEnvoy">The component item envoy.</param>
        /// <returns>The palette leaf.</returns>
        PaletteElementLeaf CreatePaletteElementLeaf(Envoy componentItemEnvoy);

        /// <summary>
        /// Gets the software category of the given palette.
        /// </summary>
        /// <param name="palette">The palette.</param>
        /// <returns>The software category.</returns>
        PaletteElementCategory GetSoftwareCategory(Palette palette);
    }
}
