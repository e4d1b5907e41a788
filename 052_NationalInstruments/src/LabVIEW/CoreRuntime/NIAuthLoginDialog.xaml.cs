/*
 * Code-behind for a WPF login window that is its own DataContext and raises PropertyChanged for
 * CanSubmit, which is true only while the username box is non-empty. Submitting with Enter or the
 * login handler runs the login on a thread-pool thread and marshals the result back to the
 * dispatcher. Success sets DialogOK and closes the window, while failures show a message and leave
 * it open. Cancel switches to a second panel, where Continue closes with no result and Abort also
 * sets ShouldAbort. Callers read DialogOK, LastLoginResult and ShouldAbort after the window
 * closes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using ni.auth.client;

using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    [SuppressMessage("Microsoft.Naming",
                     "CA1726:UsePreferredTerms",
                     MessageId="Login",
                     Justification="TODO")]
    public partial class NIAuthLoginDialog : BaseWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Makes the initial focus choice happen once, on the first Loaded.
        /// </summary>
        private bool _hasFocused = false;
        /// <summary>
        /// Blocks overlapping login requests. It is set on the UI thread in OnLogin and cleared on
        /// the worker thread in DoLogin.
        /// </summary>
        private bool _loggingIn = false;
        private INIAuthSessionOperations _niAuth = null;
        private RunContext _runContext = null;
        private bool _canSubmit;
        /// <summary>
        /// Passed as the last argument to Login on every attempt.
        /// </summary>
        private bool _isRelogin = false;

        /// <summary>
        /// Set only when a login returns OK with no exception.
        /// </summary>
        [SuppressMessage("Microsoft.Naming",
                         "CA1709:IdentifiersShouldBeCasedCorrectly",
                         MessageId="OK",
                         Justification="TODO")]
        public bool DialogOK { get; private set; }

        /// <summary>
        /// Holds the most recent attempt. It is null before any attempt, or after an attempt whose
        /// call threw.
        /// </summary>
        [SuppressMessage("Microsoft.Naming",
                         "CA1726:UsePreferredTerms",
                         MessageId="Login",
                         Justification="TODO")]
        public LoginCompletedEventArgs LastLoginResult { get; private set; }

        [SuppressMessage("Microsoft.Performance",
                         "CA1811:AvoidUncalledPrivateCode",
                         Justification = "TODO")]
        public bool ShouldAbort { get; private set; }

        /// <summary>
        /// The setter raises PropertyChanged, so bindings against this DataContext update.
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return _canSubmit;
            }
            private set
            {
                _canSubmit = value;
                NotifyPropertyChanged(@"CanSubmit");
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
                         "LRE003:EventsHaveProtectedEventRaiserMethods",
                         Justification = "TODO")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        [SuppressMessage("Microsoft.Naming",
                         "CA1702:CompoundWordsShouldBeCasedCorrectly",
                         MessageId="username",
                         Justification="TODO")]
        [SuppressMessage("Microsoft.Naming",
                         "CA1704:IdentifiersShouldBeSpelledCorrectly",
                         MessageId="Relogin",
                         Justification="TODO")]
        public NIAuthLoginDialog(RunContext runContext, INIAuthSession session, string username, string title, string prompt, bool isRelogin)
        {
            // Runs before the null check, so the controls exist before any exception can be
            // thrown. The session must also implement INIAuthSessionOperations, because of the
            // cast below.
            InitializeComponent();

            if (session == null)
                throw new ArgumentNullException(@"session");

            this.LastLoginResult = null;

            _runContext = runContext;
            _niAuth = (INIAuthSessionOperations)session;
            _isRelogin = isRelogin;
            DataContext = this;

            UsernameBox.Text = username;
            // Sets CanSubmit from the prefilled username before any typing happens.
            ValidateInputFields();

            if (! String.IsNullOrEmpty(title))
                this.Title = title;
            else
                this.Title = "Login";

            DialogPrompt.Text = prompt;

            this.KeyDown += OnKeyDown;
            this.Loaded += OnLoaded;
            this.Closing += OnClosing;

            UsernameBox.GotFocus += OnUsernameFocus;
            PasswordBox.GotFocus += OnPasswordFocus;
            UsernameBox.TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Blanks both fields on close, so entered credentials do not stay in the controls.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UsernameBox.Text = String.Empty;
            PasswordBox.Password = String.Empty;
        }

        private void OnTextChanged(object sender, RoutedEventArgs e)
        {
            ValidateInputFields();
        }

        /// <summary>
        /// Only the username is required; an empty password can be submitted.
        /// </summary>
        private void ValidateInputFields()
        {
            CanSubmit = ! String.IsNullOrEmpty(UsernameBox.Text);
        }

        private void OnUsernameFocus(object sender, RoutedEventArgs e)
        {
            UsernameBox.SelectAll();
        }

        private void OnPasswordFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox.SelectAll();
        }

        /// <summary>
        /// Focuses the password box when a username is prefilled, as in renewal, and the username
        /// box otherwise.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!_hasFocused)
            {
                if (String.IsNullOrEmpty(UsernameBox.Text))
                {
                    UsernameBox.Focus();
                }
                else
                {
                    PasswordBox.Focus();
                }
                _hasFocused = true;
            }
        }

        /// <summary>
        /// Enter goes through the same guarded path as the login button.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                OnLogin(sender, e);
            }
        }

        /// <summary>
        /// Status and error text are mutually exclusive; setting one clears the other.
        /// </summary>
        private void SetStatus(string message)
        {
            Status.Text    = message;
            Error.Text = String.Empty;
        }

        private void SetError(string message)
        {
            Error.Text     = message;
            Status.Text    = String.Empty;
        }

        /// <summary>
        /// Reads the credentials on the UI thread before queuing, because the worker thread cannot
        /// access WPF controls.
        /// </summary>
        private void OnLogin(object sender, RoutedEventArgs e)
        {
            if (!_loggingIn && CanSubmit)
            {
                _loggingIn = true;
                this.SetStatus(@"Logging in...");

                string username = UsernameBox.Text;
                string password = PasswordBox.Password;

                ThreadPool.QueueUserWorkItem(obj => DoLogin(username, password));
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The result is stored first, then UI work is posted back to
        /// the dispatcher.
        /// </summary>
        private void DoLogin(string username, string password)
        {
            LoginCompletedEventArgs loginResult = null;
            try
            {
                loginResult = _niAuth.Login(_runContext, username, password, _isRelogin);
            }
            catch (Exception)
            {
                // A call that throws is reported like a null result.
                loginResult = null;
            }
            _loggingIn = false;
            this.LastLoginResult = loginResult;

            Dispatcher.BeginInvoke(()=>
                {
                    String errorMessage = String.Empty;

                    if (loginResult != null)
                    {
                        // Success is the only outcome that closes the window from here.
                        if ((loginResult.Error == null) && (loginResult.Code == HttpStatusCode.OK))
                        {
                            this.DialogOK = true;
                            Close();
                            return;
                        }
                        else if (loginResult.Code == HttpStatusCode.Unauthorized
                                || loginResult.Code == HttpStatusCode.Forbidden
                                || loginResult.Code == HttpStatusCode.BadRequest)
                        {
                            errorMessage = "Invalid username or password.";
                            // For rejected credentials, only the password is cleared and
                            // refocused, so the username can be kept.
                            PasswordBox.Password = String.Empty;
                            PasswordBox.Focus();
                        }
                    }

                    // Covers a null result and every other status, such as 500.
                    if (String.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = "Login failed (server error or server unavailable).";
                    }

                    SetError(errorMessage);
                });
        }

        /// <summary>
        /// Does not close the window. It swaps to the cancelled panel, where Continue or Abort
        /// decides.
        /// </summary>
        [SuppressMessage("Microsoft.Performance",
                         "CA1811:AvoidUncalledPrivateCode",
                         Justification = "TODO")]
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            MainPanel.Visibility = Visibility.Collapsed;
            CancelledPanel.Visibility = Visibility.Visible;
            ContinueButton.Focus();
        }

        [SuppressMessage("Microsoft.Performance",
                         "CA1811:AvoidUncalledPrivateCode",
                         Justification = "TODO")]
        private void OnContinue(object sender, RoutedEventArgs e)
        {
            // Closes with DialogOK and ShouldAbort both false, so the caller reports a cancel or
            // the last failure.
            Close();
        }

        [SuppressMessage("Microsoft.Performance",
                         "CA1811:AvoidUncalledPrivateCode",
                         Justification = "TODO")]
        private void OnAbort(object sender, RoutedEventArgs e)
        {
            // Set before Close so the waiting caller sees it once the wait handle is signaled.
            this.ShouldAbort = true;
            Close();
        }
    }
}
