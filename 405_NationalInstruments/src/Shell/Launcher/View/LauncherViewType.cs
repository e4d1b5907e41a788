namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Represents the ShellFrame launcher view.
    /// </summary>
    public enum LauncherViewType
    {
        /// <summary>
        /// ShellFrame.Shell card layout.
        /// </summary>
        CardView,
        /// <summary>
        /// ShellFrame.LabVIEW list view layout.
        /// </summary>
        ListView
    }
}
