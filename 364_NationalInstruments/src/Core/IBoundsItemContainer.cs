namespace NationalInstruments.Core
{
    /// <summary>
    /// Holds items with their bounds and finds them by area.
    /// </summary>
    public interface IBoundsItemContainer<T>
    {
    }
}
