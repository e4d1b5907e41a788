using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the frame of a plug-in's tool window, which its content closes through.

    /// <summary>
    /// The frame of a tool window that a plug-in's tool window type creates: it holds the content and closes the tool
    /// window of its site.
    /// </summary>
    public class PluginToolWindowWrapper : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="PluginToolWindowWrapper"/> class.</summary>
        /// <param name="editSite">The site of the tool window.</param>
        public PluginToolWindowWrapper(ToolWindowEditSite editSite)
        {
            EditSite = editSite;
        }

        /// <summary>Gets the site of the tool window.</summary>
        public ToolWindowEditSite EditSite { get; }

        /// <summary>Gets or sets the title of the tool window.</summary>
        public string Title { get; set; }

        /// <summary>Closes the tool window.</summary>
        public void Close()
        {
            EditSite?.Close();
        }
    }
}
