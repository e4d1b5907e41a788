using System;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the resolutions at which a view model can show a data type's glyph, which it
    // hands to StockDiagramUIResources.GetDataTypeGlyph (362's opaque reference view model asks for the automatic
    // choice, 341's cards for a 48 pixel raster at 200 percent).

    /// <summary>
    /// The image resolutions a view model can show a glyph at.
    /// </summary>
    [Flags]
    public enum ImageResolutions
    {
        /// <summary>The glyph's own resolution (vector glyphs scale with the zoom).</summary>
        Automatic = 0,

        /// <summary>A raster 48 pixels high, made for a zoom of up to 200 percent.</summary>
        Rasterized48_200 = 1
    }
}
