namespace NationalInstruments.Shell
{
    /// <summary>
    /// Interface extended by child windows for platform specific functions.
    /// </summary>
    public interface IApplicationPage
    {
        /// <summary>
        /// Shows the shell window.
        /// </summary>
        void ShowShell();

        /// <summary>
        /// Handles the shell initialization.
        /// </summary>
        void HandleShellInitialized();

        /// <summary>
        /// Handles the update available.
        /// </summary>
        void HandleUpdateAvailable();
    }
}
