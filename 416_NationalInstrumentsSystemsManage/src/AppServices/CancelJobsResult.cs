/*
 * Carries the outcome of a cancel-jobs request as four collections: the jobs canceled, the jobs
 * not canceled, and systems in disabled or unknown workspaces. The constructor copies every
 * collection except the canceled jobs into a list, so HasErrors and later reads see a fixed
 * snapshot of the failures.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemLink.Auth;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// AppService level result of canceling jobs.
    /// </summary>
    public class CancelJobsResult
    {
        public IEnumerable<SaltJobResourceId> CanceledJobs { get; }
        public IEnumerable<SaltJobResourceId> NotCanceledJobs { get; }
        public IEnumerable<ResourceId> DisabledWorkspaceSystems { get; }
        public IEnumerable<ResourceId> UnknownWorkspaceSystems { get; }

        public CancelJobsResult(
            IEnumerable<SaltJobResourceId> canceledJobs,
            IEnumerable<SaltJobResourceId> notCanceledJobs,
            IEnumerable<ResourceId> disabledWorkspaceSystems,
            IEnumerable<ResourceId> unknownWorkspaceSystems
        )
        {
            // Kept as passed, unlike the other three, so a deferred LINQ query given here runs
            // again on each enumeration.
            CanceledJobs = canceledJobs;
            // ToList throws on a null argument, so callers must pass empty sequences rather than
            // null for these three.
            NotCanceledJobs = notCanceledJobs.ToList();
            DisabledWorkspaceSystems = disabledWorkspaceSystems.ToList();
            UnknownWorkspaceSystems = unknownWorkspaceSystems.ToList();
        }

        /// <summary>
        /// Only failures count: a result with zero canceled jobs and empty failure lists reports no
        /// errors.
        /// </summary>
        public bool HasErrors => NotCanceledJobs.Any() || DisabledWorkspaceSystems.Any() || UnknownWorkspaceSystems.Any();
    }
}
