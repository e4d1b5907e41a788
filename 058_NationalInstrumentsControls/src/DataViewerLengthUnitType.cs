namespace NationalInstruments.Controls
{
    /// <summary>
    /// The unit of a <see cref="DataViewerLength"/>.
    /// </summary>
    public enum DataViewerLengthUnitType
    {
        /// <summary>Sized to fit both the cells and the header.</summary>
        Auto,

        /// <summary>A fixed number of pixels.</summary>
        Pixel,

        /// <summary>Sized to fit the cells.</summary>
        SizeToCells,

        /// <summary>Sized to fit the header.</summary>
        SizeToHeader,

        /// <summary>A share of the room left by the other columns.</summary>
        Star,

        /// <summary>A share of the room in proportion to the content of each column.</summary>
        ProportionalToContents
    }
}
