namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Constants used by IPaletteItemSource implementations to create the diagram palettes
    /// associated with a particular model of computation.
    /// </summary>
    public static class DiagramPaletteConstants
    {
        /// <summary>
        /// The identifier of the diagram palette
        /// </summary>
        public const string DiagramPaletteIdentifier = "Diagram";

        /// <summary>
        /// The palette type identifier for the diagram palette
        /// </summary>
        public const string DiagramPaletteTypeIdentifier = "DiagramPaletteType";
    }
}
