using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// A datatructure for keeping track of compilers that belong to specific targets
    /// </summary>
    internal class TargetCompilerCache
    {
        public event EventHandler Invalidated;

        /// <summary>
        /// The dictionary also serves as the lock object for every member and for
        /// AcquireLockProtectedObjectHolder.
        /// </summary>
        private readonly Dictionary<QualifiedName, TargetCompiler> _targetCompilerCache = new Dictionary<QualifiedName, TargetCompiler>();
        private readonly Func<QualifiedName, TargetCompiler> _getTargetCompiler;

        public TargetCompilerCache(Func<QualifiedName, TargetCompiler> getTargetCompilerFromProject)
        {
            _getTargetCompiler = getTargetCompilerFromProject;
        }

        /// <summary>
        /// Remove all of the compilers that we are caching from the cache. This happens when we aren't going to be able to compile
        /// a target anymore.
        /// </summary>
        public void ClearTargetCompilers()
        {
            lock (_targetCompilerCache)
            {
                _targetCompilerCache.Clear();
            }
            // Raised outside the lock so handlers cannot deadlock against this cache.
            OnCacheInvalidated();
        }

        public TargetCompiler AddCachedTargetCompiler(QualifiedName targetQualifiedName)
        {
            TargetCompiler cachedTargetCompiler;

            lock (_targetCompilerCache)
            {
                // We don't want to compile this, so only include it if it doesn't exist in the cache.
                if (_targetCompilerCache.TryGetValue(targetQualifiedName, out cachedTargetCompiler))
                {
                    // A key stored with a null compiler counts as not cached and is fetched again.
                    if (cachedTargetCompiler != null)
                    {
                        // TargetCompiler already cached at this location.
                        return cachedTargetCompiler;
                    }
                }
            }

            // Not cached, so fetch it from the project and cache it.
            var targetCompiler = _getTargetCompiler(targetQualifiedName);
            AddCachedTargetCompiler(targetQualifiedName, targetCompiler);

            return targetCompiler;
        }

        public void AddCachedTargetCompiler(QualifiedName targetQualifiedName, TargetCompiler targetCompiler)
        {
            lock (_targetCompilerCache)
            {
                //
                // Because adding a compiler to the cache is effectively calling get, we only
                // add it if the key isn't in the dictionary or if the value stored under the
                // associated key is a null reference. If the dictionary already contains a
                // non-null compiler under the key, replacing it would needlessly trigger
                // recompilation of the target's top-level file.
                //
                // If the dictionary contains the key, but the value under that key is null, it is
                // safe to go ahead and replace it.
                //
                if (!_targetCompilerCache.ContainsKey(targetQualifiedName) || _targetCompilerCache[targetQualifiedName] == null)
                {
                    _targetCompilerCache[targetQualifiedName] = targetCompiler;
                }
            }
        }

        /// <summary>
        /// Called when the target compiler under the target qualified name key needs to be replaced in the Dictionary.
        /// </summary>
        public void ReplaceCachedTargetCompiler(QualifiedName targetQualifiedName, TargetCompiler targetCompiler)
        {
            lock (_targetCompilerCache)
            {
                // Unlike AddCachedTargetCompiler, this overwrites unconditionally and raises
                // Invalidated.
                _targetCompilerCache[targetQualifiedName] = targetCompiler;
            }
            OnCacheInvalidated();
        }

        private void OnCacheInvalidated()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }

        public TargetCompiler GetTargetCompiler(QualifiedName targetName)
        {
            lock (_targetCompilerCache)
            {
                TargetCompiler targetCompiler;
                if (_targetCompilerCache.TryGetValue(targetName, out targetCompiler))
                {
                    return targetCompiler;
                }
            }

            // Null means either no entry or an entry stored as null; callers cannot tell the two
            // apart.
            return null;
        }

        public LockedObjectHolder<Dictionary<QualifiedName, TargetCompiler>>
            AcquireLockProtectedObjectHolder()
        {
            // The caller holds the cache lock until the holder is disposed and may then touch the
            // dictionary directly.
            return new LockedObjectHolder<Dictionary<QualifiedName, TargetCompiler>>(_targetCompilerCache);
        }
    }
}
