using NationalInstruments.Restricted.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Abstract class that extends built-in TopShelfPaletteLoader. 
    /// Register valid envoy for the PaletteLoader class.
    /// </summary>
    public abstract class UnplacedItemsPaletteLoader : TopShelfPaletteLoader
    {
        /// <inheritdoc/>
        protected override PaletteElementCategory CreateTopShelfPaletteCategory(Envoy envoyForPalette)
        {
            // Initialize runs before the category is handed back, so the base loader only ever
            // receives an initialized category.
            var category = CreateUnplacedItemsPaletteCategory(envoyForPalette);
            category.Initialize();

            return category;
        }

        /// <inheritdoc/>
        protected override bool SupportsPaletteItem(Envoy envoyForPalette)
        {
            // Only envoys whose model definition is a VirtualInstrument get an unplaced-items
            // palette; every other document type is refused.
            if (envoyForPalette.ModelDefinitionType != VirtualInstrument.ModelDefinitionTypeKeyword)
            {
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// When overridden, creates the raw palette <see cref="UnplacedItemsPaletteCategory"/>.
        /// </summary>
        /// <param name="envoyForPalette"> The envoy for the palette, to be used in the category.</param>
        /// <returns> new created category </returns>
        protected abstract UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette);
    }
}
