/*
 * Carries the outcome of creating jobs under one job id: the inserted job entries plus four lists
 * of systems that could not be targeted, because they were not found, were not authorized, or sit
 * in a disabled or unknown workspace. Every failure list is copied with ToList at construction,
 * while the inserted jobs are kept as given.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// AppService level result of creating jobs.
    /// </summary>
    public class CreateJobResult
    {
        public string Jid { get; }
        public IEnumerable<JobEntry> CreatedJobs { get; }
        public IEnumerable<string> NotFoundSystems { get; }
        public IEnumerable<string> UnauthorizedSystems { get; }
        public IEnumerable<ResourceId> DisabledWorkspaceSystems { get; }
        public IEnumerable<ResourceId> UnknownWorkspaceSystems { get; }

        public CreateJobResult(
            string jid,
            IEnumerable<JobEntry> insertedJobs,
            IEnumerable<string> notFoundSystems,
            IEnumerable<string> unauthorizedSystems,
            IEnumerable<ResourceId> disabledWorkspaceSystems,
            IEnumerable<ResourceId> unknownWorkspaceSystems
        )
        {
            Jid = jid;
            // Not copied, unlike the failure lists, so a deferred sequence passed here is
            // evaluated on each enumeration.
            CreatedJobs = insertedJobs;
            NotFoundSystems = notFoundSystems.ToList();
            UnauthorizedSystems = unauthorizedSystems.ToList();
            DisabledWorkspaceSystems = disabledWorkspaceSystems.ToList();
            UnknownWorkspaceSystems = unknownWorkspaceSystems.ToList();
        }

        /// <summary>
        /// Any non-empty failure list makes this true even when some jobs were created; CreatedJobs
        /// itself is never checked.
        /// </summary>
        public bool HasErrors => NotFoundSystems.Any() || UnauthorizedSystems.Any() || DisabledWorkspaceSystems.Any() || UnknownWorkspaceSystems.Any();
    }
}
