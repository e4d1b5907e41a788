/*
 * Registers a shared diagram palette type under three target keywords and builds its content as an
 * add-ons category filled with component members. CreatePaletteContentForEnvoyAsync first gets the
 * root add-ons category for the definition's host, keyed by DiagramUniqueId and weighted by
 * DiagramWeight. It then awaits the helper that adds component members to that category and
 * returns the same category as the palette content.
 */
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.VI.Resources;
using System;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// With the shared creation policy, the composition container creates one instance and hands it
    /// to every import of this palette type.
    /// </summary>
    [ExportPaletteType(
        "Diagram",
        "DiagramPaletteType",
        typeof(LocalizedStrings),
        nameof(LocalizedStrings.BlockDiagramPalette_DisplayName),
        true,
        0.1)]
    [BindsToKeyword("NativeTarget")]
    [BindsToKeyword("Fpga")]
    [BindsToKeyword("VireoBrowserTarget")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class VIDiagramPaletteType : NationalInstruments.SourceModel.PaletteType
    {
        /// <summary>
        /// VI diagram palette Unique ID.
        /// </summary>
        public const string DiagramUniqueId = "NI.LabVIEW.VI:PaletteCategory.Addons";

        /// <summary>
        /// VI diagram palette Weight.
        /// </summary>
        public const int DiagramWeight = 35;

        /// <inheritdoc />
        public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            // The category must exist first, because the next step fills it rather than creating
            // it.
            var rootPaletteCategory = PaletteEditorHelpers.GetRootPaletteCategoryForAddons(paletteDefinition.Host, DiagramUniqueId, DiagramWeight);
            // Awaiting here means the category returned below already holds the component members.
            await PaletteEditorHelpers.AddComponentMembersToPaletteContentAsync(rootPaletteCategory, paletteDefinition);
            return rootPaletteCategory;
        }
    }
}
