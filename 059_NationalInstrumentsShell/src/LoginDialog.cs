using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// A window that handles logging in the user to the service.
	/// </summary> 
	[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
	public partial class LoginDialog : BaseWindow, INotifyPropertyChanged, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Preference keys under which the user name and token persist between sessions; renaming
		/// them abandons values already saved.
		/// </summary>
		private const string UsernamePreferenceKey = "LoginRememberMeUsername";
		private const string RememberMeTokenPreferenceKey = "LoginRememberMeToken";
		
		private AuthServiceClient _authClient;
		private Credentials _credentials;
		private string _rememberMeToken;
		/// <summary>
		/// Null until the first GoToState, so a close attempted before Loaded with RequireLogin set
		/// is cancelled.
		/// </summary>
		private string _currentState;
		private string _previousState = LoginStates.LoginInitialized;
		private string _username = string.Empty;
		private string _password = string.Empty;
		private bool _rememberMe;

		/// <summary>
		/// Each value must equal a VisualState x:Name in the XAML, because GoToState passes it
		/// straight to VisualStateManager.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", 
			Justification = "The login states are used in XAML - keep them as consts since they're values for VSM")]
		private class LoginStates
		{
			/// <summary>Value "_LoginInitializingState".</summary>
			public const string LoginInitializing = "_LoginInitializingState";
			/// <summary>Value "_AutoLoggingInState".</summary>
			public const string AutoLoggingIn = "_AutoLoggingInState";
			/// <summary>Value "_LoginInitializedState".</summary>
			public const string LoginInitialized = "_LoginInitializedState";
			/// <summary>Value "_LoggingInState".</summary>
			public const string LoggingIn = "_LoggingInState";
			/// <summary>Value "_LoginFailedState".</summary>
			public const string LoginFailed = "_LoginFailedState";
			/// <summary>Value "_InformLoginRequiredState".</summary>
			public const string InformLoginRequired = "_InformLoginRequiredState";
			/// <summary>Value "_LoginFailedBadCredentialsState".</summary>
			public const string LoginFailedBadCredentials = "_LoginFailedBadCredentialsState";
		}

		/// <summary>
		/// Gets/sets the composition host for use of the login dialog.
		/// </summary> 
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Gets/sets the link provider which will be used to obtain forgot password/create account links.
		/// </summary> 
		[Import(AllowDefault = true)]
		public IProvideLinks LinkProvider { get; set; }

		/// <summary>
		/// Gets/sets the service state which provides the services URI. This information is needed by the authentication client.
		/// </summary> 
		[Import(AllowDefault = true)]
		public ServiceState ServiceState { get; set; }

		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK",
			Justification = "Consistent with existing dialog, renaming would break user configuration.")]
		/// <summary>
		/// Gets a value indicating if the dialog completed successfully.
		/// </summary> 
		public bool DialogOK { get; private set; }

		/// <summary>
		/// Gets the user's supplied credentials.
		/// </summary> 
		public Credentials Credentials
		{
			get { return _credentials; }
		}

		/// <summary>
		/// Gets/sets if the user must successfully log in before closing the dialog.
		/// </summary> 
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		public bool RequireLogin
		{
			get; set;
		}

		/// <summary>
		/// Gets the username entered by the user.
		/// </summary> 
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Username")]
		public string Username
		{
			get { return _username; }
			set
			{
				_username = value;
				NotifyPropertyChanged("Username");
			}
		}

		/// <summary>
		/// Gets the password entered by the user.
		/// </summary> 
		public string Password
		{
			get { return _password; }
			set
			{
				_password = value;
				NotifyPropertyChanged("Password");
			}
		}

		/// <summary>
		/// Gets whether the user has requested to remember their credentials.
		/// </summary> 
		public bool RememberMe
		{
			get { return _rememberMe; }
			set
			{
				_rememberMe = value;
				NotifyPropertyChanged("RememberMe");
			}
		}

		/// <summary>
		/// Constructs a login dialog.
		/// </summary> 
		public LoginDialog()
		{
			InitializeComponent();
			((BindingHelper)this.FindResource("self")).Value = this;
			KeyUp += LoginDialog_KeyUp;
			Loaded += LoginDialog_Loaded;
			Closing += LoginDialog_Closing;    
			
			// When a text box or password box receive focus, select any text already in the box.
			_UsernameBox.GotFocus += OnTextBoxGotFocus;
			_PasswordBox.GotFocus += OnPasswordBoxGotFocus;

			// A saved token turns RememberMe on, so Loaded will try automatic sign-in unless
			// Initialize(true) clears it first.
			string username = PreferencesHelper.GetPreference<string>(typeof(LoginDialog), UsernamePreferenceKey, string.Empty);
	    	_rememberMeToken = PreferencesHelper.GetPreference<string>(typeof(LoginDialog), RememberMeTokenPreferenceKey, string.Empty);
            if (!string.IsNullOrEmpty(username)) 
            {
                Username = username;
            }
			if (!string.IsNullOrEmpty(_rememberMeToken))
			{
				RememberMe = true;
			}
		}

		private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
		{
			var textBox = e.OriginalSource as TextBox;
			if (textBox != null)
			{
				textBox.SelectAll();
			}
		}

		private void OnPasswordBoxGotFocus(object sender, RoutedEventArgs e)
		{
			var passwordBox = e.OriginalSource as PasswordBox;
			if (passwordBox != null)
			{
				passwordBox.SelectAll();
			}
		}

		/// <summary>
		/// Initialize the login dialog to reflect the available login links
		/// and attempt auto login.
		/// </summary>
		/// <param name="forceNewCredentials">If true, force the user to supply new login credentials.</param>
		public void Initialize(bool forceNewCredentials)
		{
			// Call before the window loads, since Loaded decides on auto sign-in from the token
			// and RememberMe.
			if (forceNewCredentials)
			{
				// Forget RememberMe credentials.
				PreferencesHelper.ClearPreference(typeof(LoginDialog), RememberMeTokenPreferenceKey);
				_rememberMeToken = string.Empty;
				RememberMe = false;
			}
		}

        /// <summary>
        /// Clears any saved user preferences for logging in to the service.
        /// </summary>
        public static void ClearAllSavedCredentials()
        {
        	PreferencesHelper.ClearPreference(typeof(LoginDialog), UsernamePreferenceKey);
        	PreferencesHelper.ClearPreference(typeof(LoginDialog), RememberMeTokenPreferenceKey);
        }
        
		private void LoginDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// Detached so a later Loaded doesn't reload links or repeat the auto sign-in.
			Loaded -= LoginDialog_Loaded;

			if (LinkProvider != null)
			{
				if (!LinkProvider.LinksAvailable)
				{
					GoToState(LoginStates.LoginInitializing);
					LinkProvider.LoadLinks(
						Dispatcher, 
						(bool success) => {
							// Sign-in continues even if links fail to load; the hyperlinks are
							// then left without addresses.
							if (success) { InitializeLinks(); }
							OnLoginInitialized();
                }
					);
				}
				else
				{
					InitializeLinks();
					OnLoginInitialized();
				}
			}
			else
			{
				OnLoginInitialized();
			}
		}

		private void LoginDialog_Closing(object sender, CancelEventArgs e)
		{
			if (RequireLogin)
			{
				// While the sign-in form is showing, a close attempt switches to the "must log in"
				// panel instead.
				if (_currentState == LoginStates.LoginInitialized || _currentState == LoginStates.LoginFailedBadCredentials)
				{
					GoToState(LoginStates.InformLoginRequired);
				}

				// Only the failure panel or a completed dialog may close; during an attempt in
				// progress the close is cancelled without a state change.
				if (_currentState != LoginStates.LoginFailed && !DialogOK)
				{
					e.Cancel = true;
				}
			}

			if (!e.Cancel)
			{
				// Runs on every close that isn't cancelled, failed ones included, so the stored
				// token follows the current RememberMe choice.
				Save();

				// Prevents the busy indicators from continuing to spin after closing the dialog. 
				_initProgressBar.IsIndeterminate = false;
				_autoLogInProgressBar.IsIndeterminate = false;
			}
		}
		
		private void LoginDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				if (_currentState == LoginStates.LoginFailed)
				{
					DialogOK = true;
					Close();
					e.Handled = true;
				}
				else if (_currentState == LoginStates.LoginInitialized || _currentState == LoginStates.LoginFailedBadCredentials)
				{
					// Copies the boxes directly, because a TwoWay TextBox binding in Silverlight
					// updates its source only when focus leaves.
					Username = _UsernameBox.Text;
					Password = _PasswordBox.Password;
					OnLogin(null, null);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Called after all Host imports have been satisfied.
		/// </summary> 
		public void OnImportsSatisfied()
		{
			// The auth client exists only once imports are satisfied, so the dialog must be
			// created through the composition host before sign-in runs.
			_authClient = new AuthServiceClient(ServiceState);
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Explicit casting calls the correct ServiceComplete overload.")]
		private void OnLoginInitialized()
		{
			if (RememberMe && !string.IsNullOrEmpty(_rememberMeToken))
			{
				GoToState(LoginStates.AutoLoggingIn);
				_credentials = Credentials.CreateFromRememberMeToken(_rememberMeToken);
				// The cast picks the ServiceComplete overload of LoginAsync.
				_authClient.LoginAsync(_credentials, RememberMe, Dispatcher,
					(ServiceComplete<Session>)((Session session, Exception error) =>
					{
						if (error != null) 
						{
							if (error is ServiceException)
							{
								ErrorCode errorCode = ((ServiceException)error).ErrorCode;
								// A rejected or expired token drops to the manual form and is
								// removed from preferences; any other error shows the failure
								// panel.
								if (errorCode == ErrorCode.InvalidUserNameOrPassword ||	// Server response if RememberMe is invalid.
									errorCode == ErrorCode.ExpiredSession)				// Server response if RememberMe is expired.
								{
									// Null makes Save clear the stored token even though
									// RememberMe stays checked.
									_rememberMeToken = null;
									// Invalid rememberMeToken, continue with manual login.
									PreferencesHelper.ClearPreference(typeof(LoginDialog), RememberMeTokenPreferenceKey);
									GoToState(LoginStates.LoginInitialized);
									return;
								}
							}
							GoToState(LoginStates.LoginFailed);
							return;
						}

						DialogOK = true;
						Close();
					}));
			}
			else
			{
				GoToState(LoginStates.LoginInitialized);
			}
		}

		private void InitializeLinks()
		{
			_ResetPasswordLink.NavigateUri = LinkProvider.GetLink("uibuilder-2010-pw-reset");
			_CreateAccountButton.NavigateUri = LinkProvider.GetLink("uibuilder-2010-manage-account");
			_StatusPageLink.NavigateUri = LinkProvider.GetLink("uibuilder-2010-hosted-services-status");
		}

		private void GoToState(string state)
		{
			// Recorded so OnOK can leave the "must log in" panel for the state shown before it.
			_previousState = _currentState;
			_currentState = state;
			VisualStateManager.GoToState(this, state, true);
			switch (state)
			{
				case LoginStates.LoginInitialized:
					// Focuses the password box when a user name is already known, from preferences
					// or earlier typing.
					if (string.IsNullOrEmpty(_username))
					{
						_UsernameBox.Focus();
					}
					else
					{
						_PasswordBox.Focus();
					}
				break;
				case LoginStates.LoginFailedBadCredentials:
					_PasswordBox.Focus();
				break;
				case LoginStates.LoginFailed:
					_LoginFailedOKButton.Focus();
				break;
				case LoginStates.InformLoginRequired:
					_InformLoginRequiredOKButton.Focus();
				break;
			}
		}
		
		private void OnReturnToLogin(object sender, RoutedEventArgs e)
		{
			GoToState(LoginStates.LoginInitialized);
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Explicit casting calls the correct ServiceComplete overload.")]
		private void OnLogin(object sender, RoutedEventArgs e)
		{
			// Ignores a second submission while a request is outstanding.
			if (_currentState != LoginStates.LoggingIn)
			{
				GoToState(LoginStates.LoggingIn);
				_credentials = Credentials.CreateFromUsernamePassword(Username, Password);
				_authClient.LoginAsync(_credentials, RememberMe, Dispatcher,
					(ServiceComplete<Session>)((Session session, Exception error) =>
					{
						if (error != null)
						{
							if (error is ServiceException)
							{
								ErrorCode errorCode = ((ServiceException)error).ErrorCode;
								if (errorCode == ErrorCode.InvalidUserNameOrPassword || // Server response if username/password is invalid.
									errorCode == ErrorCode.ExpiredSession)				// Server response if RememberMe is expired.
								{
									// Bad credentials keep the form visible with the error text
									// and focus on the password.
									GoToState(LoginStates.LoginFailedBadCredentials);
									return;
								}
							}

							GoToState(LoginStates.LoginFailed);
							return;
						}

						// The token is kept only when RememberMe is on and the server returned
						// one; otherwise the earlier value stays and Save decides.
						if (RememberMe && !string.IsNullOrEmpty(session.RememberMeToken))
						{
							// Only save the RememberMeToken; the password doesn't need to be stored.
							_rememberMeToken = session.RememberMeToken;
						}

						DialogOK = true;
						Close();
					}));
			}
		}

		private void OnOK(object sender, RoutedEventArgs e)
		{
			// Both OK buttons route here; on the failure panel DialogOK is set even though no
			// session was made.
			if (_currentState == LoginStates.LoginFailed)
			{
				DialogOK = true;
				Close();
			}
			else if (_currentState == LoginStates.InformLoginRequired)
			{
				GoToState(_previousState);
			}
		}

		/// <summary>
		/// Save any user preferences for logging in to the service.
		/// </summary> 
		public void Save()
        {
            // An empty box leaves the previously saved user name in place.
            if (!string.IsNullOrEmpty(Username))
            {
                PreferencesHelper.SetPreference(typeof(LoginDialog), UsernamePreferenceKey, Username);
            }

			if (RememberMe && !string.IsNullOrEmpty(_rememberMeToken))
            {
                PreferencesHelper.SetPreference(typeof(LoginDialog), RememberMeTokenPreferenceKey, _rememberMeToken);
            }
            else
            {
                PreferencesHelper.ClearPreference(typeof(LoginDialog), RememberMeTokenPreferenceKey);
            }
        }

		#region INotifyPropertyChanged

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods")]
		/// <summary>
		/// An event that notifies clients that a property value has changed.
		/// </summary> 
		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propertyName)
		{
			// Local copy so a handler removed on another thread can't become null between the test
			// and the call.
			var eventHandler = PropertyChanged;
			if (eventHandler != null)
			{
				eventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}
