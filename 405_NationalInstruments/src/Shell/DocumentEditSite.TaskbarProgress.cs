using System;
using System.Windows.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (no part declares it): 325's attach to a running application shows its progress on the taskbar item of
    // the site's window, as 259's component operations do for a build.
    public partial class DocumentEditSite
    {
        /// <summary>
        /// Shows a progress state on the taskbar item of the site's window until the returned object is disposed, which
        /// shows none again.
        /// </summary>
        /// <param name="state">The progress state to show.</param>
        /// <returns>The object that ends the progress state.</returns>
        public IDisposable SetTaskbarProgressState(TaskbarItemProgressState state)
        {
            var window = RootEditSite.RootVisual.Window;
            window.TaskbarItemInfo = window.TaskbarItemInfo ?? new TaskbarItemInfo();
            window.TaskbarItemInfo.ProgressState = state;
            return new DisposeAction(() => window.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None);
        }
    }
}
