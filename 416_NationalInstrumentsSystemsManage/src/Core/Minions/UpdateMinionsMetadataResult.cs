using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    /// <summary>
    /// Result of a batch update of minion metadata on the API layer of SMS SystemsManagementService.
    /// </summary>
    public class UpdateMinionsMetadataResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateMinionsMetadataResult"/> class.
        /// </summary>
        public UpdateMinionsMetadataResult()
        {
            InvalidKeywords = new List<string>();
            InvalidProperties = new Dictionary<string, string>();
            // Alias starts valid, so an update that never checks the alias still passes IsValid.
            IsValidAlias = true;
        }

        /// <summary>
        /// Gets or sets a list of keywords that did not pass validation.
        /// </summary>
        public List<string> InvalidKeywords { get; set; }

        /// <summary>
        /// Gets or sets a list of properties that did not pass validation.
        /// </summary>
        public Dictionary<string, string> InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the alias field is valid that did not pass validation.
        /// </summary>
        public bool IsValidAlias { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an error occured while trying to update the pillar value.
        /// </summary>
        public bool PillarUpdateFailed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an error authenticating the requested operation on the minion.
        /// </summary>
        public bool IsOperationUnauthorized { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an error occurred because the minion is not found.
        /// </summary>
        public bool IsSystemNotFound { get; set; }
        /// <summary>
        /// Gets or sets workspace ID of the unknown minion.
        /// </summary>
        public string? UnknownWorkspace { get; set; }

        /// <summary>
        /// Gets or sets workspace ID of the disabled minion.
        /// </summary>
        public string? DisabledWorkspace { get; set; }

        /// <summary>
        /// Set by assigning a workspace ID. Null or empty means no workspace problem.
        /// </summary>
        public bool IsWorkspaceUnknown => !string.IsNullOrEmpty(UnknownWorkspace);

        public bool IsWorkspaceDisabled => !string.IsNullOrEmpty(DisabledWorkspace);

        /// <summary>
        /// Determines if any errors have occurred while performing the minion update.
        /// </summary>
        /// <returns>True if valid update, false otherwise</returns>
        public bool IsValid()
        {
            // Any single flag, workspace problem, or invalid keyword or property makes the whole
            // update invalid.
            var isMinionValid = !IsOperationUnauthorized &&
                !IsSystemNotFound &&
                !PillarUpdateFailed &&
                IsValidAlias;

            var isWorkspaceValid = !IsWorkspaceUnknown && !IsWorkspaceDisabled;

            var metadataValid = !InvalidProperties.Any() && !InvalidKeywords.Any();

            return isWorkspaceValid && isMinionValid && metadataValid;
        }
    }
}
