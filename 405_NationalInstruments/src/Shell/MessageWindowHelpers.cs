using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; 259's and 390's component table and 381's menu commands call it): shows a set of
    // messages (an item's errors and warnings) to the user through what the shell has for messages.

    /// <summary>Showing messages from a visual's edit site.</summary>
    public static class MessageWindowHelpers
    {
        /// <summary>Shows messages: the message window of the visual's edit site when one is registered there, else
        /// their texts, most severe first, in a message box over the visual's window. No messages, nothing shown.</summary>
        /// <param name="messages">The messages; null or empty shows nothing.</param>
        /// <param name="visual">A visual of the edit site the messages belong to.</param>
        public static void ShowMessages(IEnumerable<IMessage> messages, DependencyObject visual)
        {
            var shown = messages?.Where(message => message != null).OrderByDescending(message => message.Severity).ToList();
            if (shown == null || shown.Count == 0)
            {
                return;
            }
            var site = visual == null ? null : DocumentEditSite.GetEditSite(visual);
            if (site != null && site.ToolWindowExists(StandardToolWindowIDs.MessageWindowID))
            {
                site.ShowToolWindow(StandardToolWindowIDs.MessageWindowID, true);
                return;
            }
            var text = string.Join("\n", shown.Select(message => message.FormattedText));
            var owner = visual == null ? null : Window.GetWindow(visual);
            if (owner != null)
            {
                NIMessageBox.Show(owner, text);
            }
            else
            {
                NIMessageBox.Show(text);
            }
        }
    }
}
