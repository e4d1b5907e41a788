namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// How a piece of hardware is connected to a build target (written new: the distribution add dialog filters and
    /// orders its items by it).
    /// </summary>
    public enum HardwareToTargetConnectionType
    {
        Unknown,
        Unconnected,
        ConnectedToSpecifiedTarget,
        ConnectedToOtherTarget,
        Ambiguous,
    }
}
