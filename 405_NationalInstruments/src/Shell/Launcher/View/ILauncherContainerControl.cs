namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Defines an object that may contain a Launcher view model
    /// </summary>
    public interface ILauncherContainerControl
    {
        /// <summary>
        /// Gets or sets the launcher view model
        /// </summary>
        ILauncherViewModel ViewModel { get; set; }
    }
}
