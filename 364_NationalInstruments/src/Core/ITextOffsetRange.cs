namespace NationalInstruments.Core
{
    /// <summary>
    /// A range of text given by offsets.
    /// </summary>
    public interface ITextOffsetRange
    {
    }
}
