using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.X3.X3VI.Design
{
    /// <summary>
    /// Written new: the editor's support of several projects is not in the tree; only the member its callers (134's
    /// start, 271's config dialog manager) call is here: the editor shuts down.
    /// </summary>
    [Export]
    public class MultiProjectSupport
    {
        /// <summary>
        /// Shuts the editor down.
        /// </summary>
        public void DoShutdown()
        {
            Application.Current.Shutdown();
        }
    }

    /// <summary>
    /// Written new: the editor's root menu is not in the tree; only its Exit command, which 134's start runs when the
    /// launcher shuts down, is here.
    /// </summary>
    public static class RootMenuRibbonProvider
    {
        /// <summary>
        /// Exits the editor.
        /// </summary>
        public static readonly ICommandEx ExitCommand = new RelayCommandEx(parameter => Application.Current.Shutdown());
    }
}
