using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part): the configuration pane's warm-up makes one ahead of time when its feature toggle
    // is on; no other file of the tree places one or names a member of it, so it holds only what its name says.

    /// <summary>
    /// The shell's editor of HTML text: a text box of several wrapped lines that keeps tabs and returns.
    /// </summary>
    public class ShellHtmlEditor : ShellTextBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellHtmlEditor"/> class.
        /// </summary>
        public ShellHtmlEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            TextWrapping = TextWrapping.Wrap;
        }
    }
}
