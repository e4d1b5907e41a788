using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// Groups changed results.
    /// </summary>
    public class MinionGroupChangesResult
    {
        /// <summary>
        /// Gets or sets a list of not found groups.
        /// </summary>
        public List<string> NotFoundGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of not found minions.
        /// </summary>
        public List<string> NotFoundMinions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the request is null.
        /// </summary>
        public bool NullRequest { get; set; }

        /// <summary>
        /// Determine if there are correct assignments to minions.
        /// </summary>
        /// <returns>If there are assignments to minions.</returns>
        public bool HasErrors()
        {
            // Both lists must be non-null, since Any throws ArgumentNullException on null. A true
            // result means there is at least one unknown group or minion, or the request was null.
            return NotFoundGroups.Any()
                || NotFoundMinions.Any()
                || NullRequest;
        }
    }
}
