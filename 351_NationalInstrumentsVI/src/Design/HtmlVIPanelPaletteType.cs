using System.Threading.Tasks;
using NationalInstruments.SourceModel;

#region H5D usings

using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;

#endregion

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A palette type which will be instantiated by the <see cref="PaletteDefinition"/> for each html VI Panel addon found.
    /// </summary>
    [ExportPaletteType(
        "HtmlPanel",
        "HtmlPanelPaletteType",
        typeof(LocalizedStrings),
        nameof(LocalizedStrings.HtmlPanelPalette_DisplayName),
        true,
        0.3)]
    [PartMetadata("RequiredFeatureToggle", "PanelCommon.FeatureToggle.HtmlControlDefinitionDocument")]
    public class HtmlVIPanelPaletteType : NationalInstruments.SourceModel.PaletteType
    {
        //The string in the addons category in item_Palette.mnu
        public const string PanelUniqueId = "NI.HtmlControls:PaletteCategory.Addons";
        /// <summary>
        /// Weight passed with the unique id when the root addons category is looked up or created,
        /// so both constants together identify where this palette sits.
        /// </summary>
        public const int PanelWeight = 2;

        /// <inheritdoc/>
        public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            // The root category is created first so the component members found for this
            // definition have a parent to be added under; the same category is then returned as
            // the whole palette content.
            var rootPaletteCategory = PaletteEditorHelpers.GetRootPaletteCategoryForAddons(paletteDefinition.Host, PanelUniqueId, PanelWeight);
            await PaletteEditorHelpers.AddComponentMembersToPaletteContentAsync(rootPaletteCategory, paletteDefinition);
            return rootPaletteCategory;
        }
    }
}
