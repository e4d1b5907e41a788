namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Used to query information from the exported IDesignerPaletteLoader.
    /// </summary>
    public interface IPaletteLoaderInfo
    {
        /// <summary>
        /// Name of the palette.
        /// </summary>
        string PaletteName { get;}
    }
}
