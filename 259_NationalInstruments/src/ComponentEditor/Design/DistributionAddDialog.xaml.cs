/*
 * Modal window that shows a filtered tree of choices supplied by a DistributionAddDialogViewModel
 * and reports whether the user confirmed. The constructor copies the view model's title, reset
 * command, items, selected-items collection and optional item template onto the tree control. OK
 * and Cancel set DialogResult, which becomes the return value of ShowDialog for the view model.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Restricted;
namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for DistributionAddDialog.xaml
    /// </summary>
    internal partial class DistributionAddDialog : BaseWindow
    {
        /// <summary>
        /// Constructor that a populates a DistributionAddDialog.
        /// </summary>
        /// <param name="viewModel">The ViewModel that has all the setup to populate the Dialog.</param>
        public DistributionAddDialog(DistributionAddDialogViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            this.Title = viewModel.AddDialogTitle;
            SelectableChoicesFilteredTreeView.ResetDefaultCommand = viewModel.ResetDefaultCommand;
            SelectableChoicesFilteredTreeView.ItemsSource = viewModel.TreeViewItems;
            // The view model fills this collection with the default-selected leaves before the
            // dialog is built, and reads it back after OK to decide what to add.
            SelectableChoicesFilteredTreeView.SelectedItems = viewModel.TreeViewSelectedItems;
            // Without a template from the view model, the tree keeps its own item template.
            if (viewModel.TreeViewItemTemplate != null)
            {
                SelectableChoicesFilteredTreeView.TreeViewItemTemplate = viewModel.TreeViewItemTemplate;
            }
        }

        private void OnConfigurationDialogLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A true DialogResult makes ShowDialog return true, which the view model treats as
            // confirmation and then applies the selection.
            DialogResult = true;
            Close();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            // False makes ShowDialog return false, so the view model applies no changes.
            DialogResult = false;
            Close();
        }
    }
}
