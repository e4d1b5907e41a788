/*
 * Loads the control definition resources palette from an embedded XML resource as a shared
 * composition part, and offers a static lookup of single palette elements from it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.PanelCommon.SourceModel
{
    [ExportPaletteLoader("ControlDefinitionResources")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    public class ControlDefinitionResourcesPaletteLoader : ResourcePaletteLoader
    {
        public const string PaletteIdentifier = "ControlDefinitionResources";
        /// <summary>
        /// Unique id of the generic control icon element, meant to be passed to GetPaletteElement.
        /// </summary>
        public const string ControlIconUniqueId = "ControlDefinitionGenericControlIcon";

        public static PaletteElement GetPaletteElement(ICompositionHost host, string uniqueId)
        {
            // Finds the shared PaletteController, gets this loader's palette by its identifier
            // with the other two arguments null, and returns the element for the given unique id.
            return host.GetSharedExportedValue<PaletteController>().GetPalette(null, PaletteIdentifier, null).GetPaletteElement(uniqueId);
        }

        /// <summary>
        /// Embedded resource holding the palette definition read by the base loader.
        /// </summary>
        protected override string ResourcePath => @"NationalInstruments.PanelCommon.Resources.ControlDefinitionResourcesPalette.xml";
    }
}
