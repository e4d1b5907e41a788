namespace NationalInstruments.Restricted.VI.Design
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading.Tasks;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Palette loader for unplaced items.
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    internal class UnplacedItemsBlockDiagramPaletteLoader : UnplacedItemsPaletteLoader
    {
        /// <inheritdoc />
        protected override UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette)
        {
            return new BlockDiagramUnplacedItemsPaletteCategory(Host, envoyForPalette, GetUniqueId(envoyForPalette));
        }

        private static string GetUniqueId(Envoy envoy)
        {
            // The prefix keeps the diagram and panel palettes of the same VI apart; for example,
            // "UnplacedBD_ID_" plus the qualified name.
            return $"{LocalizationHelpers.NotLocalized("UnplacedBD_ID_")}{envoy.MakeAbsoluteQualifiedName()}";
        }
    }

    /// <summary>
    /// Palette loader for unplaced items.
    /// </summary>
    [ExportPaletteLoader("Panel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    internal class UnplacedItemsFrontPanelPaletteLoader : UnplacedItemsPaletteLoader
    {
        /// <inheritdoc />
        protected override UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette)
        {
            return new FrontPanelUnplacedItemsPaletteCategory(Host, envoyForPalette, GetUniqueId(envoyForPalette));
        }

        private static string GetUniqueId(Envoy envoy)
        {
            return $"{LocalizationHelpers.NotLocalized("UnplacedFP_ID_")}{envoy.MakeAbsoluteQualifiedName()}";
        }
    }


    /// <summary>
    /// Palette loader for unplaced items.
    /// </summary>
    internal abstract class UnplacedItemsPaletteLoader : IPaletteLoader
    {
        /// <summary>
        /// Creates the unplaced item palette.
        /// </summary>
        /// <param name="envoyForPalette">The envoy for the palette.</param>
        /// <returns>The unplaced item palette.</returns>
        protected abstract UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette);
        
        /// <summary>
        /// Gets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public bool IsStatic
        {
            get
            {
                // Need to manage it ourselves because GetPaletteElementsAsync returns the same instances every time, this is not supported
                // by PM and this is how standart custom loader work as well
                return false;
            }
        }

        /// <inheritdoc/>
        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // Returns nothing off the UI thread, without an envoy, or when the new designer
            // palette toggle is off.
            if (!Host.CheckAccess() || envoyForPalette == null ||
                !DesignerPaletteToggles.EnableUseNewDesignerPaletteFeature)
            {
                return Task.FromResult(Enumerable.Empty<PaletteElement>());
            }

            List<PaletteElement> outEnumerable = new List<PaletteElement>(1);

            UnplacedItemsPaletteCategory unplacedItemsPaletteRootCategory = CreateUnplacedItemsPaletteCategory(envoyForPalette);
            // Palette is set before Initialize so the category is attached when its elements are
            // added.
            unplacedItemsPaletteRootCategory.Palette = palette;
            unplacedItemsPaletteRootCategory.Initialize();
            outEnumerable.Add(unplacedItemsPaletteRootCategory);

            return Task.FromResult((IEnumerable<PaletteElement>)outEnumerable);
        }
    }
}
