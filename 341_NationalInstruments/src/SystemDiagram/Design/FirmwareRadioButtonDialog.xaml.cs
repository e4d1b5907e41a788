/*
 * Modal window that lets the user choose a firmware update either by version or by browsing for a
 * file, reading both choices from the view model bound as its data context. Callers use Show to
 * open it under an owner window, then read SelectedVersionOrFile and ShouldUpdateByVersion; the
 * Update and Cancel handlers set the result that Show returns.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.FuseControls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    internal partial class FirmwareRadioButtonDialog : BaseWindow
    {
        public FirmwareRadioButtonDialog(string deviceAlias, FirmwareRadioButtonDialogViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = ViewModel;
            // Uses a generic caption when the alias is null or empty, otherwise formats the alias
            // into the title.
            Title = string.IsNullOrEmpty(deviceAlias)
                ? LocalizedStrings.FirmwareCommands_UpdateFirmwareMessageCaption
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareDialog_UpdateFirmwareTitle, deviceAlias);
            viewModel.InitializeMessageText();
        }

        public bool ShouldUpdateByVersion => ViewModel.IsVersionRadioButtonSelected;

        public bool? Show(Window ownerWindow)
        {
            Owner = ownerWindow;
            return ShowDialog();
        }

        private void Update_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private FirmwareRadioButtonDialogViewModel ViewModel { get; }

        public string SelectedVersionOrFile
        {
            get
            {
                if (ViewModel.IsVersionRadioButtonSelected)
                {
                    return ViewModel.SelectedVersion;
                }

                if (ViewModel.IsBrowseRadioButtonSelected)
                {
                    return PathSelector.FormattedPath;
                }

                // Reached when neither radio button is selected, so callers get the same empty
                // string as for a cancelled dialog.
                return string.Empty;
            }
        }
    }
}
