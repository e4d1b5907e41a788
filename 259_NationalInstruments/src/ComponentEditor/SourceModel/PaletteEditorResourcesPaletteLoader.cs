using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Exports the PaletteEditorResourcesPalette as an export.
    /// </summary>
    /// <remarks>
    /// This palette allows PaletteEditor users to include the entire PaletteEditorResourcesPalette
    /// as one palette entry. This ensures that any bug fixes and additions to the PaletteEditorResourcesPalette are
    /// included in the palette of a target that has mirrored the PaletteEditorResourcesPalette's saved palette entries.
    /// This is a common scenario for Compact RIO developers.
    /// </remarks>
    [ExportPaletteLoader(PaletteIdentifier)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PaletteEditorResourcesPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// The palette identifier
        /// </summary>
        public const string PaletteIdentifier = "PaletteEditorResources";

        /// <summary>
        /// The path to the resource.
        /// </summary>
        protected override string ResourcePath =>
            "NationalInstruments.ComponentEditor.Resources.PaletteEditorResourcesPalette.xml";

        /// <summary>
        /// Returns the "NI.MocCommon.AddonsCategory" element from the palette this loader is
        /// registered for.
        /// </summary>
        public static PaletteElement GetAddonPaletteElement(ICompositionHost host)
        {
            var paletteController = host.GetSharedExportedValue<PaletteController>();
            // The palette is looked up through the shared PaletteController by this loader's
            // identifier, so it is the palette loaded from ResourcePath.
            var paletteEditorResourcesPalette = paletteController.GetPalette(PaletteIdentifier);
            var element = paletteEditorResourcesPalette.GetPaletteElement("NI.MocCommon.AddonsCategory");
            return element;
        }
    }
}
