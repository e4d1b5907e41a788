using NationalInstruments.SystemLink.Auth;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    /// <summary>
    /// Contains the outcome of activation requests for a set of minions.
    /// </summary>
    public class ActivateMinionsResult
    {
        /// <summary>
        /// Gets or sets the IDs of the minions not found
        /// </summary>
        public IEnumerable<string>? NotFoundIds { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the minions that couldn't be activated by the request
        /// </summary>
        public IEnumerable<string>? FailedIds { get; set; }

        /// <summary>
        /// Gets or sets the IDs ot the minions not authorized for activation
        /// </summary>
        public IEnumerable<string>? NotAuthorizedIds { get; set; }

        /// <summary>
        /// Gets or sets the Systems that could not be accessed because their Workspaces are disabled.
        /// </summary>
        public IEnumerable<ResourceId>? DisabledWorkspaceSystems { get; set; }

        /// <summary>
        /// Gets or sets the Systems that could not be accessed because their Workspaces are unknown to SMS and the user.
        /// </summary>
        public IEnumerable<ResourceId>? UnknownWorkspaceSystems { get; set; }

        /// <summary>
        /// Gets a value indicating whether the request to update the minions kyes encountered errura
        /// </summary>
        public bool HasError => NotFoundIds!.Any() ||
                               FailedIds!.Any() ||
                               NotAuthorizedIds!.Any() ||
                               UnknownWorkspaceSystems!.Any() ||
                               DisabledWorkspaceSystems!.Any();
    }
}
