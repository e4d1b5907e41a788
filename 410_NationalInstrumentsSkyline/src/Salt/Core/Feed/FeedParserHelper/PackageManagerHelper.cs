// Written new (no file holds it; FeedParser calls it): a feed's packages read through a package manager session.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.Skyline.Salt.Core.Feed.FeedParserHelper
{
    public static class PackageManagerHelper
    {
        /// <summary>
        /// One request at a time: a session's package events do not tell which request they answer.
        /// </summary>
        private static readonly SemaphoreSlim OneRequest = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The packages the feed lists; throws <see cref="NIPkgException"/> when the feed cannot be read.
        /// </summary>
        public static async Task<IReadOnlyList<PackageMetadata>> GetRepoContentsAsync(string feedUri, PackageManager packageManager)
        {
            await OneRequest.WaitAsync().ConfigureAwait(false);
            var packages = new List<PackageMetadata>();
            var done = new TaskCompletionSource<NIPkgException>();
            ClientLibraryRequest request = null;
            void OnPackage(object sender, PackageMetadataAvailableEventArgs e) => packages.Add(e.PackageMetadata);
            void OnCompleted(object sender, NIPkgRequestCompletedEventArgs e)
            {
                if (e.Request == request || request == null)
                {
                    done.TrySetResult(e.Result == NIPkgResult.Success ? null : e.Request.GetErrorInfo() ?? new NIPkgException(e.Result, feedUri));
                }
            }

            packageManager.PackageMetadataAvailable += OnPackage;
            packageManager.RequestCompleted += OnCompleted;
            try
            {
                request = packageManager.GetPackagesFromFeed(new[] { feedUri }, NIPkgTransactionFlag.Default);
                var error = await done.Task.ConfigureAwait(false);
                if (error != null)
                {
                    throw error;
                }

                return packages;
            }
            finally
            {
                packageManager.PackageMetadataAvailable -= OnPackage;
                packageManager.RequestCompleted -= OnCompleted;
                OneRequest.Release();
            }
        }
    }
}
