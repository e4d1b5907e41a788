namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): how a view element keeps its proportions while it is resized; 362's round
    // controls (gauges, knobs, meters, the compass, the round switch, the polar graph) and 309's type definition resize
    // item answer it.

    /// <summary>
    /// How a view element's width and height relate while it is resized.
    /// </summary>
    public enum AspectRatioBehavior
    {
        /// <summary>Width and height are resized apart.</summary>
        Normal,

        /// <summary>The element states no behavior: as <see cref="Normal"/>.</summary>
        Undefined = Normal,

        /// <summary>The ratio of width to height is kept.</summary>
        Maintain,

        /// <summary>As <see cref="Maintain"/>.</summary>
        Keep = Maintain,

        /// <summary>As <see cref="Maintain"/>.</summary>
        Preserve = Maintain,

        /// <summary>The ratio is kept, the width deciding the size.</summary>
        FavorWidth,

        /// <summary>The ratio is kept, the height deciding the size.</summary>
        FavorHeight
    }
}
