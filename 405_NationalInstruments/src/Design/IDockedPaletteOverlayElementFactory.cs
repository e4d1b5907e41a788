namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface that defines a panel image factory.
    /// </summary>
    /// <remarks>
    /// This factory is invoked by the Palette when it is docked.  The <see cref="IDockedPaletteOverlayElement"/>
    /// returned from this method will be added to the search button area of the palette.  When the palette is docked,
    /// this will display the image provided by the <see cref="IDockedPaletteOverlayElement"/>.
    /// </remarks>
    public interface IDockedPaletteOverlayElementFactory
    {
        /// <summary>
        /// Creates the <see cref="IDockedPaletteOverlayElement"/> to be overlaid in the search area when the palette is docked.
        /// </summary>
        IDockedPaletteOverlayElement CreateDockedPaletteOverlayElement();
    }
}
