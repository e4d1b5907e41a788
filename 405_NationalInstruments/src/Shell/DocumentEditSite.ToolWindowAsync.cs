using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Shell
{
    // Written new: 309's debugging pane helpers show the debugging tool window and read its data context; the debugging
    // manager commands are unavailable while the launcher shows.
    public partial class DocumentEditSite
    {
        /// <summary>Shows the tool window of an id (<see cref="ShowToolWindow(string, bool)"/>) and gives its visual once
        /// it is shown; null when no tool window type has the id.</summary>
        /// <param name="id">The tool window's id.</param>
        /// <param name="activate">Whether the tool window is activated.</param>
        /// <returns>The tool window's visual.</returns>
        public Task<FrameworkElement> ShowToolWindowAsync(string id, bool activate)
        {
            return Task.FromResult(ShowToolWindow(id, activate).AsFrameworkElement);
        }

        /// <summary>Shows the tool window of an id (<see cref="ShowToolWindow(Guid, bool)"/>) and gives its visual once it
        /// is shown; null when no tool window type has the id.</summary>
        /// <param name="id">The tool window's id.</param>
        /// <param name="activate">Whether the tool window is activated.</param>
        /// <returns>The tool window's visual.</returns>
        public Task<FrameworkElement> ShowToolWindowAsync(System.Guid id, bool activate)
        {
            return ShowToolWindowAsync(id.ToString(), activate);
        }

        /// <summary>Gets or sets whether the launcher is shown in the site in place of the documents (the shell that
        /// shows the launcher sets it).</summary>
        public bool IsLauncherVisible { get; set; }
    }
}
