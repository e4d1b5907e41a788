/*
 * Decides whether a finished background job should answer with a redirect to the single resource
 * it produced, and builds that path. JobOperationNeedsRedirect needs three checks to pass: the job
 * has completed, it has exactly one resource id, and its operation is in the fixed list. Only then
 * does it ask GetRedirectUri for a path, chosen by the job's return type.
 */
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    public static class RedirectHelper
    {
        /// <summary>
        /// A job whose operation is outside this list never redirects, whatever its status.
        /// </summary>
        private static readonly List<JobOperation> RedirectJobOperations = new()
        {
            JobOperation.AddPackageReferences,
            JobOperation.ApplyUpdates,
            JobOperation.CheckForUpdates,
            JobOperation.CleanFeed,
            JobOperation.CloneFeed,
            JobOperation.CreateFeed,
            JobOperation.ImportFeeds,
            JobOperation.ImportPackages,
            JobOperation.ImportStoreItems,
            JobOperation.RemovePackageReferences,
            JobOperation.ReplicateFeed,
            JobOperation.ReplicateStoreItem,
            JobOperation.UpdateFeed,
            JobOperation.UploadPackage
        };

        private const string RepositoryFeedPath = "/nirepo/v1/feeds/";
        private const string RepositoryPackagePath = "/nirepo/v1/packages/";
        private const string RepositoryUpdateDescriptorsPath = "/nirepo/v1/updates/";

        /// <summary>
        /// On false, redirectUri is null. On true it can still be null when the return type is not
        /// Feed, Package or UpdateDescriptors.
        /// </summary>
        public static bool JobOperationNeedsRedirect(JobModel job, out string redirectUri)
        {
            if (IsJobOperationCompleted(job) && HasASingleResourceId(job) && RedirectJobOperations.Contains(job.Operation))
            {
                redirectUri = GetRedirectUri(job);
                return true;
            }

            redirectUri = null;
            return false;
        }

        /// <summary>
        /// Example: for a Feed job whose GetResourceId returns "abc", the result is
        /// "/nirepo/v1/feeds/abc".
        /// </summary>
        private static string GetRedirectUri(JobModel job) =>
            job.ReturnType switch
            {
                JobReturnType.Feed => RepositoryFeedPath + job.GetResourceId(),
                JobReturnType.Package => RepositoryPackagePath + job.GetResourceId(),
                JobReturnType.UpdateDescriptors => RepositoryUpdateDescriptorsPath + job.GetResourceId(),
                _ => null
            };

        /// <summary>
        /// CompletedWithError counts as completed, so a job that finished with errors can still
        /// redirect.
        /// </summary>
        private static bool IsJobOperationCompleted(JobModel job) =>
            job.Status == JobStatus.Succeeded || job.Status == JobStatus.CompletedWithError;

        /// <summary>
        /// A null id list or more than one id rules out a redirect, because one path names one
        /// resource.
        /// </summary>
        private static bool HasASingleResourceId(JobModel job) =>
            job.ResourceIds != null && job.ResourceIds.Count == 1;
    }
}
