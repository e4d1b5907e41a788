namespace NationalInstruments.Core
{
    /// <summary>
    /// Not a flags enum: each member is one exclusive mode, so members must not be combined.
    /// </summary>
    public enum SlicingStretchMode
    {
        None = 0, //< Scale the image to fit the content
        Fast = 1, //< Scale(if needed) the image using nearest neighbor, set pixel, method and then image separators
        Precise = 2, //< Scale(if needed) the image using linear interpolation, adjust alpha channel and then image separators
        TiledFlipX = 3, //< Draw image tiled, using the FlipX stretching mode
        TiledFlipY = 4, //< Draw image tiled, using the FlipY stretching mode
        TiledFlipXY = 5, //< Draw image tiled, using the FlipXY stretching mode
        TiledTile = 6, //< Draw image tiled (no stretching)
        /// <summary>
        /// This member and the two after it have no explicit value, so they take 7, 8 and 9;
        /// inserting a member before them shifts those numbers.
        /// </summary>
        TiledTileHorizontalStretchVertical, //< Draw image tiled (no stretching) on the horizontal and stretch the image on the vertical
        TiledTileVerticalStretchHorizontal, //< Draw image tiled (no stretching) on the vertical and stretch the image on the horizontal
        TiledFillTile //< Draw an image tiled (no stretching) with alignment set to Fill
    }
}
