using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Palette loader responsible for constructing the root system palette.
    /// </summary>
    [ExportPaletteLoader("")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class SystemDiagramReferencesPaletteLoader : IPaletteLoader
    {
        #region IPaletteLoader Implementation

        /// <summary>
        /// The composition host. Used to get sub-palette loaders.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Determines whether this palette loader wants to be called again when an Envoy within the
        /// palette's project changes.
        /// </summary>
        public bool IsStatic
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Method called on to get the set of palette elements for a palette.
        /// </summary>
        /// <param name="palette">The palette of interest.</param>
        /// <param name="envoyForPalette">the envoy for the palette of interest.</param>
        /// <returns>The set of palette elements.</returns>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(
            Palette palette,
            Envoy envoyForPalette)
        {
            // Off the host's thread, no elements are returned.
            if (!Host.CheckAccess())
            {
                return Enumerable.Empty<PaletteElement>();
            }

            // We will fill this list with our palette elements and return it.
            var paletteItems = new List<PaletteElement>();

            if (Host.CheckAccess())
            {
                // Detached or detaching envoys and projects without a system diagram give no
                // palette.
                var systemDiagramDefinition = envoyForPalette != null && !envoyForPalette.IsDetachedOrDetaching()
                    ? envoyForPalette.Project.FindSystemDiagramDefinition()
                    : null;
                if (systemDiagramDefinition == null || !ShouldShowPalette(palette, envoyForPalette))
                {
                    return Enumerable.Empty<PaletteElement>();
                }

                var systemDiagramCategory = new SystemDiagramReferencesPaletteElementCategory(
                    envoyForPalette, systemDiagramDefinition, palette.Key);

                // The category must finish initializing before it is published.
                await systemDiagramCategory.Init();

                systemDiagramCategory.Palette = palette;
                paletteItems.Add(systemDiagramCategory);
            }

            foreach (var paletteElement in paletteItems)
            {
                // Every returned element and its descendants default to the full tree view.
                paletteElement.SetCurrentAndDescendantsDefaultView(PaletteViewStyle.FullTree);
            }

            return paletteItems;
        }

        private bool ShouldShowPalette(Palette palette, Envoy envoyForPalette)
        {
            // Hidden for the SystemDiagram palette, the palette editor and unnamed palettes; the
            // envoy is not consulted.
            return
                !string.Equals(palette.PaletteIdentifier, LocalizationHelpers.NotLocalized("SystemDiagram")) &&
                !string.Equals(palette.PaletteIdentifier, "PaletteEditor") &&
                !string.IsNullOrEmpty(palette.PaletteIdentifier);
        }
        #endregion
    }
}
