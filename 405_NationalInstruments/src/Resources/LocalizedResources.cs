using NationalInstruments.SourceModel;

// Written new (declared in no part): the resources of this assembly that the palette item image and 381's diagram
// editors read (the font family of the diagrams' text).
namespace NationalInstruments.Resources
{
    /// <summary>
    /// Localizable resources of the designers.
    /// </summary>
    public static class LocalizedResources
    {
        /// <summary>Gets the font family of the diagrams' text.</summary>
        public static string DiagramFontFamily => StockDiagramGeometries.DiagramFontFamilyName;
    }
}
