using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the panel palette type.
    /// </summary>
    [ExportPaletteType("Panel", "PanelPaletteType", typeof(LocalizedStrings), nameof(LocalizedStrings.CommonPanelPalette_DisplayName), true, 0.2)]
    public class VIPanelPaletteType : NationalInstruments.SourceModel.PaletteType
    {
        /// <summary>
        /// Unique ID for panel tree.
        /// </summary>
        public const string PanelUniqueId = "NI.Controls:PaletteCategory.Addons";

        /// <summary>
        /// Weight for the Panel element relative to the other root elements in the Controls Palette.
        /// </summary>
        public const int PanelWeight = 2;

        /// <inheritdoc/>
        public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            // The root category is fetched under PanelUniqueId with weight 2, which places it
            // among the Controls Palette root entries. Component members are then filled into that
            // same category.
            PaletteContentCategory rootPaletteCategory = PaletteEditorHelpers.GetRootPaletteCategoryForAddons(paletteDefinition.Host, PanelUniqueId, PanelWeight);

            // Members must be added before the category is returned, so callers receive the
            // category already filled.
            await PaletteEditorHelpers.AddComponentMembersToPaletteContentAsync(rootPaletteCategory, paletteDefinition);
            return rootPaletteCategory;
        }
    }
}
