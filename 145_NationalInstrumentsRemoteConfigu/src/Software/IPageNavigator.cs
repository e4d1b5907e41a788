using System.Windows;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Allows access to members of <see cref="PageNavigator"/> without requiring a direct reference to it.
    /// Intended for use by its child viewmodels.
    /// </summary>
    internal interface IPageNavigator
    {
        /// <summary>
        /// Sets the active view model on <see cref="PageNavigator"/>.
        /// </summary>
        void SetActiveViewModel(IPageViewModel pageViewModel);

        /// <summary>
        /// Displays an indeterminate progress display to the user and resumes the app activity.
        /// </summary>
        void ShowProgress(string message);

        /// <summary>
        /// Triggers the window to be closed.
        /// </summary>
        /// <param name="succeeded">Whether or not the window was closed after success is reached.</param>
        void RequestClose(bool succeeded);

        /// <summary>
        /// Shows the given message box and is centered on this window.
        /// </summary>
        void ShowMessageBox(string message, MessageBoxButton button);

        /// <summary>
        /// Opens either the CEIP page or the Privacy Statement software help page.
        /// </summary>
        /// <param name="topicPage">The topic page requested to be shown.</param>
        void OpenHelpPage(string topicPage);
    }
}
