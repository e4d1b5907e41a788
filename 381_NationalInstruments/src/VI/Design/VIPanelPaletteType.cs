using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using ResourceHelpers = NationalInstruments.ResourceHelpers;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class for handling Panel Palette Type
    /// </summary>
    [ExportPaletteType("Panel", "PanelPaletteType", typeof(MocCommon.Resources.LocalizedStrings), "CommonPanelPalette_DisplayName", true, 0.2)]
    public class VIPanelPaletteType : PaletteType
    {
        /// <summary>
        /// Unique Id for the Panel palette
        /// </summary>
        public const string PanelUniqueId = "NI.Controls:PaletteCategory.Addons";
        
        /// <summary>
        /// Weight for the Panel palette
        /// </summary>
        public const int PanelWeight = 2;

        /// <summary>
        /// Creates the palette content based on the panel definition for the VI.
        /// </summary>
        /// <param name="paletteDefinition"><see cref="PaletteDefinition"/>.</param>
        /// <returns><see cref="PaletteContent"/> which will be used for the palette.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            // The host creates or finds the add-ons root category, keyed by PanelUniqueId and
            // placed at PanelWeight 2.
            var rootPaletteCategory = paletteDefinition.Host.GetRootPaletteCategoryForAddons(PanelUniqueId, PanelWeight);
            // Component members are added before the category is returned, so callers receive
            // populated content.
            await rootPaletteCategory.AddComponentMembersToPaletteContent(paletteDefinition);
            return rootPaletteCategory;
        }
    }
}
