using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Allows usage data loggers to observe when a shell window is loaded and closed.
    /// EditorBrowsable is set to never so that the export doesn't show up in intellisense erroneously and take up space. 
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Export(typeof(IShellWindowInitializer))]
    public class ShellWindowUsageDataLoggingInitializer : IShellWindowInitializer
    {
        /// <summary>
        /// Notifies the usage logger that the DocumentEditSite is being opened.
        /// </summary>
        /// <param name="editSite">The DocumentEditSite being opened.</param>
        public void InitializeShellWindow(DocumentEditSite editSite)
        {
            // The result of Initialize is used only when a logger is available. Initialize runs for every shell
            // window, and the command tracking covers the nearest Window at or above the edit
            // site's root visual.
            UsageDataLoggingInitializer.Initialize(editSite.Host)?.SetCommandTrackingUnderVisual(editSite.RootVisual.FindSelfOrAncestorOfType<Window>());
        }

        /// <summary>
        /// Notifies the usage logger that the DocumentEditSite is being closed.
        /// </summary>
        /// <param name="editSite">The DocumentEditSite being closed.</param>
        public void CleanUpInitializer(DocumentEditSite editSite)
        {
            // Cleanup is currently empty, so closing a window does not stop logging.
            UsageDataLoggingInitializer.Cleanup();
        }
    }
}
