namespace NationalInstruments.Core
{
    /// <summary>
    /// Resolves named colors to brushes.
    /// </summary>
    public interface IColorResolver
    {
    }
}
