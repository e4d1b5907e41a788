/*
 * Mutable holder for the outcome of creating a group: the created entry, minion and system ids
 * that could not be added, and flags for a missing permission or an existing group.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public class CreateGroupResult
    {
        public GroupEntry Group { get; set; }

        public List<string> NotFoundMinions { get; set; }

        public List<string> InvalidSystems { get; set; }

        public bool UnauthorizedToAddMinions { get; set; }

        public bool GroupAlreadyExists { get; set; }
    }
}
