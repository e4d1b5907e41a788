using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Utility for computing a cache signature based on the mod date of a file.
    /// </summary>
    public static class ModDateCacheSignature
    {
        /// <summary>
        /// Computes an async cache signature based on the mod date of the file represented
        /// by <paramref name="envoy"/>.
        /// </summary>
        /// <param name="envoy">The envoy for which to calculate a cache signature.</param>
        /// <returns>A lower case ascii hex string.</returns>
        public static async Task<string> CalculateCacheSignatureAsync(Envoy envoy)
        {
            // An empty mod date yields an empty signature, so a missing file and an unreadable
            // storage path produce the same result.
            var modDate = await CalculateModeDateAsync(envoy);
            return modDate.IsEmpty ? string.Empty : modDate.ToFileTimeUtcHex();
        }

        /// <summary>
        /// Computes asynchronously the mod date of the file represented
        /// by <paramref name="envoy"/>.
        /// </summary>
        /// <param name="envoy">The envoy for which to calculate the mod date.</param>
        /// <returns>The mod date, or an empty signature.</returns>
        public static Task<DateTimeSignature> CalculateModeDateAsync(Envoy envoy)
        {
            var calculateCacheSignatureActivity = new CalculateCacheSignatureActivity(envoy);
            // The work runs as a scheduled activity so file access stays off the calling thread
            // and respects the project's closing token.
            return envoy.Host.GetSharedExportedValue<Core.ScheduledActivityManager>().RunActivityAsync(calculateCacheSignatureActivity);
        }

        /// <summary>
        /// Computes a cache signature based on the mod date of the file represented
        /// by <paramref name="envoy"/>.
        /// </summary>
        /// <remarks>If you call CalculateCacheSignature from a CalculateCacheSignatureActivity
        /// an exception will occur that says can't call nested activity. If you dispatch UI thread work
        /// from the UI thread you may deadlock.</remarks>
        /// <param name="envoy">The envoy for which to calculate a cache signature.</param>
        /// <returns>A lower case ascii hex string.</returns>
        public static string CalculateCacheSignature(Envoy envoy)
        {
            var modDate = CalculateModDate(envoy);
            return modDate.IsEmpty ? string.Empty : modDate.ToFileTimeUtcHex();
        }

        /// <summary>
        /// Computes the mod date of the file represented
        /// by <paramref name="envoy"/>.
        /// </summary>
        /// <param name="envoy">The envoy for which to calculate the mod date.</param>
        /// <returns>The mod date, or an empty signature.</returns>
        public static DateTimeSignature CalculateModDate(Envoy envoy)
        {
            var storageManager = envoy.GetOverridingStorageManager(envoy.Project.StorageManager);
            var storagePath = envoy.GetFilePath();
            return CalculateModDate(storageManager, storagePath);
        }

        /// <summary>
        /// An empty signature is returned for a null storage manager, an empty path, a missing file
        /// or an IOException, so callers need only check IsEmpty.
        /// </summary>
        private static DateTimeSignature CalculateModDate(IStorageManager storageManager, string storagePath)
        {
            if (storageManager == null || string.IsNullOrEmpty(storagePath))
            {
                return DateTimeSignature.Empty;
            }

            try
            {
                var fullStorageLocation = storageManager.MakeFullStoragePath(storagePath);
                if (string.IsNullOrEmpty(fullStorageLocation) ||
                    !storageManager.FileExists(fullStorageLocation, string.Empty))
                {
                    return DateTimeSignature.Empty;
                }

                return storageManager.LastWriteTime(fullStorageLocation);
            }
            catch (System.IO.IOException)
            {
                // Ignore exceptions coming from the local storage manager regarding
                // write times. The envoy may no longer exist.
                return DateTimeSignature.Empty;
            }
        }

        private class CalculateCacheSignatureActivity : Core.ScheduledActivity<DateTimeSignature>
        {
            /// <summary>
            /// The envoy is dereferenced for the base call before the null check runs, so a null
            /// envoy fails there first.
            /// </summary>
            public CalculateCacheSignatureActivity(Envoy envoy) : base(0, envoy.AssociatedWorkerPriority, envoy.Project.IsClosingToken, "Get cache signature")
            {
                Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
                // The storage manager and path are captured at construction, so the activity reads
                // the values as they were when it was scheduled.
                _storageManager = envoy.GetOverridingStorageManager(envoy.Project.StorageManager);
                _storagePath = envoy.GetFilePath();
            }

            private readonly IStorageManager _storageManager;
            private readonly string _storagePath;

            protected override Core.ActivityResult<DateTimeSignature> OnGetResult()
            {
                // A cancelled activity returns an empty signature without touching storage.
                var result = CancellationToken.IsCancellationRequested ? DateTimeSignature.Empty : CalculateModDate(_storageManager, _storagePath);
                return new Core.ActivityResult<DateTimeSignature>(result);
            }
        }
    }
}
