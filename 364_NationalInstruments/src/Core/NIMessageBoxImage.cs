namespace NationalInstruments.Core
{
    /// <summary>
    /// The icon a message box shows.
    /// </summary>
    public enum NIMessageBoxImage
    {
        None = 0,
        Error,
        Question,
        Exclamation,
        Asterisk,
        SpinningProgress,
        Custom,
    }
}
