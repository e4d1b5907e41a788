namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Specifies whether the rectangle should be filled toward +-infinity
    /// or between this cursor and the next one.
    /// </summary>
    public enum RectangleOrientationSelector
    {
        /// <summary>
        /// Specifies whether the rectangle should be filled toward +-
        /// infinity, based on the orientation of the cursor.
        /// </summary>
        FillTowardPlusInfinity,

        /// <summary>
        /// Specifies whether the rectangle should be filled toward -+
        /// infinity, based on the orientation of the cursor.
        /// </summary>
        FillTowardMinusInfinity,

        /// <summary>
        /// Specifies whether the rectangle should be filled between
        /// this cursor and the next one.
        /// </summary>
        FillBetweenCursors
    }

    /// <summary>
    /// Specifies the shape of thumbs created with this factory.
    /// </summary>
    public enum ThumbShapeSelector
    {
        /// <summary>
        /// Specifies that created thumbs should just be plain rectangles.
        /// </summary>
        Rectangle,

        /// <summary>
        /// Specifies that created thumbs should be triangles.
        /// </summary>
        Triangle
    }

}
