namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// How a discovered piece of hardware matches a system diagram's content (written new: the matched hardware cache
    /// keeps an exact and a partial match per content; None is no match).
    /// </summary>
    public enum HardwareMatchType
    {
        None,
        Partial,
        Exact,
    }
}
