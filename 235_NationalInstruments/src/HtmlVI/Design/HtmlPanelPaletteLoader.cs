/*
 * Exports a palette loader, shared as one MEF instance, for the HtmlPanel palette identifier,
 * which reads its palette definition from an XML resource embedded in the assembly.
 */
using System.ComponentModel.Composition;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlVI.Design
{
    [ExportPaletteLoader(HtmlVirtualInstrumentHelpers.PaletteIdentifier)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class HtmlPanelPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Gets the path of the palette within the assmebly
        /// </summary>
        protected override string ResourcePath
        {
            // The name must match the embedded resource's full manifest name, namespace prefix
            // included.
            get { return "NationalInstruments.LabVIEW.HtmlVI.Resources.HtmlPanelPalette.xml"; }
        }
    }
}
