/*
 * Holds the outcome of a group removal as two id lists: groups that were not found and ids that
 * were invalid. The constructor rejects null for either argument and copies both into lists, so
 * the properties always return a fixed snapshot that can be enumerated repeatedly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Groups
{
    public class RemoveGroupsResult
    {
        public RemoveGroupsResult(IEnumerable<string> notFoundGroupIds, IEnumerable<string> invalidGroupIds)
        {
            if (notFoundGroupIds == null)
            {
                throw new ArgumentNullException(nameof(notFoundGroupIds));
            }

            if (invalidGroupIds == null)
            {
                throw new ArgumentNullException(nameof(invalidGroupIds));
            }

            // ToList materializes the inputs once, so a lazy or later-changed source does not
            // alter what the properties return.
            NotFoundGroupIds = notFoundGroupIds.ToList();
            InvalidGroupIds = invalidGroupIds.ToList();
        }

        public IEnumerable<string> NotFoundGroupIds { get; }
        public IEnumerable<string> InvalidGroupIds { get; }
    }
}
