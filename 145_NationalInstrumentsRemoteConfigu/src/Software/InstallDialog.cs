using System;
using System.Linq;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;
using System.ComponentModel;
using System.Windows.Controls;
using NationalInstruments.RemoteConfiguration.Wpf.Software;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Interaction logic for InstallDialog.xaml
    /// </summary>
    public partial class InstallDialog : DialogBase, IDialogWithNumericResult
    {
        private bool _cleanupStarted;
        private bool _cleanupFinished;

        internal InstallDialog(InstallViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();

            Title = string.Format(CultureInfo.CurrentCulture, LocalizedResources.InstallDialogTitle, viewModel.Hostname, viewModel.IpAddress);
            ErrorHandlerTitle = LocalizedResources.InstallDialog_ErrorTitle;

            ViewModel.MessageBoxFunction = (message, buttonType) => MessageBox.Show(
                    this,
                    message,
                    ErrorHandlerTitle,
                    buttonType);
            ViewModel.CloseRequested += OnCloseRequested;
        }

        internal InstallViewModel ViewModel => DataContext as InstallViewModel;

        public int? HResult
        {
            get { return ViewModel.HResult; }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // A cancel by another handler or a finished cleanup lets the close proceed
            // untouched; the second pass, triggered by setting DialogResult, closes the window.
            if (e.Cancel || _cleanupFinished)
            {
                return;
            }

            // A close attempt while cleanup is still running is held back until it finishes.
            if (_cleanupStarted)
            {
                e.Cancel = true;
                return;
            }

            // The requested result is kept because the first close attempt is cancelled and
            // replayed after cleanup.
            var originalDialogResult = DialogResult ?? false;

            // Don't allow the window to close before we disconnect from the target system
            e.Cancel = true;

            // Prevent the user from closing the window before we disconnect from the target system
            ViewModel.ActiveViewModel.CloseCommand.CanExecute = false;

            _cleanupStarted = true;
            AsyncHelpers.IgnoreAwait(CleanupServerAndTargetAsync(originalDialogResult));
        }

        private async Task CleanupServerAndTargetAsync(bool originalDialogResult)
        {
            // Yielding lets OnClosing return and finish cancelling before cleanup begins.
            await Task.Yield();
            try
            {
                await ViewModel.CleanupAsync();
            }
            catch (SystemConfigurationException e)
            {
                ShowErrorMessage(LocalizedResources.FeedManagement_OperationFailed, e);
                // A failed cleanup always reports a false dialog result.
                originalDialogResult = false;
            }
            finally
            {
                ViewModel.ActiveViewModel.CloseCommand.CanExecute = true;

                // Setting DialogResult closes the window again; _cleanupFinished makes that pass
                // skip cleanup.
                _cleanupFinished = true;
                DialogResult = originalDialogResult;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            ViewModel.CloseRequested -= OnCloseRequested;
            ViewModel.Dispose();
            base.OnClosed(e);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            AsyncHelpers.IgnoreAwait(ShowSoftwareAsync());
        }

        private void OnCloseRequested(object sender, BooleanResultEventArgs e)
        {
            DialogResult = e.Result;
        }

        private async Task ShowSoftwareAsync()
        {
            try
            {
                await ViewModel.InitializeAsync();
            }
            catch (SystemConfigurationException ex)
            {
                // Configuration errors are shown and the dialog closes; any other exception
                // re-enables Close and propagates.
                ErrorHandler?.Invoke(LocalizedResources.InstallDialog_ErrorPrimaryText, ex);
                ViewModel.ActiveViewModel.CloseCommand.CanExecute = true;
                ViewModel.ActiveViewModel.CloseCommand.Execute();
            }
            catch
            {
                ViewModel.ActiveViewModel.CloseCommand.CanExecute = true;
                throw;
            }
        }
    }
}
