using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the network hardware helpers and the firmware command dialog strategy): connects to
    /// the network hardware a diagram content stands for, through the network hardware connector the matching
    /// discovered content offers, and asks for credentials when the system refuses the connection.
    /// </summary>
    internal sealed class NetworkResourceConnector
    {
        private readonly ISystemModelContent _diagramNetworkHardware;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkResourceConnector"/> class.
        /// </summary>
        /// <param name="diagramNetworkHardware">The network hardware on the diagram, or the discovered content itself.</param>
        public NetworkResourceConnector(ISystemModelContent diagramNetworkHardware)
        {
            _diagramNetworkHardware = diagramNetworkHardware;
        }

        /// <summary>
        /// Connects to the hardware with the credentials the system already has.
        /// </summary>
        /// <returns>Whether the hardware is connected.</returns>
        /// <exception cref="UnauthorizedAccessException">The system refused the connection.</exception>
        public Task<bool> TryEnsureNetworkHardwareConnectedIfNeededAsync()
        {
            return TryEnsureNetworkHardwareConnectedIfNeededAsync(null, null, null);
        }

        /// <summary>
        /// Connects to the hardware with the given credentials, when its discovered content offers a connector; hardware
        /// without one needs no connection.
        /// </summary>
        /// <param name="hostname">The host name the credentials were entered for.</param>
        /// <param name="username">The user name.</param>
        /// <param name="password">The password.</param>
        /// <returns>Whether the hardware is connected.</returns>
        /// <exception cref="UnauthorizedAccessException">The system refused the credentials.</exception>
        public async Task<bool> TryEnsureNetworkHardwareConnectedIfNeededAsync(string hostname, string username, string password)
        {
            var discoveryContent = _diagramNetworkHardware.GetMatchingDiscoveryContentOrSelf();
            var connector = discoveryContent?.QueryService<INetworkHardwareConnector>().FirstOrDefault();
            if (connector == null)
            {
                return true;
            }

            await connector.EnsureNetworkHardwareConnectedAsync(discoveryContent, username, password);
            return true;
        }

        /// <summary>
        /// Shows the login dialog for the hardware's system; each login entered runs the given action.
        /// </summary>
        /// <param name="site">The edit site the dialog is shown over.</param>
        /// <param name="actionRequiringCredentials">The action run with the host name and the credentials entered.</param>
        /// <param name="message">The text shown above the credentials.</param>
        /// <returns>Whether a login succeeded before the dialog closed.</returns>
        public async Task<bool> LoginWithCredentialsAsync(DocumentEditSite site, Func<string, string, string, Task<bool>> actionRequiringCredentials, string message)
        {
            var discoveryContent = _diagramNetworkHardware.GetMatchingDiscoveryContentOrSelf();
            var hostname = discoveryContent != null && discoveryContent.TryGetValue(DiscoverySymbols.ConnectionHostname, out string name) ? name : string.Empty;
            var address = discoveryContent != null && discoveryContent.TryGetValue(DiscoverySymbols.ConnectionIPAddress, out IReadOnlyList<IPAddress> addresses)
                ? addresses.FirstOrDefault()?.ToString()
                : string.Empty;
            var viewModel = new LoginViewModel(hostname, address, actionRequiringCredentials, message);
            var strategy = _diagramNetworkHardware.Curator?.Host?.GetNonSharedExportedValue<LoginDialogStrategy>() ?? new LoginDialogStrategy();
            await strategy.ShowLoginDialogAsync(viewModel, site);
            return !viewModel.IsCanceled;
        }
    }
}
