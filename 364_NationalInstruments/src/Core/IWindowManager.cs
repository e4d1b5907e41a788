using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shows the windows of a host and tells when they are shown and closed (exported with <see cref="ExportWindowManagerAttribute"/>).
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Shows a window without blocking its owner.
        /// </summary>
        void ShowModeless(BaseWindow window);

        /// <summary>
        /// Shows a window modally.
        /// </summary>
        void ShowModal(BaseWindow window);

        /// <summary>
        /// Raised when a window is shown.
        /// </summary>
        event EventHandler<BaseWindowShowCloseEventArgs> WindowShown;

        /// <summary>
        /// Raised when a window is closed.
        /// </summary>
        event EventHandler<BaseWindowShowCloseEventArgs> WindowClosed;
    }
}
