using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Shell;
using NationalInstruments.X3.X3VI.Design.ViewModel.App;

namespace NationalInstruments.X3.X3VI.Design.View.App
{
    /// <summary>
    /// Written new: the X3 editor's root view, which the editor's page (134) holds. Its own content and view model (the
    /// palette, the lobby) are not in the tree; it holds the shell's studio window, where the project's programs open,
    /// as the shell's page does, and the members its callers read.
    /// </summary>
    public class RootView : UserControl
    {
        /// <summary>
        /// Initializes a new instance, holding the studio window.
        /// </summary>
        public RootView()
        {
            Content = StudioWindow = new StudioWindow();
        }

        /// <summary>
        /// Gets the shell's studio window, which the application composes; it then edits the documents the document
        /// manager opens.
        /// </summary>
        public StudioWindow StudioWindow { get; private set; }

        /// <summary>
        /// Gets or sets the root view model (the overlay help composes through its host), or null while none is set.
        /// </summary>
        public RootViewModel ViewModel { get; set; }

        /// <summary>
        /// Gets or sets the context help window that is open over the editor, or null when none is.
        /// </summary>
        public Window ContextHelpWindow { get; set; }

        /// <summary>
        /// Gets or sets whether the sheet of glass that locks the editor after an error is shown.
        /// </summary>
        public bool GlassVisible { get; set; }
    }

    /// <summary>
    /// Written new: the editor's page, which holds the root view (134's page; 271's overlay help reads it through the
    /// application's root visual).
    /// </summary>
    public interface IRootView
    {
        /// <summary>
        /// Gets the editor's root view.
        /// </summary>
        RootView RootView { get; }
    }
}
