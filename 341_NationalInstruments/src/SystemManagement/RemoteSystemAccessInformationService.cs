/*
 * Resolves a system controller to a persistent system ID through its matching discovery content
 * and turns that ID into access details. The access identifier is NoSystem when the ID is null or
 * empty and a registered identifier otherwise. The "localhost" ID maps to the local system
 * information. For any other ID, the method looks up the remote system in the host's shared remote
 * systems manager and builds access information from the system's addresses and fixed default
 * credentials.
 */
using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides retrieval of Remote System Programming Environment access information for the current client.
    /// </summary>
    public sealed class RemoteSystemAccessInformationService : IRemoteSystemAccessInformationService
    {
        /// <summary>
        /// The host argument is accepted but not stored.
        /// </summary>
        public RemoteSystemAccessInformationService(ICompositionHost host)
        {
        }

        /// <inheritdoc />
        public RemoteSystemAccessIdentifier GetAccessIdentifier(ISystemModelContent systemController)
        {
            var identifier = GetPersistentSystemIdForController(systemController);
            return string.IsNullOrEmpty(identifier) ? RemoteSystemAccessIdentifier.NoSystem : new RegisteredSystemAccessIdentifier(identifier);
        }

        /// <inheritdoc />
        public IRemoteSystemAccessInformation GetAccessInformation(ISystemModelContent systemController)
        {
            var personaSystemId = GetPersistentSystemIdForController(systemController);

            if (personaSystemId == "localhost")
            {
                return SimpleRemoteSystemAccessInformation.LocalSystem;
            }

            // The host is reached through the controller's curator, and the system is matched by
            // persistent ID.
            var system = systemController.Curator.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>().RemoteSystems
                .FirstOrDefault(s => s.PersistentSystemId == personaSystemId);

            if (system == null)
            {
                // Null is returned when no known remote system has this ID.
                return null;
            }

            // Valid IPv4 addresses are listed first; the hostname is used only when there are
            // none, so the list is empty only when neither is available.
            var addresses = system.GetValidAddresses();
            if (!addresses.Any())
            {
                return null;
            }

            const string defaultUserName = "admin";
            const string defaultPasswordHash = "";

            var identifier = new RegisteredSystemAccessIdentifier(personaSystemId);

            return new SimpleRemoteSystemAccessInformation(addresses, defaultUserName, defaultPasswordHash, identifier);
        }

        private string GetPersistentSystemIdForController(ISystemModelContent systemController)
        {
            var content = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(systemController);
            var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);

            return systemId;
        }
    }
}
