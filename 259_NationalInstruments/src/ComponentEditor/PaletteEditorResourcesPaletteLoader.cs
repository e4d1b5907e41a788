using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using PartMetadataAttribute = System.ComponentModel.Composition.PartMetadataAttribute;


namespace NationalInstruments.ComponentEditor
{
    /// <summary>
    /// Provides the palette data built into the component editor's resource folder.
    /// </summary>
    [NationalInstruments.SourceModel.ExportPaletteLoader(PaletteIdentifier)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PaletteEditorResourcesPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Palette Identifier
        /// </summary>
        public const string PaletteIdentifier = "PaletteEditorResources";

        /// <summary>
        /// See <see cref="PaletteLoader.ResourcePath"/>.
        /// </summary>
        protected override string ResourcePath
        {
            get
            {
                // Manifest resource name of the embedded palette XML. It must match the resource's
                // namespace and file name, or loading fails.
                return "NationalInstruments.ComponentEditor.Resources.PaletteEditorResourcesPalette.xml";
            }
        }

        /// <summary>
        /// Gets the palette element that will be used to represent the add-on content.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The palette element.</returns>
        public static PaletteElement GetAddonPaletteElement(ICompositionHost host)
        {
            // The element ID must exist in the embedded palette XML. GetPalette uses the shared
            // PaletteController instance.
            return host.GetSharedExportedValue<PaletteController>()
                .GetPalette(PaletteIdentifier).GetPaletteElement("NI.MocCommon.AddonsCategory");
        }
    }
}
