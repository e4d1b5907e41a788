namespace NationalInstruments.Core
{
    /// <summary>
    /// When a periodic-update listener is updated.
    /// </summary>
    public enum PeriodicUpdateCondition
    {
        OnlyUpdateWithSubscribers = 0,
        UpdateAlways,
    }
}
