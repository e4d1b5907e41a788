namespace NationalInstruments.Config.MAX
{
    /// <summary>
    /// The buttons of a message box shown through <see cref="ExternalHostApp.ShowMessageBox"/> (values of WPF's MessageBoxButton).
    /// </summary>
    public enum MaxMessageBoxButton
    {
        OK = 0,
        YesNo = 4,
    }

    /// <summary>
    /// The icon of a message box shown through <see cref="ExternalHostApp.ShowMessageBox"/> (values of WPF's MessageBoxImage).
    /// </summary>
    public enum MaxMessageBoxIcon
    {
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
    }

    /// <summary>
    /// The button the user chose in a message box (values of WPF's MessageBoxResult).
    /// </summary>
    public enum MaxMessageBoxResult
    {
        None = 0,
        OK = 1,
        Yes = 6,
        No = 7,
    }
}
