/*
 * Names the embedded XML that supplies the main DataComms diagram palette; one loader is bound to
 * three keywords at once, so the same file serves all three contexts.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget")]
    [BindsToKeyword("SCL")]
    [BindsToKeyword("NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc")]
    internal class DesignerRealTimeHostPaletteLoaderDiagram : ResourcePaletteLoader
    {
        protected override string ResourcePath
        {
            get
            {
                // Same folder as the Front Panel loader's DataCommsFrontPalette.xml; moving the
                // file changes this manifest name.
                return "NationalInstruments.Restricted.DataComms.VI.Design.Resources.DataCommsDiagramPalette.xml";
            }
        }
    }
}
