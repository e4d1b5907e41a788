using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Lightity wizard window
    /// </summary>
    [ExcludeFromCodeCoverage] //Reason: This layer is for rendering the UI and will be covered by integration tests.
    public partial class WizardWindow
    {
        /// <summary>
        /// Kept settable so the F1 navigation can use a different launcher than the default one
        /// created here.
        /// </summary>
        internal IHyperLinkLauncher HyperLinkLauncher { get; set; } = new HyperLinkLauncher();

        public WizardWindow()
        {
            InitializeComponent();
            // The owner has to be chosen here, before the window is shown; centring on the owner
            // only applies when one was found, otherwise the window centres on the screen.
            WindowStartupLocation =
                SetWindowOwner()
                    ? WindowStartupLocation.CenterOwner
                    : WindowStartupLocation.CenterScreen;
        }
        /// <summary>
        /// Set the current Window owner before the dialog is show
        /// Order of selection 1) default application main window 2) the active window 3) the calling application window
        /// </summary>
        [SuppressMessage("Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "NationalInstruments.LicenseManagement.UI.Common.NativeMethods.GetWindowThreadProcessId(System.IntPtr,System.UInt32@)",
            Justification = "Not using the  result is preferred")]
        private bool SetWindowOwner()
        {
            // 1) try the main application main window 
            if (Application.Current != null
                && Application.Current.MainWindow != null
                && !Application.Current.MainWindow.Equals(this)
                && Application.Current.MainWindow.IsVisible)
            {
                // The main window is skipped when it is this wizard itself or hidden, since a
                // window cannot own itself and a hidden owner would leave the dialog with nothing
                // visible to centre on.
                Owner = Application.Current.MainWindow;
                return true;
            }

            // From here on the owner is a raw Win32 handle, so it is applied through
            // WindowInteropHelper rather than the Owner property.
            var ownerHandle = NativeMethods.GetActiveWindow();

            // 2) check the active window
            if (ownerHandle == IntPtr.Zero)
            {
                //If the active hanler is zero and the Foreground window belongs to the current assembly window, then
                //then we use the foreground handler as it is a valid windows handler of the Current Application
                var foregroundhandle = NativeMethods.GetForegroundWindow();

                //Get Process Ids for both the current process and the process of the window handle
                uint windowProcessId;
                // The return value is ignored because only the process id written to
                // windowProcessId is needed.
                NativeMethods.GetWindowThreadProcessId(foregroundhandle, out windowProcessId);

                // A foreground window belonging to another process is never used as owner.
                if (Process.GetCurrentProcess().Id == windowProcessId)
                {
                    ownerHandle = foregroundhandle;
                }
            }

            // 3) last resort try the application window
            if (ownerHandle == IntPtr.Zero)
            {
                // Refresh drops the cached process information so MainWindowHandle is read fresh
                // instead of returning a stale or zero handle.
                Process.GetCurrentProcess().Refresh();
                ownerHandle = Process.GetCurrentProcess().MainWindowHandle;
            }

            // verify the handler is valid
            if (ownerHandle != IntPtr.Zero)
            {
                new WindowInteropHelper(this).Owner = ownerHandle;

                return true;
            }

            // No usable owner was found, so the caller falls back to centring on the screen.
            return false;
        }

        /// <summary>
        /// Navigate to the help/manual/wiki page for this form when F1 is pressed
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                HyperLinkLauncher.NavigateToUrl(LocalizedResources.LocalizedResources.WizardWindow_IxridexHelpManualOverviewUrl, true);
                // Marking the key handled keeps F1 from also reaching other controls.
                e.Handled = true;   // Prevents other controls from handling key press event
            }
        }
    }
}
