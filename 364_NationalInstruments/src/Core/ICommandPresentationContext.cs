namespace NationalInstruments.Core
{
    /// <summary>
    /// Collects the commands presented for a selection (a context menu, a ribbon).
    /// </summary>
    public interface ICommandPresentationContext
    {
    }
}
