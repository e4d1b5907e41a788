namespace NationalInstruments.Core
{
    /// <summary>
    /// When a periodic-update listener is updated.
    /// </summary>
    public enum PeriodicUpdateCondition
    {
        OnlyUpdateWithSubscribers = 0,
        UpdateAlways,

        // Named by the panel runtime: a value read on demand by a property, a complete refresh of a
        // hosted sub panel, and an update asked for from outside the periodic timer.
        PropertyOnDemand,
        ForceCompleteUpdate,
        External,

        // Named by the native runtime's bindable data and panel executable: a refresh of every field of a value, and an
        // update after the execution state changed.
        RefreshAllFields,
        StateChanged,

        // Named by 309's execution services and probe observers: the values read as they are now (when an executable is
        // reserved or stops, its data is copied to or from the model), and an update asked for at once (a probe's value).
        WhenReadCurrent,
        Immediate,
    }
}
