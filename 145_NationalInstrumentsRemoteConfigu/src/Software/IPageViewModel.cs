namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// A standardized implementation of the page view models that exposes their basic functions.
    /// </summary>
    public interface IPageViewModel
    {
        /// <summary>
        /// Denotes the page this page view model represents.
        /// </summary>
        SoftwareDialogPage Page { get; }

        /// <summary>
        /// Whether or not the page has content that should be displayed above the system image header.
        /// </summary>
        bool ShowSystemImageHeader { get; }

        /// <summary>
        /// Navigates to the previous page and rolls back any changes models to this point.
        /// </summary>
        CommandWithText NavigateBackCommand { get; }

        /// <summary>
        /// Navigates to the next page and commits any changes made to models on this page.
        /// </summary>
        AsyncCommandWithText NavigateNextCommand { get; }

        /// <summary>
        /// Starts the window's process of closing the window.
        /// </summary>
        CommandWithText CloseCommand { get; }
    }
}
