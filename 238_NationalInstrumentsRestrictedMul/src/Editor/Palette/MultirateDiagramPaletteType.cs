using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// The Multirate Diagram Palette Type.
    /// </summary>
    ///
    // Keep in mind that the literal strings in the SourceModel attribute must NOT be
    // changed in order to maintain compatibility to particular external or internal late
    // addon support.
    //
    [ExportPaletteType("DspDiagram",
        "DspDiagramPaletteType",
        typeof(LocalizedStrings),
        "DspDiagramPalette_DisplayName",
        true, // Indicates that this Palette Type is supported in modular palette editors.
        0.3)]
    [BindsToKeyword("NativeTarget")] // allow binding to either NativeTarget or Fpga only
    [BindsToKeyword("Fpga")]   
    [ExcludedIfKeyword("RealTime")] // palette not supported on RealTime
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class MultirateDiagramPaletteType : PaletteType
    {
        // PaletteCategory ID and Weight under Addons 
        public const string MultirateDiagramUniqueId = "NI.MultirateDiagram:PaletteCategory.Addons";
        /// <summary>
        /// Weight of this category among the add-on categories. Changing it moves the category
        /// relative to its siblings.
        /// </summary>
        public const double MultirateDiagramWeight = 0.95d;

        /// <summary>
        /// The CreatePaletteContentForEnvoyAsync function is called by the UnifiedPalettes framework to 
        /// Create the palette content associtated with the paletteDefinition specified.
        /// </summary>
        /// <param name="paletteDefinition">The palette defintion that the content will be created for.</param>
        public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {   
            // Call the helper to add a new palette category for addons into the palette content.
            var rootPaletteCategory = PaletteEditorHelpers.GetRootPaletteCategoryForAddons(
                paletteDefinition.Host,
                MultirateDiagramUniqueId,
                MultirateDiagramWeight);

            // Fills the category with the component members of this palette definition. This must
            // finish before the category is returned, or the content would be incomplete.
            await PaletteEditorHelpers.AddComponentMembersToPaletteContentAsync(rootPaletteCategory, paletteDefinition);

            // The add-ons root category itself is the palette content, so the members added above
            // appear under it.
            return rootPaletteCategory;
        }
    }
}
