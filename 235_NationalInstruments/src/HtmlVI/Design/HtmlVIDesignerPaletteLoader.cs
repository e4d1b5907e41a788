using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// Default palette for creating HTML5 visualization designs for the browser
    /// </summary>
    [ExportPaletteLoader("Diagram"),
        PartCreationPolicy(CreationPolicy.Shared),
        BindsToKeyword("VireoBrowserTarget"),
        PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class HtmlVIDesignerPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Gets the embedded resource path for the palette XML for this loader.
        /// </summary>
        protected override string ResourcePath
        {
            // This must match the embedded resource name exactly, including the namespace prefix,
            // or the palette XML cannot be found.
            get { return "NationalInstruments.LabVIEW.HtmlVI.Design.Resources.HtmlPalette.xml"; }
        }
    }
}
