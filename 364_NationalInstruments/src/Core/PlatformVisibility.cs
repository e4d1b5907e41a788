namespace NationalInstruments.Core
{
    /// <summary>
    /// Visibility of a visual, with the values of the WPF <see cref="System.Windows.Visibility"/>.
    /// </summary>
    public enum PlatformVisibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }
}
