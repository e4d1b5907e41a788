namespace NationalInstruments.Core
{
    /// <summary>
    /// The buttons a message box shows.
    /// </summary>
    public enum NIMessageBoxButton
    {
        OK = 0,
        OKCancel,
        YesNoCancel,
        YesNo,
        Close,

        // Named by the comparison's report box, shown while a report is made: no button at all (the program closes it).
        None,
    }
}
