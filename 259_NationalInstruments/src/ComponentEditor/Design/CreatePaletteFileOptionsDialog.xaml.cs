/*
 * Shows a palette-file options dialog bound to the supplied view model and records a result when
 * it closes. Confirm builds the result with CreateResult(false) and closes. Cancel, or any other
 * way of closing, leaves the result unset until OnClosed builds it with CreateResult(true).
 * Callers read PaletteOptionsDialogResult after the window has closed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for CreatePaletteFileOptionsDialog.xaml
    /// </summary>
    public partial class CreatePaletteFileOptionsDialog : BaseWindow
    {
        private CreatePaletteFileOptionsDialogResult _result;
        private readonly CreatePaletteFileOptionsDialogViewModel _viewModel;

        public CreatePaletteFileOptionsDialog(CreatePaletteFileOptionsDialogViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
        }
        public CreatePaletteFileOptionsDialogResult PaletteOptionsDialogResult => _result;


        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            // The result is still null only when the window closed without going through
            // OnConfirm, so a confirmed result is never overwritten here.
            if (_result == null)
            {
                _result = _viewModel.CreateResult(true);
            }
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            _result = _viewModel.CreateResult(false);
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
