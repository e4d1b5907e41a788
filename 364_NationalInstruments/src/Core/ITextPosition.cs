namespace NationalInstruments.Core
{
    /// <summary>
    /// A position in text: a line and a column.
    /// </summary>
    public interface ITextPosition
    {
    }
}
