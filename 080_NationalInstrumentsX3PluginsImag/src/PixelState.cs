namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// This enumeration contains all possible states of pixels (of a picture) of the editor's grid
    /// </summary>
    public enum PixelState : int
    {
        /// <summary>
        /// Off and On map to characters '0' and '1' in PixelGrid.ToString.
        /// </summary>
        Off = 0,
        On = 1,

        /// <summary>
        /// Don't draw anything at all, don't change the pixel
        /// </summary>
        Transparent = 36
    }
}
