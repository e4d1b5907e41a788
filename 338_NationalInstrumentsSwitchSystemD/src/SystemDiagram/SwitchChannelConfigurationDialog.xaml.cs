/*
 * Runs a modal channel configuration window whose DataContext is a
 * SwitchChannelConfigurationViewModel. Cancel and OK store the outcome in the view model's
 * DialogResult before closing, and the unassign buttons and channel-type combo boxes forward their
 * changes to the view model. OK closes the window only while the view model reports that the
 * changes can be applied; otherwise it shows an error and the window stays open.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Interaction logic for SwitchChannelConfigurationDialog.xaml
    /// </summary>
    public partial class SwitchChannelConfigurationDialog : BaseWindow
    {
        internal SwitchChannelConfigurationViewModel ViewModel => DataContext as SwitchChannelConfigurationViewModel;

        /// <summary>
        /// Create a dialog
        /// </summary>
        /// <param name="viewModel">View model</param>
        public SwitchChannelConfigurationDialog(SwitchChannelConfigurationViewModel viewModel)
        {
            // DataContext is set before InitializeComponent so the XAML bindings find the view
            // model when they are created.
            DataContext = viewModel;
            InitializeComponent();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.DialogResult = false;
            Close();
        }

        private void Ok_OnClick(object sender, RoutedEventArgs e)
        {
            // True when the device's configured topology still matches the one captured when the
            // view model was built, or when the device no longer has one.
            if (ViewModel.CanApplyChannelChanges)
            {
                ViewModel.DialogResult = true;
                Close();
            }
            else
            {
                ShowCannotCloseError();
            }
        }

        private void ShowCannotCloseError()
        {
            NIMessageBox.Show(new MessageBoxShowOptions
            {
                MessageBoxText = LocalizedStrings.ChannelConfigurationDialog_TopologyHasChangedError,
                Caption = LocalizedStrings.ChannelConfigurationDialog_TopologyHasChangedError_Caption,
                Button = NIMessageBoxButton.OK,
                MinWidth = 300
            });
        }

        private void OnUnassignSourceChannelsButtonClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.UnassignSourceChannels();
        }

        private void OnUnassignRoutingChannelsButtonClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.UnassignRoutingChannels();
        }

        private void ChannelTypeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A first selection, with nothing removed, does not count as a user edit.
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
            {
                ViewModel.HasChanges = true;
                // Re-raises change notifications for CanUnassignSourceChannels and
                // CanUnassignRoutingChannels, so the unassign buttons update.
                ViewModel.OnChannelTypeChanged();
            }
        }
    }
}
