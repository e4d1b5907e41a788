namespace NationalInstruments.Core
{
    /// <summary>
    /// Is updated periodically by the dispatcher periodic update manager.
    /// </summary>
    public interface IPeriodicUpdateListener
    {
    }
}
