namespace NationalInstruments.Core
{
    /// <summary>
    /// Raises application-wide events.
    /// </summary>
    public interface IApplicationEventManager
    {
    }
}
