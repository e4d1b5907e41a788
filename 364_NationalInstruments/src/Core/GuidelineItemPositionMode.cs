namespace NationalInstruments.Core
{
    /// <summary>
    /// How an item laid out by guidelines keeps its position when the guidelines move.
    /// </summary>
    public enum GuidelineItemPositionMode
    {
        PositionNormal = 0,
        PositionOnGuideline,
        PositionCenterOnGuideline,
        PositionPercent,
        PositionMoveWithPanel,
    }
}
