namespace NationalInstruments.Core
{
    /// <summary>
    /// How an item laid out by guidelines keeps its size when the guidelines move.
    /// </summary>
    public enum GuidelineItemSizeMode
    {
        SizedFixed = 0,
        SizeToGuideline,
        GrowPixels,
        GrowPercent,
        GrowOppositePixels,
        GrowOppositePercent,
    }
}
