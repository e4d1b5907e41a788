namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// How a kind of hardware is detected (written new: catalog items declare it in their detection metadata and the
    /// kinds' deployment options; the hardware commands show it). None, the zero value, is what a kind without either
    /// gets.
    /// </summary>
    public enum HardwareDetection
    {
        None,
        Automatic,
        Assisted,
        Manual,
    }
}
