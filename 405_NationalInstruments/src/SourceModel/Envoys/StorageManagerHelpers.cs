using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Helpers of storage paths ("scheme:path") and of the storage managers of envoys.
    /// </summary>
    public static class StorageManagerHelpers
    {
        private const string SchemeSeparator = ":";

        /// <summary>
        /// Puts a scheme in front of a storage path.
        /// </summary>
        /// <param name="scheme">The scheme.</param>
        /// <param name="storagePath">The path.</param>
        /// <returns>The path with its scheme.</returns>
        public static string AddSchemeToStoragePath(string scheme, string storagePath)
        {
            return string.IsNullOrEmpty(scheme) ? storagePath : scheme + SchemeSeparator + storagePath;
        }

        /// <summary>
        /// Splits the scheme from a storage path. A one-letter "scheme" is a drive letter and stays in the path.
        /// </summary>
        /// <param name="storagePath">The path; left without its scheme.</param>
        /// <returns>The scheme, or null when the path has none.</returns>
        public static string SplitSchemeFromStoragePath(ref string storagePath)
        {
            if (string.IsNullOrEmpty(storagePath))
            {
                return null;
            }
            var index = storagePath.IndexOf(SchemeSeparator, StringComparison.Ordinal);
            if (index <= 1)
            {
                return null;
            }
            var scheme = storagePath.Substring(0, index);
            foreach (var c in scheme)
            {
                if (!char.IsLetterOrDigit(c) && c != '+' && c != '-' && c != '.')
                {
                    return null;
                }
            }
            storagePath = storagePath.Substring(index + SchemeSeparator.Length);
            return scheme;
        }

        /// <summary>
        /// Gets the storage manager of an envoy: the one that overrides its project's, or its project's.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager.</returns>
        public static IStorageManager GetStorageManager(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            return envoy.GetOverridingStorageManager(envoy.Project.StorageManager);
        }
    }
}
