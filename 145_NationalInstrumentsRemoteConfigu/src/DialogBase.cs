using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// The base of the remote-configuration dialogs: shows configuration errors in a message box, runs
    /// <see cref="OnLoaded"/> once the window is loaded, and refuses to close while <see cref="CanClose"/> is false.
    /// </summary>
    public class DialogBase : Window
    {
        public DialogBase()
        {
            ErrorHandler = ShowErrorMessage;
            Loaded += (sender, e) => OnLoaded();
        }

        /// <summary>Gets or sets the title of the error message boxes.</summary>
        public string ErrorHandlerTitle { get; set; }

        /// <summary>Gets or sets what shows an error: its primary text and the exception.</summary>
        public Action<string, SystemConfigurationException> ErrorHandler { get; set; }

        /// <summary>Gets or sets whether the dialog may close now.</summary>
        public bool CanClose { get; set; } = true;

        /// <summary>
        /// The exception's message, or the text of its error code when it has none.
        /// </summary>
        public static string FormatExceptionMessage(SystemConfigurationException exception)
        {
            return !string.IsNullOrEmpty(exception.Message)
                ? exception.Message
                : string.Format(CultureInfo.CurrentCulture, LocalizedResources.ErrorCode, (int)exception.ErrorCode);
        }

        public void ShowErrorMessage(string primaryText, SystemConfigurationException exception)
        {
            MessageBox.Show(this, primaryText + "\n\n" + FormatExceptionDetails(exception), ErrorHandlerTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        protected virtual string FormatExceptionDetails(SystemConfigurationException exception)
        {
            return FormatExceptionMessage(exception);
        }

        protected virtual void OnLoaded()
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel |= !CanClose;
            base.OnClosing(e);
        }
    }

    /// <summary>
    /// The busy indicator of a running step.
    /// </summary>
    public class SpinnerControl : System.Windows.Controls.ProgressBar
    {
        public SpinnerControl()
        {
            IsIndeterminate = true;
        }
    }
}
