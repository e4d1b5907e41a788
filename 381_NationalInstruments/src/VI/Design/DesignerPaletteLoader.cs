using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Loads a LabVIEW VI Diagram palette from disk, as opposed to pulling it from MEF
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget"), BindsToKeyword("SCL")]
    public class DesignerPaletteLoaderDiagram : ResourcePaletteLoader
    {
        /// <summary>
        /// Doomed to be in English
        /// </summary>
        protected override string ResourcePath { get { return "NationalInstruments.LabVIEW.VI.Designer.Resources.DiagramPaletteControls.xml"; } }
    }

    /// <summary>
    /// Loads a LabVIEW VI Diagram palette from disk, as opposed to pulling it from MEF. This is the Elemental edition. 
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [BindsToKeyword("NativeTarget"), BindsToKeyword("SCL")]
    public class ElementalPaletteLoaderDiagram : ResourcePaletteLoader
    {
        /// <summary>
        /// Doomed to be in English
        /// </summary>
        protected override string ResourcePath { get { return "NationalInstruments.LabVIEW.VI.Designer.Resources.ElementalVIPalette.xml"; } }
    }
}
