namespace NationalInstruments.Core
{
    /// <summary>
    /// Adds content to the root of a command presentation.
    /// </summary>
    public interface IRootCommandContentBuilder
    {
    }
}
