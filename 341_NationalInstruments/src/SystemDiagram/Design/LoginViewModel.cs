using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the cached remote system connector and the network resource connector create it
    /// for a system's host name and address; the login dialog strategies show it): the login of a remote system. It
    /// works as LoginDialogViewModel does for a diagram content, for a system known by host name and address: the
    /// action given is run with the host name and the credentials entered, and a failed login keeps it open.
    /// </summary>
    internal class LoginViewModel : INotifyPropertyChanged
    {
        private bool _isBusy;
        private string _state = string.Empty;
        private string _descriptionText = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginViewModel"/> class.
        /// </summary>
        /// <param name="hostname">The host name of the system logged in to.</param>
        /// <param name="address">The system's address.</param>
        /// <param name="actionRequiringCredentials">The action run with the host name, user name and password; it
        /// returns whether it succeeded, or throws <see cref="UnauthorizedAccessException"/> for rejected credentials.</param>
        /// <param name="message">The text shown above the credentials, or empty for the standard one.</param>
        public LoginViewModel(string hostname, string address, Func<string, string, string, Task<bool>> actionRequiringCredentials, string message)
        {
            Verifier.VerifyArgumentIsNotNull(actionRequiringCredentials, nameof(actionRequiringCredentials));
            Hostname = hostname ?? string.Empty;
            Address = address ?? string.Empty;
            ActionRequiringCredentials = actionRequiringCredentials;
            DescriptionText = string.IsNullOrEmpty(message) ? LocalizedStrings.LoginDialog_Description : message;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the dialog should close.</summary>
        public event EventHandler CloseDialog;

        /// <summary>Gets or sets the user name.</summary>
        public string UserName { get; set; } = "admin";

        /// <summary>Gets or sets the password.</summary>
        public string Password { get; set; }

        /// <summary>Gets the host name of the system.</summary>
        public string Hostname { get; }

        /// <summary>Gets the address of the system.</summary>
        public string Address { get; }

        /// <summary>Gets the action run with the credentials.</summary>
        public Func<string, string, string, Task<bool>> ActionRequiringCredentials { get; }

        /// <summary>Gets whether the last login succeeded.</summary>
        public bool DialogResult { get; private set; }

        /// <summary>Gets whether the dialog was closed without a successful login.</summary>
        public bool IsCanceled => !DialogResult;

        /// <summary>Gets the text shown above the credentials.</summary>
        public string DescriptionText
        {
            get { return _descriptionText; }
            private set
            {
                if (_descriptionText != value)
                {
                    _descriptionText = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>Gets whether a login is running.</summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>Gets the state the view styles itself by ("Error" after a failed login).</summary>
        public string State
        {
            get { return _state; }
            private set
            {
                if (_state != value)
                {
                    _state = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Logs in with the credentials entered: on success the dialog closes, else the error is shown and it stays open.
        /// </summary>
        /// <returns>The login.</returns>
        public async Task LogInAsync()
        {
            // A login already running is not interrupted: this one counts as failed.
            var success = false;
            if (!IsBusy)
            {
                IsBusy = true;
                try
                {
                    success = await ActionRequiringCredentials(Hostname, UserName, Password);
                }
                catch (UnauthorizedAccessException)
                {
                    // Rejected credentials: the dialog stays open for another try.
                }
                finally
                {
                    IsBusy = false;
                }
            }

            DialogResult = success;
            if (success)
            {
                CloseDialog?.Invoke(this, EventArgs.Empty);
                return;
            }

            DescriptionText = LocalizedStrings.LoginDialog_ErrorDescription;
            State = "Error";
        }

        private void NotifyPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
