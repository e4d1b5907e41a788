using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    // Written new (declared in no part; only the diagnostics menu makes it): the menu command that opens a tool window.

    /// <summary>
    /// A command that shows the tool window of an id in the edit site it runs in (the shell makes the window through the
    /// exported tool window type of that id the first time). Its unique id is the tool window's id.
    /// </summary>
    public class ToolWindowCommand : ShellRelayCommand
    {
        /// <summary>Initializes a new instance of the <see cref="ToolWindowCommand"/> class.</summary>
        /// <param name="toolWindowId">The id of the tool window (the UniqueID of its tool window type).</param>
        /// <param name="weight">The weight of the command among its siblings.</param>
        public ToolWindowCommand(string toolWindowId, double weight)
        {
            UniqueId = toolWindowId;
            Weight = weight;
        }

        /// <summary>Shows the tool window in the edit site the command runs in.</summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        protected override void ExecuteCore(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            site.ShowToolWindow(UniqueId, true);
        }
    }
}
