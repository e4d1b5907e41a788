using System.Collections.Generic;
using NationalInstruments.SystemLink.Auth;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    public class UpdateSystemsMetadataResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateSystemsMetadataResult"/> class.
        /// </summary>
        public UpdateSystemsMetadataResult()
        {
            // All collections start empty rather than null, so reading a fresh result never meets
            // null even though the setters accept it.
            AuthorizedSystemsIds = new List<string>();
            SystemsNotFound = new List<string>();
            NotAuthorizedSystems = new List<string>();
            InvalidWorkspace = new List<string>();
            InvalidProperties = new Dictionary<string, string>();
            PillarUpdateFailed = new List<string>();
            DisabledWorkspaceSystems = new List<ResourceId>();
            UnknownWorkspaceSystems = new List<ResourceId>();
        }

        /// <summary>
        /// Gets or sets a list of systems ids that successfully passed validation.
        /// </summary>
        public IEnumerable<string>? AuthorizedSystemsIds { get; set; }

        /// <summary>
        /// Gets or sets the systems ids that don't exists in SMS.
        /// </summary>
        public IEnumerable<string>? SystemsNotFound { get; set; }

        /// <summary>
        /// Gets the systems ids that are not autorized.
        /// </summary>
        public IEnumerable<string>? NotAuthorizedSystems { get; set; }

        /// <summary>
        /// Gets the systems ids that are not authorized to be modified.
        /// </summary>
        public IEnumerable<string>? InvalidWorkspace { get; set; }

        /// <summary>
        /// Gets or sets a list of properties that did not pass validation.
        /// </summary>
        public Dictionary<string, string>? InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an error occured while trying to update the pillar value.
        /// </summary>
        public IEnumerable<string>? PillarUpdateFailed { get; set; }

        /// <summary>
        /// Gets or sets the systems that could not be accessed because their workspaces are disabled.
        /// </summary>
        public IEnumerable<ResourceId>? DisabledWorkspaceSystems { get; set; }

        /// <summary>
        /// Gets or sets the systems that could not be accessed because their workspaces are unknown
        /// to SMS and the user
        /// </summary>
        public IEnumerable<ResourceId>? UnknownWorkspaceSystems { get; set; }
    }
}
