namespace NationalInstruments.Core
{
    /// <summary>
    /// A range of text given by positions.
    /// </summary>
    public interface ITextPositionRange
    {
    }
}
