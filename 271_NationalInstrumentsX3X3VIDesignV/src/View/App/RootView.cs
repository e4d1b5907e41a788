using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.X3.X3VI.Design.View.App
{
    /// <summary>
    /// Written new: the X3 editor's root view, which the editor's page (134) holds. Its content and view model (the
    /// palette, the project's programs, the lobby) are not in the tree; only the members its callers read are here.
    /// </summary>
    public class RootView : UserControl
    {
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
