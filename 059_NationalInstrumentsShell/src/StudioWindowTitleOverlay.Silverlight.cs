using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ShellControls;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.Projects;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Provides a user control that will display over the top right of the Shell.
    /// User needs to set the ServiceState property for this user control to have full functionality.
    /// </summary>
    public partial class StudioWindowTitleOverlay : UserControl
    {
        #region _serviceStateProperty :

        /// <summary>
        /// Backing field to the ServiceState property.  
        /// User needs to have this property for some functionality
        /// </summary>
        public ServiceState ServiceState
        {
            // The cast with as yields null rather than throwing when no state has been set.
            get { return GetValue(_serviceStateProperty) as ServiceState; }
            set { SetValue(_serviceStateProperty, value); }
        }

        /// <summary>
        /// Backing dependency property for the ServiceState property
        /// </summary>
        private static readonly DependencyProperty _serviceStateProperty = DependencyProperty.Register(
            "ServiceState", typeof(ServiceState), typeof(StudioWindowTitleOverlay), new PropertyMetadata(null));

        #endregion
        #region _studioWindow Field :

        /// <summary>
        /// StudioWindow instance. Set from the DataContext and initialized during the Loaded event.
        /// </summary>
        private StudioWindow _studioWindow;
        #endregion
        #region _linkProvider Field :

        private IProvideLinks _linkProvider;
        #endregion

        #region Constructor :
        /// <summary>
        /// Constructor
        /// </summary>
        public StudioWindowTitleOverlay()
        {
            InitializeComponent();
            Loaded += StudioWindowTitleOverlay_Loaded;
        }
        #endregion

        #region SetStudioWindow Method :
        /// <summary>
        /// Helper method to set the _studioWindow field from the DataContext.
        /// </summary>
        private void SetStudioWindow()
        {
            // The "self" BindingHelper resource is declared in the XAML; pointing it at this
            // control lets bindings reach it. This is repeated on every call.
            var binding = this.FindResource("self") as BindingHelper;
            binding.Value = this;

            // Resolves the window once; later calls reuse it, so a changed DataContext is not
            // picked up after the first success.
            if (_studioWindow == null)
            {
                if (DataContext is BindingHelper)
                    _studioWindow = (DataContext as BindingHelper).Value as StudioWindow;

                if (_studioWindow != null)
                {
                    // A ServiceState set from outside wins over the exported one.
                    if (ServiceState == null)
                        ServiceState = _studioWindow.Host.GetExportedValueOrDefault<ServiceState>();
                   
                    // Links are wired only when a ServiceState exists, and only once, so
                    // LinksUpdated is never subscribed twice.
                    if (_linkProvider == null && ServiceState != null)
                    {
                        _linkProvider = _studioWindow.Host.GetExportedValueOrDefault<IProvideLinks>();
                        if (_linkProvider != null)
                        {
                            _linkProvider.LinksUpdated += OnLinksUpdated;
                        }
                    }
                }
            }
        }
        #endregion

        private void OnLinksUpdated(object sender, EventArgs e)
        {
            _helpLink.NavigateUri = _linkProvider.HelpLink;
            // Both links update together, so either stays unset until the provider first raises
            // LinksUpdated.
            _usernameLink.NavigateUri = _linkProvider.GetLink("uibuilder-2010-account-portal");
        }

        #region StudioWindowTitleOverlay_Loaded Event :
        /// <summary>
        /// Sets the value for _studioWindow upon load.
        /// </summary>
        private void StudioWindowTitleOverlay_Loaded(object sender, RoutedEventArgs e)
        {
            // Resolution may fail here if DataContext is not yet set; the click handlers retry
            // before acting.
            SetStudioWindow();
        }
        #endregion

        #region OnLogin Event :
        /// <summary>
        /// When the user clicks the login link, a LoginDialog will be opened in context.
        /// </summary>
        private void OnLogin(object sender, RoutedEventArgs e)
        {
            // Retried in case the Loaded attempt came before the DataContext was available.
            SetStudioWindow();
            if (_studioWindow != null)
            {
                var loginDialog = _studioWindow.Host.CreateInstance<LoginDialog>();
                loginDialog.ShowModal(_studioWindow.Host.GetExportedValue<IUserInterface>().ActiveRootVisual, null, null);
            }
        }
        #endregion
        #region OnLogout Event :
        /// <summary>
        /// When the user clicks the logout, we will call the logout on the AuthService and show the LoginDialog.
        /// We also set all of the username/passwords to blank for the user.
        /// </summary>
        private void OnLogout(object sender, RoutedEventArgs e)
        {
            SetStudioWindow();
            if (_studioWindow != null)
            {
                // Extract the code we need to execute after closing the project
                Action logout = () =>
                {
                    // Set the authentication cookie location back to the default
                    // so that a stale cookie is not left behind when we logout
                    LoginDialog.ClearAllSavedCredentials();

                    var serviceState = ServiceState;
                    if (serviceState != null)
                    {
                        var authService = new AuthServiceClient(serviceState);
                        if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                        {
                            // Out of browser no login dialog follows the logout; the dialog is
                            // shown only in the browser case below.
                            authService.LogoutAsync(_studioWindow.Dispatcher, null);
                        }
                        else
                        {
                            authService.LogoutAsync(_studioWindow.Host.Dispatcher,
                                (bool logoutSuccess, Exception logoutError) =>
                                {
                                    // whether we log out or not, we want to re-log
                                    var loginDialog = _studioWindow.Host.CreateInstance<LoginDialog>();
                                    loginDialog.RequireLogin = true;
                                    loginDialog.ShowModal(
                                        _studioWindow.Host.GetExportedValue<IUserInterface>().ActiveRootVisual, null, null);
                                });
                        }
                    }
                };

                // In case we have an open project, close it first
                var documentService = _studioWindow.Host.GetExportedValue<IDocumentManager>();
                var showProjectWarning = false;
                // Out of browser, the close-project prompt appears only for a project stored
                // through RalneLorStorageManager; in the browser it always appears.
                if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                {
                    showProjectWarning = (documentService.ActiveProject != null &&
                                          !string.IsNullOrEmpty(documentService.ActiveProject.StoragePath) &&
                                          documentService.ActiveProject.StorageManager is RalneLorStorageManager);
                }
                else
                {
                    showProjectWarning = true;
                }

                if (showProjectWarning)
                {
                    // If closing is refused or fails, logout is skipped entirely and the
                    // credentials stay in place.
                    documentService.CloseProject(true, (bool success) =>
                    {
                        if (success)
                        {
                            // Log out afterwards to clear any user-unknown data
                            logout();
                        }
                        // otherwise, ignore logging out
                    });
                }
                else
                {
                    logout();
                }
            }
        }
        #endregion
        #region OnSubmitFeedback Event :
        /// <summary>
        /// Open the feedback popup in the corner.
        /// </summary>
        private void OnSubmitFeedback(object sender, RoutedEventArgs e)
        {
            SetStudioWindow();
            if (_studioWindow != null)
            {
                var popup = _studioWindow.Host.CreateInstance<SubmitFeedbackPopup>();
                var popupOverlay = _studioWindow.ShowPopup(popup, _studioWindow, Placement.TopRight);
                // The popup needs its overlay to close itself from its Close button.
                popup.PopupOverlay = popupOverlay;
            }
        }
        #endregion
    }
}
