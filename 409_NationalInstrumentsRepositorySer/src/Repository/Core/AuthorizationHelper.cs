/*
 * Static helpers turn authorization checks into Error results. A null Error means the check
 * passed; otherwise the Error carries the code to report. Workspace checks run against an
 * AuthResult, and resource and action checks delegate to PolicyEvaluator. The job helpers decide
 * whether a job is a feed job and trim its ResourceIds down to the feed IDs the caller may see.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    internal static class AuthorizationHelper
    {
        /// <summary>
        /// Operations for which IsFeedJob returns true, provided the job also has a non-null
        /// ResourceIds list.
        /// </summary>
        internal static List<JobOperation> FeedOperations = new List<JobOperation>
        {
            JobOperation.AddPackageReferences,
            JobOperation.ApplyUpdates,
            JobOperation.CleanFeed,
            JobOperation.CloneFeed,
            JobOperation.CreateFeed,
            JobOperation.DeleteFeed,
            JobOperation.ImportFeeds,
            JobOperation.ImportPackages,
            JobOperation.ImportStoreItems,
            JobOperation.ReplicateFeed,
            JobOperation.ReplicateStoreItem,
            JobOperation.RemovePackageReferences,
            JobOperation.UpdateFeed
        };

        /// <summary>
        /// Checks run in a fixed order: missing ID, ID not present in the AuthResult, then
        /// workspace disabled. The first failure sets error and returns false, and error is null
        /// only on success.
        /// </summary>
        internal static bool ValidateWorkspace(string workspaceId, AuthResult authResult, out Error error)
        {
            // A null ID is reported with the no-default-workspace code rather than as an unknown
            // workspace.
            if (workspaceId is null)
            {
                error = new Error(RepositoryServiceErrorCodes.RepositoryServiceAuthResultDoesNotContainADefaultWorkspace);
                return false;
            }

            var authWorkspace = authResult.GetWorkspace(workspaceId);
            if (authWorkspace is null)
            {
                error = new Error(SkylineErrorCodes.UnknownWorkspace, workspaceId);
                return false;
            }

            if (!authWorkspace.Enabled)
            {
                error = new Error(SkylineErrorCodes.WorkspaceDisabled, workspaceId);
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// The split response is always assigned. Unauthorized is returned only when no resource at
        /// all is authorized, so a partial authorization passes and the caller must read the split.
        /// </summary>
        internal static Error SplitResources(IEnumerable<ResourceId> resourceIds, string privilege, IEnumerable<AuthPolicy> policies, out ResourceAuthorizationResponse response)
        {
            response = PolicyEvaluator.SplitResources(resourceIds, privilege, policies);
            if (!response.AuthorizedResourceIds.Any())
            {
                return new Error(WebServicesErrorCodes.Unauthorized);
            }

            return null;
        }

        internal static Error ErrorIfNotAllowed(IEnumerable<ResourceId> resourceIds, string privilege, IEnumerable<AuthPolicy> policies)
        {
            if (!PolicyEvaluator.IsAllowed(resourceIds, privilege, policies))
            {
                return new Error(WebServicesErrorCodes.Unauthorized);
            }

            return null;
        }

        internal static Error ErrorIfDoesNotHaveAction(string requiredAction, IEnumerable<AuthPolicy> policies)
        {
            if (!PolicyEvaluator.HasAction(requiredAction, policies))
            {
                return new Error(WebServicesErrorCodes.Unauthorized);
            }

            return null;
        }

        /// <summary>
        /// LINQ Intersect keeps the order of feedReferences and drops duplicates, so
        /// ["a","b","a","c"] with authorized ["c","a"] gives ["a","c"]; the result is evaluated
        /// lazily.
        /// </summary>
        internal static IEnumerable<string> FilterFeedReferences(IEnumerable<string> feedReferences, IEnumerable<string> authorizedFeedIds)
        {
            return feedReferences.Intersect(authorizedFeedIds);
        }

        internal static bool IsFeedJob(JobModel job)
        {
            // A job without ResourceIds is not treated as a feed job, even if its operation is in
            // FeedOperations.
            if (job is null || job.ResourceIds is null)
            {
                return false;
            }

            return FeedOperations.Contains(job.Operation);
        }

        internal static void FilterJobFeedReferences(JobModel job, IEnumerable<string> feedIds)
        {
            var authorizedFeedIds = feedIds;
            // ToList evaluates the intersection immediately and replaces the job's list.
            // ResourceIds must not be null here, because Intersect throws on a null source.
            job.ResourceIds = FilterFeedReferences(job.ResourceIds, authorizedFeedIds).ToList();
        }

        internal static AuthResult GetAdminPolicyAuthResult(AuthResult userAuthResult)
        {
            // Keeps the user, org and workspaces of the caller but replaces every policy with the
            // single admin policy.
            return AuthResult.CreateSuccess(userAuthResult.User, userAuthResult.Org, userAuthResult.Workspaces, new[] { AuthPolicy.AdminPolicyInfo });
        }

        internal static FeedJobResult GetFeedJobResultForAuthorizationError(IEnumerable<AuthPolicy> policies, string jobId, FeedModel feed, Error updateAuthorizationError)
        {
            var errorHostedInResource = ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(feed.FeedName, feed.Workspace) }, "feed:Read", policies);
            // If the caller lacks feed:Read on this feed, the result reports the feed as not found
            // instead of passing on the update authorization error.
            var feedError = errorHostedInResource != null ? ErrorSubsystem.MakeFeedWithIdNotFoundError(feed.Id) : new ErrorModel(updateAuthorizationError);

            return new FeedJobResult(jobId, feedError);
        }
    }
}
