/*
 * Shows the firmware version dialog for a device. It binds the window to its view model and uses
 * the device alias in the title when one is given. The Update button closes it with true and
 * Cancel with false, and the caller then reads SelectedVersion.
 */
using NationalInstruments.Core;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for FirmwareVersionDialog.xaml
    /// </summary>
    internal partial class FirmwareVersionDialog : BaseWindow
    {
        public FirmwareVersionDialog(string deviceAlias, FirmwareVersionDialogViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = ViewModel;
            Title = string.IsNullOrEmpty(deviceAlias)
                ? NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareCommands_UpdateFirmwareMessageCaption
                : string.Format(CultureInfo.CurrentCulture,
                    NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareDialog_UpdateFirmwareTitle, deviceAlias);
            // The message is built after the data context is set, and it relies on the selection
            // the view model made in its constructor.
            viewModel.InitializeMessageText();
        }

        public bool? ShowDialog(Window ownerWindow)
        {
            Owner = ownerWindow;
            // Owner is set first, so the modal dialog belongs to the caller's window.
            return ShowDialog();
        }

        /// <summary>
        /// This reads the view model's current selection, so it gives the user's choice once the
        /// dialog has closed.
        /// </summary>
        public string SelectedVersion => ViewModel.SelectedVersion;

        private FirmwareVersionDialogViewModel ViewModel { get; }

        private void Update_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Cancel_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
