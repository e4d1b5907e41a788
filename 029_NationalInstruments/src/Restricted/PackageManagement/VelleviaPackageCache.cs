/*
 * Keeps one shared in-memory cache of package query results: the installed package list,
 * dependency lists keyed by the requested package names, and packages keyed by a provides string.
 * Each getter returns null when no entry is present or the entry has expired. Callers then query
 * the package manager and store the result. Setting the installed packages raises
 * InstalledPackagesChanged when the new list differs from the cached one. Clear raises it when it
 * removed an installed list. The getters, the setter and the store methods check for disposal
 * first, while Clear does not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.Caching;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.Restricted.PackageManagement
{
    [Export(typeof(VelleviaPackageCache)), PartCreationPolicy(CreationPolicy.Shared), PartMetadata("RootContainer", "")]
    internal sealed class VelleviaPackageCache : Disposable
    {
        private const string MemoryCacheName = "VelleviaPackageCache";
        private const string InstalledPackagesCacheKey = "InstalledPackages";
        private const string PackageDependenciesCacheKey = "PackageDependencies";
        private const string PackageProvidesCacheKey = "PackageProvides";
        /// <summary>
        /// An empty installed list expires after this many seconds instead of using the default
        /// policy.
        /// </summary>
        private const int UnknownValueCacheExpirationSeconds = 3;
        /// <summary>
        /// This policy sets no expiration, so entries stored with it stay until they are replaced,
        /// removed, cleared or evicted by the memory cache.
        /// </summary>
        private readonly CacheItemPolicy _defaultCacheItemPolicy = new CacheItemPolicy();
        private MemoryCache _cache = new MemoryCache(MemoryCacheName);

        public IEnumerable<Package>? InstalledPackages
        {
            get
            {
                ThrowIfDisposed();
                return _cache.Get(InstalledPackagesCacheKey) as IEnumerable<Package>;
            }
            set
            {
                Verifier.VerifyArgumentIsNotNull(value, nameof(value));

                ThrowIfDisposed();
                // The previous value is read before it is overwritten so the check below can
                // compare against it. An expired or missing entry reads as null, and that also
                // raises the event.
                IEnumerable<Package>? existingValue = _cache.Get(InstalledPackagesCacheKey) as IEnumerable<Package>;

                if (value.Any())
                {
                    _cache.Set(InstalledPackagesCacheKey, value, _defaultCacheItemPolicy);
                }
                else
                {
                    // It is not known whether the Package Manager is installed(can't enumerate installed packages) or not installed(no packages installed) so the cache should be flushed faster.
                    DateTimeOffset cacheItemExpiration = DateTimeOffset.Now.AddSeconds(UnknownValueCacheExpirationSeconds);
                    // Example: an empty list stored at time T reads back as null after T plus 3
                    // seconds, which prompts a fresh query.
                    _cache.Set(InstalledPackagesCacheKey, value, cacheItemExpiration);
                }

                // SequenceEqual compares items in order using their default equality, so the same
                // packages in a different order still count as a change.
                if (existingValue is null || !value.SequenceEqual(existingValue))
                {
                    InstalledPackagesChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler InstalledPackagesChanged;

        public IEnumerable<Package>? GetPackageDependencies(params string[] packageNames)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageNames, nameof(packageNames));

            ThrowIfDisposed();
            // Example: the names a and b give the key PackageDependenciesa;b. Order matters, so b
            // then a is a separate entry.
            string cacheKey = GenerateKeyForPackageDependencies(packageNames);
            return _cache.Get(cacheKey) as IEnumerable<Package>;
        }

        public void StorePackageDependencies(string[] packageNames, IEnumerable<Package> dependencies)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageNames, nameof(packageNames));
            Verifier.VerifyArgumentIsNotNullOrContainsNull(dependencies, nameof(dependencies));

            ThrowIfDisposed();

            string cacheKey = GenerateKeyForPackageDependencies(packageNames);
            // Storing under an existing key replaces the earlier list.
            _cache.Set(cacheKey, dependencies, _defaultCacheItemPolicy);
        }

        private static string GenerateKeyForPackageDependencies(string[] packageNames)
        {
            return PackageDependenciesCacheKey + string.Join(";", packageNames);
        }

        public IEnumerable<Package>? GetPackagesWithProvides(string provides)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(provides, nameof(provides));

            ThrowIfDisposed();

            // Example: the provides value x gives the key PackageProvidesx, with no separator
            // added.
            string? query = GenerateKeyForPackageProvides(provides);
            return _cache.Get(query) as IEnumerable<Package>;
        }

        public void StorePackagesWithProvides(string provides, IEnumerable<Package> packagesWithProvides)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(provides, nameof(provides));
            Verifier.VerifyArgumentIsNotNullOrContainsNull(packagesWithProvides, nameof(packagesWithProvides));

            ThrowIfDisposed();

            string? cacheKey = GenerateKeyForPackageProvides(provides);
            _cache.Set(cacheKey, packagesWithProvides, _defaultCacheItemPolicy);
        }

        private string GenerateKeyForPackageProvides(string provides)
        {
            return PackageProvidesCacheKey + provides;
        }

        public void Clear()
        {
            // Keys are copied into a list first so that removing entries does not alter the
            // sequence being enumerated.
            IList<string> cacheEntryKeys = this._cache.Select(cacheEnty => cacheEnty.Key).ToList();
            foreach (string? key in cacheEntryKeys)
            {
                _cache.Remove(key);
            }

            // The event fires only if an installed packages entry existed when the keys were
            // collected.
            if (cacheEntryKeys.Contains(InstalledPackagesCacheKey))
            {
                InstalledPackagesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void DisposeManagedResources()
        {
            _cache?.Dispose();
            // The cache is released here, and the getters and store methods reject later calls
            // through ThrowIfDisposed.
            _cache = null!;
            base.DisposeManagedResources();
        }
    }
}
