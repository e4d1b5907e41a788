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
    }
}
