namespace NationalInstruments.Core
{
    /// <summary>
    /// Where a popup is placed relative to its target.
    /// </summary>
    public enum Placement
    {
        Bottom = 0,
        Top,
        Left,
        Right,
    }
}
