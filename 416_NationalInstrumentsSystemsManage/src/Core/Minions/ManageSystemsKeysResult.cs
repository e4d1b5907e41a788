using System.Collections.Generic;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    /// <summary>
    /// Contains the outcome of key management requests for a set of minion Ids.
    /// </summary>
    internal class ManageSystemsKeysResult
    {
        /// <summary>
        /// Gets or sets the IDs of minions not found
        /// </summary>
        public IEnumerable<string>? NotFoundIds { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the minions that could not be activated by the request
        /// </summary>
        public IEnumerable<string>? FailedToActivateIds { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the minions that were not authorized
        /// </summary>
        public IEnumerable<MinionWorkspacePair>? UnauthorizedRequests { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the mnions that coult not be managed by the request.
        /// </summary>
        public IEnumerable<string>? FailedToManageIds { get; set; }

        /// <summary>
        /// Gets or sets the Systems that could not be accessed because their workspaces are disabled.
        /// </summary>
        public IEnumerable<ResourceId>? DisabledWorkspaceSystems { get; set; }

        /// <summary>
        /// Gets or sets the Systems that could not be accessed because their workspaces are unknown
        /// to SMS and the user
        /// </summary>
        public IEnumerable<ResourceId>? UnknownWorkspaceSystems { get; set; }
    }
}
