using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class is a subclass of ResourcePaletteLoader.
    /// It locates and loads the resource.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    [ExportPaletteLoader("Diagram")]
    [BindsToKeyword("Modes")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DesignerPaletteLoaderModes : ResourcePaletteLoader
    {
        /// <summary>
        /// The name of the resource containing the resource palette.
        /// </summary>
        protected override string ResourcePath =>
            "NationalInstruments.VI.Designer.Resources.ModesPalette.xml";
    }
}
