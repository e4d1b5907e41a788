using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; 260's JS library editor calls it): an edit site's message window, through which an
    // editor reads the message the user selected there. The shell's message window itself is not in the tree.

    /// <summary>The view model of a message window: the message selected in it.</summary>
    public interface IMessageWindowViewModel
    {
        /// <summary>Gets the message selected in the window, or null.</summary>
        IMessage SelectedMessage { get; }
    }

    /// <summary>Finding an edit site's message window.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Gets the view model of the site's open message window, or null when none is open.</summary>
        /// <returns>The message window's view model, or null.</returns>
        public IMessageWindowViewModel GetMessageWindow()
        {
            var window = FindToolWindow(StandardToolWindowIDs.MessageWindowID);
            return window.IsEmpty ? null : window.DataContext as IMessageWindowViewModel;
        }
    }
}
