/*
 * Supplies palette entries built from the project's system diagram definition. For a qualifying
 * palette it creates one category element, awaits its initialisation, attaches the palette, sets
 * list view on it and its descendants, and returns it as the only element. Every other case
 * returns an empty sequence. The loader is a shared MEF part that holds no fields, so each call
 * works only from its arguments.
 */
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Dynamically adds panels defined in the system diagram to the palette.
    /// </summary>
    [ExportPaletteLoader("")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    internal sealed class SystemDiagramReferencesPaletteLoader : DynamicPaletteLoader
    {
        public sealed override async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette,
            Envoy envoyForPalette)
        {
            // An empty result comes from any of these: a missing envoy or host, CheckAccess
            // returning false, a detached or detaching envoy, or a palette that ShouldShowPalette
            // rejects.
            if (envoyForPalette?.Host is null || !envoyForPalette.Host.CheckAccess() || envoyForPalette.IsDetachedOrDetaching() || !this.ShouldShowPalette(palette, envoyForPalette))
            {
                return System.Linq.Enumerable.Empty<PaletteElement>();
            }

            // A project without a system diagram definition also yields no elements.
            var definition = envoyForPalette.Project.FindSystemDiagramDefinition();
            if (definition is null)
            {
                return System.Linq.Enumerable.Empty<PaletteElement>();
            }

            var paletteCategory = new SystemDiagramReferencesPaletteElementCategory(envoyForPalette, definition, palette.Key);
            await paletteCategory.InitializeAsync();
            // The palette is attached and the view style set only after InitializeAsync has
            // completed.
            paletteCategory.Palette = palette;
            paletteCategory.SetCurrentAndDescendantsDefaultView(PaletteViewStyle.List);
            return paletteCategory.ToReadOnlyList();
        }

        private bool ShouldShowPalette(Palette palette, Envoy envoyForPalette)
        {
            // Control definitions are excluded, as are palettes whose identifier is null, empty,
            // "SystemDiagram" or "PaletteEditor".
            return envoyForPalette?.ModelDefinitionType != ControlDefinition.ModelDefinitionTypeKeyword &&
                   palette.PaletteIdentifier != "SystemDiagram" && palette.PaletteIdentifier != "PaletteEditor" && !string.IsNullOrEmpty(palette.PaletteIdentifier);
        }
    }
}
