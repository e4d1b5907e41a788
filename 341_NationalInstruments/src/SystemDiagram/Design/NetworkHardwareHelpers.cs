using NationalInstruments.Controls;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines helper methods to use when interacting with network hardware.
    /// </summary>
    public static class NetworkHardwareHelpers
    {
        /// <summary>
        /// Connects to a network hardware object, and performs an asynchronous operation after successfully connecting.
        /// </summary>
        /// <param name="diagramNetworkHardware">The diagram network hardware to connect to.</param>
        /// <param name="site">The document edit site to connect from.</param>
        /// <param name="asyncOperation">The asynchronous operation to perform after connecting to the network hardware object.</param>
        /// <returns>The DeploymentResult of evaluating the given asyncOperation.</returns>
        public static Task<DeploymentResult> ConnectAndPerformOperationAsync(
            this ISystemModelContent diagramNetworkHardware, 
            DocumentEditSite site,
            Func<Task<DeploymentResult>> asyncOperation)
        {
            // There are two objects in SystemDesigner that may run these connection operations:
            // the DiagramNetworkHardware in Hardware.Design, and the DiscoverableItemViewModel in Discovery.Design.
            // The latter overrides the TryConnectToManagedResourceIfNeededAsync() method.
            // If we are connecting from Hardware.Design, we need the NetworkResourceConnector from its Model (DiagramNetworkHardware). 
            // If we are connecting from Discovery.Design, we need the NetworkResourceConnector from the ISystemModelContent used for discovery.
            // The matching discovery content can be the same object as the given diagramNetworkHardware.
            var resourceConnector = new NetworkResourceConnector(diagramNetworkHardware);
            var discoveryContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(diagramNetworkHardware);
            return ConnectWithRecursiveLoginAsync(resourceConnector, discoveryContent, site, asyncOperation);
        }

        private static async Task<DeploymentResult> ConnectWithRecursiveLoginAsync(
            NetworkResourceConnector resourceConnector,
            ISystemModelContent discoveryContent,
            DocumentEditSite site,
            Func<Task<DeploymentResult>> asyncOperation)
        {
            // An UnauthorizedAccessException thrown by asyncOperation is caught here as well,
            // which also leads to the login prompt.
            try
            {
                bool connected;
                // The tracker marks the discovery content as busy only while connecting. The using
                // block ends before asyncOperation runs, so the marker is never held during the
                // operation itself.
                using (DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent))
                {
                    connected = await resourceConnector.TryEnsureNetworkHardwareConnectedIfNeededAsync();
                }

                if (connected)
                {
                    return await asyncOperation();
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access was denied, so this asks the user to log in and tries the connection
                // again with the supplied credentials. If the login is declined or fails, control
                // falls through and the method returns NoOperation.
                if (await resourceConnector.LoginWithCredentialsAsync(site, new Func<string, string, string, Task<bool>>(resourceConnector.TryEnsureNetworkHardwareConnectedIfNeededAsync), LocalizedStrings.LoginDialog_InsufficientPermissionError))
                {
                    // After a successful login, the whole sequence runs again, including the busy
                    // marker and the operation. Each further denial shows the login dialog once
                    // more, so the recursion stops only when the user cancels or the connection
                    // succeeds.
                    return await ConnectWithRecursiveLoginAsync(resourceConnector, discoveryContent, site, asyncOperation);
                }
            }

            // Reached when no connection was made, or when the login did not succeed.
            return DeploymentResult.NoOperation;
        }
    }
}
