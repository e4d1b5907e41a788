using System.ComponentModel.Composition;
using NationalInstruments.DataManagement;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Export the VI Diagram Palette Loader base
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [PartMetadata("RootContainer", "")]
    [BindsToKeyword("NativeTarget")]
    [BindsToKeyword("SCL")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("Diagram")]
    public class DesignerPaletteLoaderBaseDiagram : ResourcePaletteLoader
    {
        /// <summary>
        /// The export identifier
        /// </summary>
        public const string ExportIdentifierKey = "ProductLevel:{B8185D5F-AF1C-4B3F-9B30-CBB0658780B5}";
        
        /// <summary>
        /// The resource path to the diagram palette XML
        /// </summary>
        protected override string ResourcePath
        {
            get
            {
                // This must match the manifest name of the embedded palette file, which is the
                // default namespace plus the folder path with dots; a rename of the file or folder
                // breaks loading.
                return "NationalInstruments.VI.Design.Resources.VIBaseDiagramPalette.xml";
            }
        }

    }
}
