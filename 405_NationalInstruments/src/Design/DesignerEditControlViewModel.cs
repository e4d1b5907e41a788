using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer: the edit control whose document's elements it shows, and through which its tools
    /// (such as the data tools of <see cref="IDataToolHelper"/>) reach the editor.
    /// </summary>
    public class DesignerEditControlViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="DesignerEditControlViewModel"/> class.</summary>
        /// <param name="editControl">The edit control of the designer.</param>
        public DesignerEditControlViewModel(DocumentEditControl editControl)
        {
            EditControl = editControl;
        }

        /// <summary>Gets or sets whether a click on a container selects the child under the pointer rather than the
        /// container (a user preference of all designers).</summary>
        public static bool ContainersFavorChildSelection { get; set; }

        /// <summary>Gets the edit control of the designer.</summary>
        public DocumentEditControl EditControl { get; }

        /// <summary>Gets the edit site of the designer's edit control.</summary>
        public DocumentEditSite EditSite => DocumentEditSite.GetEditSite(EditControl);
    }
}
