using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
    // Written new (declared in no part of this generation; 090 and 322 hold other versions): the content the project
    // tree shows for an item, from the tree view item that drives it.

    /// <summary>The search the project tree's type-ahead runs.</summary>
    internal enum SearchDirection
    {
        /// <summary>From the top of the tree.</summary>
        First,

        /// <summary>From the selected item down.</summary>
        Next,

        /// <summary>From the selected item up.</summary>
        Previous,
    }

    /// <summary>
    /// The content of a project tree item: it shows the item's view model (its data context).
    /// </summary>
    public class ProjectItemControlBase : UserControl
    {
        /// <summary>Gets the view model of the item shown.</summary>
        public ProjectItemViewModel ProjectItemViewModel => DataContext as ProjectItemViewModel;

        /// <summary>Called when the tree item is unselected: an edit in progress (a rename) ends.</summary>
        public virtual void OnUnselected()
        {
        }
    }

    /// <summary>
    /// The content of a project tree item that edits on double click.
    /// </summary>
    public class ProjectItemControl : ProjectItemControlBase
    {
        /// <summary>Called when the tree item's selection changed.</summary>
        /// <param name="isSelected">Whether it is selected.</param>
        public virtual void SelectionChanged(bool isSelected)
        {
        }

        /// <summary>Called on a double click on the selected item: the item is opened for editing.</summary>
        /// <param name="sender">The tree item.</param>
        /// <param name="e">The click.</param>
        public void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var viewModel = ProjectItemViewModel;
            if (viewModel != null)
            {
                viewModel.EditDocument(EditDocumentInfo.UserRequested);
                e.Handled = true;
            }
        }
    }
}
