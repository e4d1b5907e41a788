using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides a custom ListViewItem for the distribution document.
    /// </summary>
    public class DistributionGroupListViewItem : ListViewItem
    {
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This runs on every template application. Items whose DataContext is not a
            // ViewModelBase get neither the view binding nor the margin changes.
            var viewModel = DataContext as ViewModelBase;
            if (viewModel != null)
            {
                // Bind view model to list view item for rightclick context menu
                viewModel.BindToView(this);
                // Adjust the margin we use to avoid the default multiselect border scale-up behavior created by the default ListViewItem style.
                SelectionToolViewModel.SetSelectionMargin(this, new Thickness(-1));
                SelectionToolViewModel.SetSelectionPaddingMargin(this, new Thickness(-1));
            }
        }
    }
}
