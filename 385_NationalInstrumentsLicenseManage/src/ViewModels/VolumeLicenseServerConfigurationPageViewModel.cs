/*
 * Drives the page where a user names a volume license server, offering the engine's known servers
 * as choices. Connect first checks the name with the engine, then tries a temporary connection
 * and, on success, reloads the engine and checks out licenses. A successful network activation
 * goes to the results page. A permission failure goes to the groups or custom fields request page,
 * or to the contact admin page when the server offers neither, and any other failure goes to the
 * contact admin page. The temporary connection is disposed on every path except when a permission
 * request model takes it over.
 */
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    internal class VolumeLicenseServerConfigurationPageViewModel : ActivationPageViewModelBase
    {
        private bool _unableToConnect;
        private bool _hasInvalidServerName;
        private string _serverName;
        private ErrorBannerViewModel _errorBanner;
        private readonly IWizardActivationHelper _wizardActivationHelper;

        public VolumeLicenseServerConfigurationPageViewModel(IWizardModel model, ErrorBannerViewModel errorBanner,
            IWizardActivationHelper wizardActivationHelper)
            : base(model)
        {
            _errorBanner = errorBanner; 
            _wizardActivationHelper = wizardActivationHelper;
            ServerNames = new ObservableCollection<string>(LicensingEngine.Servers);
        }

        #region Properties

        /// <summary>
        /// Gets the server name hint text.
        /// </summary>
        public static string ServerNameHint => LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_ServerNameHint;

        /// <inheritdoc />
        public override string SelectionText => LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_SelectionText;

        /// <summary>
        /// Gets or sets a value indicating whether or not the server is able to be connected to.
        /// </summary>
        public bool UnableToConnect
        {
            get => _unableToConnect;
            set
            {
                // Raising ConnectCommand rebuilds the command so that its CanExecute is queried
                // again; the banner is shown only when the flag is set to true.
                _unableToConnect = value;
                OnPropertyChanged(nameof(UnableToConnect));
                OnPropertyChanged(nameof(ConnectCommand));
                if (_unableToConnect)
                {
                    _errorBanner.Show(
                        LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_UnableToConnectString,
                        includesLearnMoreLink: true,
                        learnMoreUrl: LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_LearnMoreUrl);
                }
            }
        }

        /// <summary>
        /// Gets the command for the server configuration's 'Connect' button.
        /// </summary>
        public ICommand ConnectCommand => new RelayCommand(
           async p =>
            {
                await ConnectAsync().ConfigureAwait(true);
            },
           p => (!IsExecutingTask));
        
        /// <summary>
        /// Gets or sets a value indicating whether or not the server name is invalid.
        /// </summary>
        public bool HasInvalidServerName
        {
            get => _hasInvalidServerName;
            set
            {
                _hasInvalidServerName = value;
                OnPropertyChanged(nameof(HasInvalidServerName));
                OnPropertyChanged(nameof(ConnectCommand));
            }
        }

        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        public string ServerName
        {
            get => _serverName;
            set
            {
                // Input is trimmed before comparing, so a value that differs only by surrounding
                // whitespace, such as " srv " when the name is "srv", returns early and keeps the
                // current error flags; any real change clears both flags.
                var newServerName = value.Trim();
                if (_serverName == newServerName)
                {
                    return;
                }

                HasInvalidServerName = false;
                UnableToConnect = false;
                _serverName = newServerName;
            }
        }

        public ObservableCollection<string> ServerNames { get; }
        
        public ErrorBannerViewModel ErrorBanner => _errorBanner;
        #endregion
        
        #region Methods
        public async Task ConnectAsync()
        {
            // While this flag is set, Connect cannot execute. In this class HasInvalidServerName
            // is cleared only by a change of ServerName, so once a name is found invalid, no
            // connection is attempted until the user edits it.
            IsExecutingTask = true;
            InvalidateServerName();
            
            if (!HasInvalidServerName)
            {
                // A null result means no connection could be made, which shows the
                // unable-to-connect banner; otherwise the connection is passed on, and
                // TryCheckoutAndNavigate becomes responsible for disposing it.
                var availableServer = await LicensingEngine.TryConnectToServerAsync(ServerName).ConfigureAwait(true);

                if (availableServer == null)
                {
                    UnableToConnect = true;
                }
                else
                {
                    TryCheckoutAndNavigate(availableServer);
                }
            }
           
            IsExecutingTask = false;
        }

        /// <summary>
        /// Picks the permission request page from what the server exposes, with groups taking
        /// priority over user and computer info. Returns the model that now owns the connection, or
        /// null after navigating to the contact admin page.
        /// </summary>
        private IPermissionRequestModel NavigateToPermissionRequestPage(TemporaryServerConnection server,
            CheckoutResults checkoutResults)
        {
            IPermissionRequestModel permissionRequestModel = null;
            try
            {
                if (server.Server.Groups.Any())
                {
                    permissionRequestModel = new PermissionRequestModel(server);
                    Navigator.NavigateTo(NavigationTarget.PermissionRequestGroupsPage, permissionRequestModel);

                    // Move the instance so the finally block doesn't dispose it.
                    IPermissionRequestModel result = permissionRequestModel;
                    permissionRequestModel = null;
                    return result;
                }

                if (server.Server.UserInfo.Any() || server.Server.ComputerInfo.Any())
                {
                    permissionRequestModel = new PermissionRequestModel(server);
                    Navigator.NavigateTo(NavigationTarget.PermissionRequestCustomFieldsPage, permissionRequestModel);

                    // Move the instance so the finally block doesn't dispose it.
                    IPermissionRequestModel result = permissionRequestModel;
                    permissionRequestModel = null;
                    return result;
                }

                Navigator.NavigateTo(NavigationTarget.ContactAdminPage, new ContactAdminPageModel(server.Server.AdminInfo, checkoutResults));
                return null;
            }
            finally
            {
                // The local is still non-null here only when NavigateTo threw after the model was
                // built, so that model is disposed rather than left open.
                permissionRequestModel?.Dispose();
            }
        }

        private void InvalidateServerName()
        {
            // if the server name is invalid, update the node flag variable
            if (!LicensingEngine.IsValidServerName(ServerName))
            {
                HasInvalidServerName = true;
                _errorBanner.Show(
                    LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_InvalidServerName,
                    includesLearnMoreLink: true,
                    learnMoreUrl: LocalizedResources.LocalizedResources.VolumeLicenseServerConfigurationPage_LearnMoreUrl);
            }
        }
        
        private void TryCheckoutAndNavigate(TemporaryServerConnection server)
        {
            // The local records whether this method still owns the connection. It becomes null
            // only when a permission request model takes the connection over, so the finally block
            // disposes it on every other path, including when checkout or navigation throws.
            var tempServer = server;
            try
            {
                // Checkout runs against the reloaded engine, and its results together with
                // ServerName decide whether the network activation succeeded.
                var checkoutResults = _wizardActivationHelper.ReloadEngineAndCheckout(Model);
                if (_wizardActivationHelper.IsActivationFromNetworkSuccessful(Model, checkoutResults, ServerName))
                {
                    // If activation is successful, navigate to Results.
                    Model.LastActivationType = ActivationType.NetworkCheckout;
                    Navigator.NavigateTo(NavigationTarget.ResultsPage, null);
                }
                else
                {
                    if (DoesUserNeedToRequestPermission(checkoutResults))
                    {
                        // The connection is kept open only when a permission request model takes it
                        // over; after navigating to the admin contact page it is disposed.
                        if (NavigateToPermissionRequestPage(server, checkoutResults) != null)
                        {
                            // Keep the connection open for the permission request pages.
                            tempServer = null;
                        }
                    }
                    else
                    {
                        // Go to the contact admin page.
                        Navigator.NavigateTo(NavigationTarget.ContactAdminPage, new ContactAdminPageModel(server.Server.AdminInfo, checkoutResults));
                    }
                }
            }
            finally
            {
                tempServer?.Dispose();
            }
        }

        /// <summary>
        /// True when any failure entry returned for the wizard's core checkout request has the
        /// value PermissionNotProvided; an empty set of failures gives false, which leads to the
        /// contact admin page.
        /// </summary>
        private bool DoesUserNeedToRequestPermission(CheckoutResults checkoutResults) => 
            checkoutResults.GetServerCheckoutFailures(Model.CoreCheckoutRequest)
                .Any(x => x.Value == CheckoutResult.PermissionNotProvided);
        #endregion
    }
}
