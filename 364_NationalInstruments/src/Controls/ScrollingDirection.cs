namespace NationalInstruments.Controls
{
    /// <summary>
    /// Direction a linked scroll button scrolls.
    /// </summary>
    public enum ScrollingDirection
    {
        None = 0,
        Decrease,
        Increase,
    }
}
