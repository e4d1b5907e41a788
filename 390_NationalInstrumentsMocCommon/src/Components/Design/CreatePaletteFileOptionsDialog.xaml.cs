using System;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Dialog that lets the user choose the options of a new palette file.
    /// </summary>
    internal partial class CreatePaletteFileOptionsDialog : BaseWindow
    {
        /// <summary>
        /// Stays null until the user confirms; a null here at close means the dialog was cancelled
        /// or closed another way.
        /// </summary>
        private CreatePaletteFileOptionsDialogResult _result;
        private readonly CreatePaletteFileOptionsDialogViewModel _viewModel;

        /// <summary>
        /// Initializes a new CreatePaletteFileOptionsDialog.
        /// </summary>
        /// <param name="viewModel">The view model of the dialog.</param>
        public CreatePaletteFileOptionsDialog(CreatePaletteFileOptionsDialogViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
        }

        /// <summary>
        /// Gets the result of the dialog.
        /// </summary>
        public CreatePaletteFileOptionsDialogResult PaletteOptionsDialogResult
        {
            get { return _result; }
        }

        /// <inheritdoc />
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Any close without confirmation, including the window close button, yields a
            // cancelled result, so the result is never null after closing.
            if (_result == null)
            {
                _result = _viewModel.CreateResult(true);
            }
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            // The result is set before Close so the OnClosed handler keeps it instead of replacing
            // it with a cancelled one.
            _result = _viewModel.CreateResult(false);
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
