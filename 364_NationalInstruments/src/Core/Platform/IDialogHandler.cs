using System.Windows;

namespace NationalInstruments.Core.Platform
{
    /// <summary>
    /// The delegate for handling the Close of a dialog
    /// </summary>
    /// <param name="who">the object to close</param>
    /// <param name="userState">the user state passed when the dialog was shown</param>
    public delegate void DialogCloseHandler(BaseWindow who, object userState);

    /// <summary>
    /// Allows managing of windows by registering with an owner
    /// </summary>
    public interface IDisplayPopupWindow
    {
        /// <summary>
        /// Raised when the popup is closed
        /// </summary>
        event System.EventHandler<System.EventArgs> PopupClosed;

        /// <summary>
        /// Show a dialog modally
        /// </summary>
        /// <param name="window">window to show</param>
        void ShowModalWindow(BaseWindow window);

        /// <summary>
        /// Close a dialog modally
        /// </summary>
        /// <param name="window">window to close</param>
        void CloseModalWindow(BaseWindow window);

        /// <summary>
        /// Open the Popup window
        /// </summary>
        /// <param name="popup">Control that acts as a popup</param>
        /// <param name="relativeTo">Element to open the popup relative to</param>
        /// <param name="preferredPlacement">The preferred placement direction for the popup</param>
        void OpenPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement);

        /// <summary>
        /// Close the Popup window
        /// </summary>
        void ClosePopup();
    }
}
