namespace NationalInstruments.Controls
{
    /// <summary>Specifies where a relative position lies with respect to the ends of the visible relative range.</summary>
    public enum RelativeLocation
    {
        /// <summary>The position lies inside the range.</summary>
        None = 0,
        /// <summary>The position lies at the near end (the minimum).</summary>
        Near,
        /// <summary>The position lies at the far end (the maximum).</summary>
        Far,
        // named by 133's graph converters (an axis or color scale beside the plot area); numbers not in the tree
        Right,
        LeftOrTop,
        RightOrBottom,
    }
}
