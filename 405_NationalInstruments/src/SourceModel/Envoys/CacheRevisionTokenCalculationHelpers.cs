using System;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Calculates project cache revision tokens
    /// </summary>
    public static class CacheRevisionTokenCalculationHelpers
    {           
        /// <summary>
        /// Calculates a cache revision token for a read operation from a specified project and a URI.
        /// </summary>
        /// <param name="project"> The project whose storage manager will be used to calculate the revision token.</param>
        /// <param name="uri"> The URI of the file to calculate.</param>
        /// <returns> A <see cref="RevisionToken"/> at the time of the calculation from the file at the given URL.</returns>
        public static RevisionToken CalculateCacheRevisionToken(Project project, Uri uri)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            Verifier.VerifyArgumentIsNotNull(uri, nameof(uri));

            // The URI is passed in its string form, so the storage manager keys the token by that
            // text; the same file given as differently written URIs may not share a token.
            return project.StorageManager.GetRevisionToken(uri.ToString());
        }  

        internal static Task<RevisionToken> CalculateCacheRevisionTokenAsync(Project project, Uri uri)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            Verifier.VerifyArgumentIsNotNull(uri, nameof(uri));

            return project.StorageManager.GetRevisionTokenAsync(uri.ToString());
        }

        /// <summary>
        /// Calculates a cache revision token from a specified project.
        /// </summary>
        /// <param name="project"> The project to be calculated from.</param>
        /// <returns> A <see cref="RevisionToken"/> at the time of the calculation from the given project.</returns>
        public static RevisionToken CalculateCacheRevisionToken(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));

            // An unsaved project has no storage path, so the invalid token is returned instead of
            // querying the storage manager; callers should treat it as never matching a cached
            // revision.
            if (String.IsNullOrEmpty(project.StoragePath))
            {
                // If the project is not saved, there is no uri to calculate a cache revision.
                return RevisionToken.Invalid;
            }

            return project.StorageManager.GetRevisionToken(project.StoragePath);
        }

        internal static Task<RevisionToken> CalculateCacheRevisionTokenAsync(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));

            // Mirrors the synchronous overload: an already-completed task carries the invalid
            // token, so callers always receive a task and never null.
            if (String.IsNullOrEmpty(project.StoragePath))
            {
                // If the project is not saved, there is no uri to calculate a cache revision.
                return Task.FromResult(RevisionToken.Invalid);
            }

            return project.StorageManager.GetRevisionTokenAsync(project.StoragePath);
        }

        /// <summary>
        /// Calculates a cache revision token from a specified envoy.
        /// </summary>
        /// <param name="envoy"> The envoy to be calculated from.</param>
        /// <returns> A <see cref="RevisionToken"/> at the time of the calculation from the given envoy.</returns>
        public static RevisionToken CalculateCacheRevisionToken(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            var filePath = envoy.GetFilePath();
            // A document with no backing file, or an empty path, yields the invalid token rather
            // than an error.
            if (String.IsNullOrEmpty(filePath))
            {
                return RevisionToken.Invalid;
            }

            // The storage manager comes from the envoy itself rather than a project, so the token
            // is computed by whichever manager owns the envoy's file; the empty-path check above
            // must run first so no lookup happens for a document with no file.
            return StorageManagerHelpers.GetStorageManager(envoy).GetRevisionToken(filePath);
        }

        /// <summary>
        /// Calculates an asynchronous cache revision token from a specified envoy.
        /// </summary>
        /// <param name="envoy"> The envoy to be calculated from.</param>
        /// <returns> A task yielding the <see cref="RevisionToken"/> at the time of the calculation from the given envoy.</returns>
        public static Task<RevisionToken> CalculateCacheRevisionTokenAsync(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            var filePath = envoy.GetFilePath();
            if (String.IsNullOrEmpty(filePath))
            {
                // Returns a completed task so the unsaved case needs no asynchronous storage call.
                return Task.FromResult(RevisionToken.Invalid);
            }

            return StorageManagerHelpers.GetStorageManager(envoy).GetRevisionTokenAsync(filePath);
        }
    }
}
