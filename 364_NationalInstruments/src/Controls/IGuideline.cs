namespace NationalInstruments.Controls
{
    /// <summary>
    /// A guideline that guideline layouts position items against.
    /// </summary>
    public interface IGuideline
    {
    }
}
