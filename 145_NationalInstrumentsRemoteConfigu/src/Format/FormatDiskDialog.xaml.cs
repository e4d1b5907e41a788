/*
 * Runs a WPF dialog that erases a remote system's disk through a view model and reports the
 * outcome as a numeric result. The public constructor opens a session from an address and
 * credentials and passes it to the internal constructor. That constructor sets the title and data
 * context before InitializeComponent, so the bindings find the view model when the markup loads.
 * The format button starts the operation without awaiting it, closing is blocked while it runs,
 * and the view model is disposed once the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;

namespace NationalInstruments.RemoteConfiguration.Wpf.Format
{
    public partial class FormatDiskDialog : IDialogWithNumericResult
    {
        public FormatDiskDialog(string systemAddress, string username, string password)
            : this(new SystemConfigurationSession(systemAddress, username, password))
        {
        }

        internal FormatDiskDialog(ISystemConfigurationSession session)
        {
            Title = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedResources.FormatDialogTitle, session.Hostname, session.IpAddress);
            ErrorHandlerTitle = LocalizedResources.FormatDialog_ErrorTitle;

            ViewModel = new FormatDiskViewModel(session);
            DataContext = ViewModel;

            InitializeComponent();
        }

        internal FormatDiskViewModel ViewModel { get; private set; }

        public int? HResult
        {
            get
            {
                return ViewModel.HResult;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            ViewModel.Dispose();
            base.OnClosed(e);
        }

        private void FormatButton_Click(object sender, RoutedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(FormatAsync());
        }

        private async System.Threading.Tasks.Task FormatAsync()
        {
            try
            {
                // Closing is blocked for the whole format, and the finally block unblocks it even
                // when the view model's task throws.
                CanClose = false;
                await ViewModel.FormatAsync().ConfigureAwait(true);
            }
            finally
            {
                CanClose = true;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // A null HResult means no format has finished and counts as success. For example,
            // closing before formatting gives true, and a stored code of -5 gives false.
            DialogResult = (HResult ?? 0) == 0;
        }
    }
}
