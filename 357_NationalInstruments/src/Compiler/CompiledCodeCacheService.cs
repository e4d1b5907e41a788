/*
 * Keeps a project's compiler caches in memory and persists them to a database that is created from
 * the project's storage path. The caches cover compile cache entries and their dependency graph,
 * compile signatures, built packages, semantic validity, class hierarchy and dynamic API maps, and
 * a semantic cache. Entries come from compiles, or are loaded from the database on a miss while
 * the write lock is held, and their staleness is then pushed up through their callers. Saving
 * never writes at once: each save builds a DatabaseOperation and enqueues it on a deferred queue,
 * which is committed on project save and close, on detach, and after file saves. Two recursive
 * reader-writer locks guard the caches, with the semantic lock taken before the cache lock, and a
 * monitor on a separate object guards creating and reading the database. Revision tokens tie each
 * saved entry to a document revision, and a verify-and-add strategy saves only entries whose
 * dependencies can also be persisted.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler.Database;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Compiler
{
    //! \brief CompiledCodeCacheService that saves data to a SQLite database.
    public class CompiledCodeCacheService :
        EnvoyService,
        IPersistentCache,
        ISemanticCacheService,
        IInternalPersistentCache,
        IModelObserver
    {
        /// <summary>
        /// Guards the compile caches. AcquireReadLock and AcquireWriteLock hand it out as
        /// disposables, and recursion is allowed so nested acquisitions on one thread succeed. A
        /// write lock also requires the semantic write lock, which AcquireWriteLock takes first.
        /// </summary>
        private readonly ReaderWriterLockSlim _cacheLock = new(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// The main compile cache. It is reached through DependenciesCache,
        /// InternalDependenciesCache and SharedLookupTables, and it holds a back reference to this
        /// service for locks, the database and revision lookups.
        /// </summary>
        private readonly CompiledCodeCacheService.CompiledCodeDependenciesCache _dependencies;
        /// <summary>
        /// Monitor that serializes creating, disposing and lazily reading the database.
        /// VerifyDatabaseLockHeld requires it together with one of the reader-writer locks.
        /// </summary>
        private readonly object _databaseLockObject = new();
        /// <summary>
        /// Compile signatures per compile specification. The indexer creates an empty entry on a
        /// miss, so reads never return null.
        /// </summary>
        private readonly CompiledCodeCacheService.CompiledCodeCompileSignatureCache _signatures =
            new();
        /// <summary>
        /// Built packages keyed by tokens that this cache hands out. Compile cache entries refer to
        /// their package only through such a token.
        /// </summary>
        private readonly CompiledCodeCacheService.CompiledCodeBuiltPackagesCache _builtPackages =
            new();
        /// <summary>
        /// Semantic revision id of each compile specification as of the last file save. The save
        /// strategies and ShouldSaveBuildSpecHierarchy persist an entry only when its revision
        /// equals this value. TryGetLastSavedRevision fills gaps lazily.
        /// </summary>
        private readonly Dictionary<CompileSpecification, SemanticRevisionId>
            _lastSavedDictionary = new();
        /// <summary>
        /// Project-relative Uri per envoy name, locked on itself. GetRevisionTokenCore reads it to
        /// pick a document-level token, the EnsureUriIsInCache overloads and UpdateUri write it,
        /// and RemoveCacheEntry drops the name.
        /// </summary>
        private readonly Dictionary<CompilableEnvoyName, Uri> _envoyNameToUriCache = new();
        /// <summary>
        /// Semantic cache. The two callbacks passed to it in the constructor let it ask this
        /// service about pending dependency updates and deferred exports notifications.
        /// </summary>
        private readonly CompileSemanticCache _semanticCache;
        /// <summary>
        /// Assigned only when the component name cache feature toggle is on at construction.
        /// </summary>
        private readonly IComponentNameCache _componentNameCache;
        /// <summary>
        /// Guards the semantic cache. When its outermost write lock is released, the semantic cache
        /// is notified through OnReleasingWriteLock.
        /// </summary>
        private readonly ReaderWriterLockSlim _semanticCacheLock = new(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Holds database operations until a commit. DisposeDatabase clears it before the database
        /// goes away.
        /// </summary>
        private readonly DeferredDatabaseOperationQueue _deferredDatabaseOperationQueue = new();
        /// <summary>
        /// Compiler services keyed by envoy name. It is filled from attach events, default build
        /// spec changes and async resolution, so it is a concurrent dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<CompilableEnvoyName, CompilerService> _compilerServices = new();

        /// <summary>
        /// When set, replaces GetRevisionTokenCore as the source of revision tokens.
        /// </summary>
        private GetRevisionTokenFunction? _getRevisionTokenOverride;
        private Project? _project;
        /// <summary>
        /// Records whether the project was in PersistInMemoryFiles mode, so that leaving unsaved
        /// mode recreates the database and copies the in-memory entries into it.
        /// </summary>
        private bool _projectWasNewAndUnsaved;
        /// <summary>
        /// Set by the database error callback instead of throwing. Releasing any of the locks logs
        /// it and clears it; database creation reads it to decide success.
        /// </summary>
        private Exception? _databaseAccessException;
        /// <summary>
        /// Cleared when a recreation attempt fails, when deleting the database file fails, or while
        /// the project is in an unsaved-file mode. TryCreateDatabase does nothing while it is
        /// false; a storage path change or NoUnsavedFiles sets it again.
        /// </summary>
        private bool _okToRecreateDatabase = true;

        /// <summary>
        /// Created lazily by the strategy properties below. Each one reuses its _saveStates
        /// dictionary across calls.
        /// </summary>
        private CompileCacheEntryVerifyAndAddStrategy? _compileCacheEntryVerifyAndAddStrategySingleton;
        private SemanticCacheEntryVerifyAndAddStrategy? _semanticCacheEntryVerifyAndAddStrategySingleton;

        /// <summary>
        /// Lets nested cache classes and the database code take the same monitor.
        /// </summary>
        internal object DatabaseLockObject => _databaseLockObject;

        /// <summary>
        /// Extension of the cache database file.
        /// </summary>
        public static readonly string FileExtension = ".lvcodedb";

        /// <summary>
        /// Extension of the journal file that accompanies the database while it is written.
        /// </summary>
        public static readonly string TempFileExtension = ".lvcodedb-journal";

        /// <summary>
        /// Gives typed access to this object's explicit ISemanticCacheService members.
        /// </summary>
        private ISemanticCacheService SemanticCacheService => this;

        /// <summary>
        /// A new delegate over GetRevisionTokenCore is created on each access unless a test
        /// override is installed. The delegate is handed to the database and used by every revision
        /// token snapshot.
        /// </summary>
        internal GetRevisionTokenFunction GetRevisionToken =>
            _getRevisionTokenOverride ?? new GetRevisionTokenFunction(GetRevisionTokenCore);

        /// <summary>
        /// Resolves the revision token for an envoy name and fills in or checks its Uri. A null uri
        /// is looked up in the cache, resolving the envoy when needed. A given uri is stored if the
        /// name is new and must match any cached Uri ignoring case, otherwise the token is Invalid.
        /// The token then comes from the document's Uri, or from the whole project when no Uri is
        /// known.
        /// </summary>
        private RevisionToken GetRevisionTokenCore(CompilableEnvoyName name, ref Uri? uri)
        {
            if(!IsCodeCacheServiceInValidState())
            {
                return RevisionToken.Invalid;
            }

            // Envoy resolution goes through the project, so it runs after the cache lock is
            // released and the result is read back under a second lock.
            bool didExplicitlyCalculateUri = false;

            lock (_envoyNameToUriCache)
            {
                if (uri == null)
                {
                    // On a hit the out parameter already carries the cached Uri back to the
                    // caller.
                    if (!_envoyNameToUriCache.TryGetValue(name, out uri))
                    {
                        didExplicitlyCalculateUri = true;
                    }
                }
                else
                {
                    if (!_envoyNameToUriCache.TryGetValue(name, out var cachedUri))
                    {
                        // The first caller to supply a Uri for a name fixes the cached value.
                        _envoyNameToUriCache[name] = uri;
                    }
                    // Sanity checking against cache.
                    else if (!AreEqualIgnoringCase(uri, cachedUri))
                    {
                        return RevisionToken.Invalid;
                    }
                }
            }

            // EnsureUriIsInCache caches a Uri only when the envoy resolves. Otherwise uri stays
            // null and the project-wide token is used.
            if(didExplicitlyCalculateUri)
            {
                // EnsureUriIsInCache only writes the cache when the envoy resolves. If it did
                // not, the Uri stays null.
                EnsureUriIsInCache(name);
                lock (_envoyNameToUriCache)
                {
                    _envoyNameToUriCache.TryGetValue(name, out uri);
                }
            }

            // GetRevisionTokenFromUriCore accepts a null Uri and then returns the project's token.
            return GetRevisionTokenFromUriCore(uri!);
        }

        /// <summary>
        /// Compares the absolute form of both Uris using ordinal, case-insensitive comparison, so
        /// Folder/A.gvi and folder/a.gvi count as the same.
        /// </summary>
        private bool AreEqualIgnoringCase(Uri uri1, Uri uri2) =>
            Uri.Compare(uri1, uri2, UriComponents.AbsoluteUri, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;

        /// <summary>
        /// Returns Invalid when the associated envoy is not rooted in a project. Given a Uri, it
        /// asks the storage manager for that document's token; without one, it uses the project's
        /// token.
        /// </summary>
        private RevisionToken GetRevisionTokenFromUriCore(Uri? uri)
        {
            var project = AssociatedEnvoy.Rooted ? AssociatedEnvoy.Project : null;

            if (project == null)
            {
                return RevisionToken.Invalid;
            }

            if (uri != null)
            {
                var absUri = uri.ToString();
                return project.StorageManager.GetRevisionToken(absUri);
            }
            else
            {
                return project.GetRevisionToken();
            }
        }

        /// <summary>
        /// Used as a gate before every save. It is false when the service is in an invalid state,
        /// when a Uri conflicts with the cached one, or when the storage manager reports an invalid
        /// token.
        /// </summary>
        private bool IsDocumentRevisionTokenValid(CompilableEnvoyName name)
        {
            Uri? uri = null;
            return GetRevisionToken(name, ref uri).IsValid;
        }

        #region Implementation of ICompiledCodeCacheService

        #region Cache Access Locks
        /// <summary>
        /// The returned disposable logs any flagged database exception before exiting the read
        /// lock.
        /// </summary>
        public IDisposable AcquireReadLock()
        {
            _cacheLock.EnterReadLock();
            return new DisposeAction(this.ReleaseCacheReadLock);
        }

        private void ReleaseCacheReadLock()
        {
            HandleDatabaseAccessExceptionIfFlagged();
            _cacheLock.ExitReadLock();
        }

        /// <summary>
        /// The returned disposable releases both locks in ReleaseCacheWriteLock.
        /// </summary>
        public IDisposable AcquireWriteLock()
        {
            // We need to grab semantic lock first to avoid deadlock. This is because many of the
            // methods that loop over all entries acquire the semantic lock first.
            _semanticCacheLock.EnterWriteLock();
            _cacheLock.EnterWriteLock();
            return new DisposeAction(this.ReleaseCacheWriteLock);
        }

        /// <summary>
        /// Exits the cache lock before the semantic lock, the reverse of acquisition. The semantic
        /// cache is notified only when this is the outermost semantic write: with two nested
        /// acquisitions, the first dispose sees a count of 2 and skips it, the second sees 1 and
        /// notifies.
        /// </summary>
        private void ReleaseCacheWriteLock()
        {
            this.HandleDatabaseAccessExceptionIfFlagged();
            _cacheLock.ExitWriteLock();
            if (_semanticCacheLock.RecursiveWriteCount == 1)
            {
                _semanticCache.OnReleasingWriteLock();
            }
            _semanticCacheLock.ExitWriteLock();
        }

        /// <summary>
        /// Failed reads or writes to the database do not throw; the exception is flagged instead.
        /// While holding the read or write locks on the CodeCacheService, exceptions from the
        /// Value setter or getter could otherwise prevent the locks from being released.
        /// So this function should be called in the Dispose (which releases the locks).
        /// </summary>
        private void HandleDatabaseAccessExceptionIfFlagged()
        {
            // Logs the exception through two channels and clears it, so each flagged failure is
            // reported once.
            if (_databaseAccessException is not null)
            {
                CompileHelper.LogException(_databaseAccessException, "Failed to read corrupt code cache database entry.");
                CompilerEventSource.Log.ExceptionWhileReadingDatabase(_databaseAccessException);
                _databaseAccessException = null;
            }
        }

        /// <summary>
        /// True if the current thread holds the cache lock in any mode.
        /// </summary>
        private bool IsCacheLockHeld()
        {
            return _cacheLock.IsReadLockHeld || _cacheLock.IsUpgradeableReadLockHeld ||
                   _cacheLock.IsWriteLockHeld;
        }

        /// <summary>
        /// Throws through ExceptionGenerator when the current thread holds no cache lock. The
        /// dependency cache and the component name cache use it as a precondition.
        /// </summary>
        public void VerifyCacheLockHeld()
        {
            if (!IsCacheLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding the ${_cacheLock} lock"));
            }
        }

        /// <summary>
        /// The opposite check. PopulateUriCache and the pending-update checks call it before work
        /// that must not run inside the cache lock.
        /// </summary>
        public void VerifyCacheLockNotHeld()
        {
            if (IsCacheLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must NOT be called while holding the {_cacheLock} lock"));
            }
        }

        /// <summary>
        /// Only write mode counts here. Read and upgradeable read modes do not.
        /// </summary>
        private bool IsCacheWriteLockHeld()
        {
            return _cacheLock.IsWriteLockHeld;
        }

        /// <summary>
        /// Required by ClearCaches, RemoveCacheEntry and the component name cache writers, which
        /// change the compile caches.
        /// </summary>
        internal void VerifyCacheWriteLockHeld()
        {
            if (!IsCacheWriteLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding the {_cacheLock} write lock"));
            }
        }
        #endregion Cache Access Locks

        #region LockingLogic

        /// <summary>
        /// True if the current thread holds the semantic lock in any mode.
        /// </summary>
        private bool IsSemanticCacheLockHeld()
        {
            return _semanticCacheLock.IsReadLockHeld || _semanticCacheLock.IsUpgradeableReadLockHeld ||
                   _semanticCacheLock.IsWriteLockHeld;
        }

        /// <summary>
        /// The returned disposable logs any flagged database exception before exiting the read
        /// lock.
        /// </summary>
        IDisposable ISemanticCacheService.AcquireSemanticCacheReadLock()
        {
            _semanticCacheLock.EnterReadLock();
            return new DisposeAction(this.ReleaseSemanticCacheReadLock);
        }

        private void ReleaseSemanticCacheReadLock()
        {
            HandleDatabaseAccessExceptionIfFlagged();
            _semanticCacheLock.ExitReadLock();
        }

        /// <summary>
        /// A write lock taken alone. AcquireWriteLock also enters this lock, recursively, before
        /// the cache lock.
        /// </summary>
        IDisposable ISemanticCacheService.AcquireSemanticCacheWriteLock()
        {
            _semanticCacheLock.EnterWriteLock();

            return new DisposeAction(this.ReleaseSemanticCacheWriteLock);
        }

        /// <summary>
        /// Notifies the semantic cache only on release of the outermost write. RecursiveWriteCount
        /// is read before the exit, so a value of 1 means this is the last level.
        /// </summary>
        private void ReleaseSemanticCacheWriteLock()
        {
            this.HandleDatabaseAccessExceptionIfFlagged();

            if (_semanticCacheLock.RecursiveWriteCount == 1)
            {
                this._semanticCache.OnReleasingWriteLock();
            }

            _semanticCacheLock.ExitWriteLock();
        }

        /// <summary>
        /// Throws when the current thread holds the semantic lock in no mode.
        /// </summary>
        void ISemanticCacheService.VerifySemanticCacheLockHeld()
        {
            if (!IsSemanticCacheLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding the ${_semanticCacheLock} lock"));
            }
        }

        /// <summary>
        /// Throws when the current thread holds the semantic lock in any mode.
        /// </summary>
        void ISemanticCacheService.VerifySemanticCacheLockNotHeld()
        {
            if (IsSemanticCacheLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must NOT be called while holding the ${_semanticCacheLock} lock"));
            }
        }

        /// <summary>
        /// Only write mode counts here.
        /// </summary>
        private bool IsSemanticCacheWriteLockHeld()
        {
            return _semanticCacheLock.IsWriteLockHeld;
        }

        /// <summary>
        /// CalculateHasPendingDependencyUpdates and CalculateHasPendingUpdates require this lock
        /// before they read semantic cache state.
        /// </summary>
        void ISemanticCacheService.VerifySemanticCacheWriteLockHeld()
        {
            if (!IsSemanticCacheWriteLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding the ${_semanticCacheLock} lock"));
            }
        }

        /// <summary>
        /// Some cache entries such as <see cref="CompiledCodeCacheService.CompiledCodeCompileSignatureCache"/>
        /// are read-only, so lock is only needed when reading the database.
        /// </summary>
        private void VerifyDatabaseLockHeld()
        {
            // The reader-writer check runs first, so a call with no lock at all reports that
            // failure rather than the monitor failure.
            VerifyCodeCacheOrSemanticCacheLockHeld();
            VerifyLockHeld(_databaseLockObject, nameof(_databaseLockObject));
        }

        /// <summary>
        /// Either lock is enough. Save paths run under the cache lock, while semantic saves and
        /// revision bumps run under the semantic lock.
        /// </summary>
        private void VerifyCodeCacheOrSemanticCacheLockHeld()
        {
            if (!IsCacheLockHeld() && !IsSemanticCacheLockHeld())
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding the ${_cacheLock} or the ${_semanticCacheLock} lock"));
            }
        }

        /// <summary>
        /// Checks that the current thread has not entered the database monitor.
        /// </summary>
        private void VerifyDatabaseLockNotHeld()
        {
            VerifyLockNotHeld(_databaseLockObject, nameof(_databaseLockObject));
        }

        /// <summary>
        /// Monitor.IsEntered checks only the current thread, so another thread holding the monitor
        /// does not satisfy this check.
        /// </summary>
        private void VerifyLockHeld(object lockObj, string lockName)
        {
            if (!Monitor.IsEntered(lockObj))
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must be called while holding a {lockName} lock"));
            }
        }

        /// <summary>
        /// Throws if the current thread has already entered the given monitor.
        /// </summary>
        private void VerifyLockNotHeld(object lockObj, string lockName)
        {
            if (Monitor.IsEntered(lockObj))
            {
                ExceptionGenerator.InvalidOperation(FormattableString.Invariant($"This operation must NOT be called while holding a {lockName} lock"));
            }
        }
        #endregion LockingLogic

        /// <summary>
        /// Set to true only in OnDetach after the caches are cleared. From then on
        /// IsCodeCacheServiceInValidState is false and ThrowIfDisposed throws.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        #endregion Implementation of ICompiledCodeCacheService

        #region ctor

        /// <summary>
        /// The dependency cache gets a back reference to this service. The semantic cache gets two
        /// callbacks that it calls while holding its own write lock. The component name cache
        /// exists only when its toggle is on.
        /// </summary>
        public CompiledCodeCacheService()
        {
            _dependencies = new CompiledCodeDependenciesCache(this);
            _semanticCache = new CompileSemanticCache(this,
                CalculateHasPendingDependencyUpdates, IsIndefinitelyDeferringExportsChangedNotifications);

            if(CompilerFeatureToggles.IsComponentNameCacheEnabled)
            {
                _componentNameCache = new ComponentNameCache(this);
            }
        }

        /// <summary>
        /// CompiledCodeCacheService constructor that takes a delegate to be used as the implementation
        /// of <see cref="GetRevisionTokenFunction"/>. This is intended to be used for testing purposes only.
        /// </summary>
        internal CompiledCodeCacheService(GetRevisionTokenFunction getRevisionToken)
            : this()
        {
            // Chains to the default constructor, so all caches exist before the override is
            // stored.
            _getRevisionTokenOverride = getRevisionToken;
        }

        /// <summary>
        /// Passing null restores GetRevisionTokenCore as the token source.
        /// </summary>
        internal void SetRevisionTokenOverrideForTesting(GetRevisionTokenFunction? getRevisionTokenOverride)
        {
            _getRevisionTokenOverride = getRevisionTokenOverride;
        }

        /// <summary>
        /// Looks up a compiler service by the envoy name of the specification. Only services that
        /// were attached or resolved earlier are found.
        /// </summary>
        private bool TryGetAttachedCompilerService(CompileSpecification compileSpecification, out CompilerService? compilerService)
        {
            CompilableEnvoyName name = compileSpecification.EnvoyName;
            return _compilerServices.TryGetValue(name, out compilerService);
        }

        /// <summary>
        /// Callback for the semantic cache. It returns false once the service is invalid. With no
        /// compiler service attached, it schedules a resolve-and-recheck and reports pending
        /// updates, so the entry stays untrusted until the recheck runs. Otherwise it computes the
        /// answer and, when asked to, schedules another recheck after the definition's events
        /// drain.
        /// </summary>
        private bool CalculateHasPendingDependencyUpdates(CompileSpecification compileSpecification)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return false;
            }

            SemanticCacheService.VerifySemanticCacheWriteLockHeld();
            if (!TryGetAttachedCompilerService(compileSpecification, out var compilerService))
            {
                ResolveAndUpdateWhenHasPendingUpdatesComplete(compileSpecification);
                return true;
            }

            var result = CalculateHasPendingUpdates(compilerService!, compileSpecification, out var updateCacheAgainWhenDefinitionPendingUpdatesComplete);
            if (updateCacheAgainWhenDefinitionPendingUpdatesComplete)
            {
                UpdateSemanticCacheWhenPendingUpdatesComplete(compilerService!, compileSpecification);
            }

            return result;
        }

        /// <summary>
        /// Fire-and-forget UI activity. Failures are not returned to the caller.
        /// </summary>
        private void ResolveAndUpdateWhenHasPendingUpdatesComplete(CompileSpecification compileSpecification)
        {
            _project!.ScheduledActivityManager.RunUIActivityAsync("Resolve and update cache", () => ResolveAndUpdateWhenDefinitionHasPendingUpdatesCompleteAsync(compileSpecification)).IgnoreAwait(nameof(ResolveAndUpdateWhenHasPendingUpdatesComplete));
        }

        /// <summary>
        /// Validity is checked before and after the await because the project can close or detach
        /// while the compiler service is resolved.
        /// </summary>
        private async Task ResolveAndUpdateWhenDefinitionHasPendingUpdatesCompleteAsync(CompileSpecification compileSpecification)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            var compilerService = await TryGetCompilerServiceAsync(compileSpecification);

            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            // A null compiler service is handled by the state check at the start of the called
            // method, which then returns without work.
            await this.UpdateSemanticCacheWhenPendingUpdatesCompleteAsync(compilerService!, compileSpecification);
        }

        /// <summary>
        /// Prefers an attached compiler service. Otherwise it resolves the qualified name in the
        /// project, takes the first envoy that matches the name, and caches its compiler service
        /// under that envoy's own name for later lookups.
        /// </summary>
        private async Task<CompilerService?> TryGetCompilerServiceAsync(CompileSpecification compileSpecification)
        {
            if(TryGetAttachedCompilerService(compileSpecification, out var compilerService))
            {
                return compilerService;
            };

            var envoys = await _project!.ResolveAsync(compileSpecification.EnvoyName.QualifiedName);

            if(!IsCodeCacheServiceInValidState())
            {
                return null;
            }

            var envoy = envoys.FirstOrDefault(e => compileSpecification.EnvoyName.DoesEnvoyMatch(e));
            compilerService = envoy?.GetCompilerService();
            if(compilerService is not null)
            {
                var name = envoy!.GetCompilableEnvoyName();
                // TryAdd keeps any entry that another path added meanwhile, so an attached service
                // is not replaced by the resolved one.
                _compilerServices.TryAdd(name, compilerService);
            }

            return compilerService;
        }

        /// <summary>
        /// Schedules the async recheck on the UI activity manager and does not wait for it.
        /// </summary>
        private void UpdateSemanticCacheWhenPendingUpdatesComplete(CompilerService compilerService, CompileSpecification compileSpecification)
        {
            _project!.ScheduledActivityManager.RunUIActivityAsync("Notify when hasPendingDependencyUpdates is false", () => { return UpdateSemanticCacheWhenPendingUpdatesCompleteAsync(compilerService, compileSpecification); }).IgnoreAwait(nameof(UpdateSemanticCacheWhenPendingUpdatesComplete));
        }

        /// <summary>
        /// With no attached compiler service the answer is false, so only services that are already
        /// known can defer.
        /// </summary>
        private bool IsIndefinitelyDeferringExportsChangedNotifications(CompileSpecification compileSpecification)
        {
            if (!TryGetAttachedCompilerService(compileSpecification, out var compilerService))
            {
                return false;
            }

            return CompileHelper.IsEnvoyIndefinitelyDeferringExportsChangedNotifications(compilerService!.AssociatedEnvoy);
        }

        /// <summary>
        /// Waits until the definition has delivered all pending exports-changed notifications, then
        /// rechecks the semantic cache entry. Validity is checked again after the wait because the
        /// project can close meanwhile.
        /// </summary>
        private async Task UpdateSemanticCacheWhenPendingUpdatesCompleteAsync(CompilerService compilerService, CompileSpecification compileSpecification)
        {
            if (!CheckAndHandleCacheAndCompilerServiceInValidStateForPendingDependencyUpdate(compilerService, compileSpecification))
            {
                return;
            }

            var definition = compilerService.AssociatedEnvoy.ReferenceDefinition;
            if (definition is not null)
            {
                await definition.WaitForAllPendingExportsChangedNotificationsAsync();
            }

            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            UpdateSemanticCacheIfHasPendingUpdatesComplete(compilerService, compileSpecification);
        }

        /// <summary>
        /// Returns true only if both the service and the compiler service can be used. An invalid
        /// compiler service makes it clear the entry's pending-updates flag, so the entry is not
        /// left waiting for a service that will not report.
        /// </summary>
        private bool CheckAndHandleCacheAndCompilerServiceInValidStateForPendingDependencyUpdate(CompilerService compilerService, CompileSpecification compileSpecification)
        {
            if (!IsCodeCacheServiceInValidState() || compilerService is null)
            {
                return false;
            }

            // The caller must not hold the cache lock, because
            // UpdateSemanticCacheHasPendingUpdatesChanged next takes the semantic write lock,
            // which has to come first in the lock order.
            VerifyCacheLockNotHeld();

            if (!compilerService.IsCompilerServiceInValidState)
            {
                UpdateSemanticCacheHasPendingUpdatesChanged(compileSpecification, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares the entry's recorded call signatures with the source model and clears the
        /// entry's pending flag when they match and nothing is pending. Method call targets are
        /// gathered before the lock is taken.
        /// </summary>
        private void UpdateSemanticCacheIfHasPendingUpdatesComplete(CompilerService compilerService, CompileSpecification compileSpecification)
        {
            var envoy = compilerService.AssociatedEnvoy;
            // This doesn't include subscope method call targets, but that's still fine here.
            var methodCallTargets = (envoy?.GetMethodCallTargets()) ?? Enumerable.Empty<IMethodCallTarget>();

            // Validity is checked again after the lock is acquired, since the wait for it can
            // outlast the project.
            using var writeLock = SemanticCacheService.AcquireSemanticCacheWriteLock();

            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            // Reads the current semantic cache entry for the specification under the semantic
            // write lock.
            var cacheEntry = _semanticCache[compileSpecification];

            // Stale and trusted entries are not touched: stale ones are rebuilt anyway and trusted
            // ones have nothing pending.
            if (cacheEntry.IsStale || cacheEntry.IsTrusted)
            {
                return;
            }

            // The sourceModel is the source of truth, so if it doesn't behave how the caches expect, we should
            // give precedence to the source model. This will happen when there are conflicts e.g. between
            // dot-operators on a subVI and their corresponding source code in the source template.
            var hasPendingDependencyUpdates = !DoSemanticSignaturesMatchSourceModel(compileSpecification, cacheEntry, methodCallTargets)
                || (compilerService is not null && CalculateHasPendingUpdates(compilerService, compileSpecification, out var updateCacheAgainWhenDefinitionPendingUpdatesComplete));
            // When updates are still pending the entry is left unchanged; only a change to false
            // is written.
            if (!hasPendingDependencyUpdates)
            {
                UpdateSemanticCacheHasPendingUpdatesChanged(compileSpecification, hasPendingDependencyUpdates);
            }
        }

        /// <summary>
        /// Compares lists of semantic signatures from the method calls in the semantic cache entry
        /// to the signatures from the source model, ignoring order of the Lists.
        /// </summary>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <param name="cacheEntry">The cache entry.</param>
        /// <param name="methodCallTargets">Method call targets from the source model.</param>
        /// <returns>True if lists match, otherwise false and they don't match.</returns>
        private bool DoSemanticSignaturesMatchSourceModel(CompileSpecification compileSpecification, SemanticCacheEntry cacheEntry,
            IEnumerable<IMethodCallTarget> methodCallTargets)
        {
            // If this CompileSpecification represents a SubScope of another VI or Polymorphic VI,
            // those SubScopes aren't included in the methodCallTargets. We have to add special logic
            // to not just check for missing method call targets, since those SubScopes are hanging around
            // for a while in the SemanticCacheEntry, but they don't have any method call targets since
            // the technology hasn't generated them yet.
            if (compileSpecification.Name.HasSubscope)
            {
                // Specifications with a subscope are reported as matching because their method
                // call targets do not appear in the source model list.
                return true;
            }

            // Compares as multisets, so signatures {A, B} in the source model match {B, A} in the
            // cache entry, but {A} does not match {A, B}.
            return methodCallTargets.Select(mct => mct.Signature).UnorderedEquals(cacheEntry.Signatures);
        }

        /// <summary>
        /// Updates the semantic cache entry with the latest values of HasPendingDependencyUpdates.
        /// The entry is re-evaluated immediately so that the effect of HasPendingDependencyUpdates is applied to all
        /// other flags.
        /// </summary>
        /// <param name="compileSpecification"></param>
        /// <param name="hasPendingDependencyUpdates"></param>
        private void UpdateSemanticCacheHasPendingUpdatesChanged(CompileSpecification compileSpecification, bool hasPendingDependencyUpdates)
        {
            // Validity is checked before and after the lock is acquired, because the acquisition
            // can block while the project closes.
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            // Taking the semantic write lock makes the read of the entry and the staleness update
            // one step for other semantic cache users.
            using var writeLock = SemanticCacheService.AcquireSemanticCacheWriteLock();

            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            // Reads the entry again under the lock so the stale and trusted check sees current
            // state.
            var cacheEntry = _semanticCache[compileSpecification];
            // Stale and trusted entries are left unchanged, as in
            // UpdateSemanticCacheIfHasPendingUpdatesComplete.
            if (cacheEntry.IsStale || cacheEntry.IsTrusted)
            {
                return;
            }

            ((ISemanticCache)_semanticCache).EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(
                compileSpecification, hasPendingDependencyUpdates);
        }

        /// <summary>
        /// Calculate if there are pending dependency updates, indicating that the cache is Untrusted.
        /// Callable from either the host thread or another realm, but though its presence on the
        /// <see cref="CompiledCodeCacheService"/>, it is only called from within the write lock of the semantic cache.
        /// </summary>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <param name="updateCacheAgainWhenDefinitionPendingUpdatesComplete">
        /// True if the cache should also have its HasPendingDependencyUpdates value updated when pending dependency updates complete.
        /// This will be true when a compile is in <see cref="CompilePhase.SemanticAnalysis"/>, or when we are called from a non-host realm.
        /// </param>
        /// <returns>True if there are any pending dependency updates. This refers to both LinkingMessages and definition/component events.</returns>
        private bool CalculateHasPendingUpdates(CompilerService compilerService, CompileSpecification compileSpecification, out bool updateCacheAgainWhenDefinitionPendingUpdatesComplete)
        {
            // The semantic write lock must already be held. Without it this throws before anything
            // is computed.
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            // Off the host thread the detailed check is skipped. The result reports pending
            // updates and asks the caller to check again later.
            if (!Host.CheckAccess())
            {
                updateCacheAgainWhenDefinitionPendingUpdatesComplete = true;
                return true;
            }

            var hasPendingDependencyUpdates = CalculateHasPendingDependencyUpdatesDetailed(compilerService, compileSpecification,
                out var compilerServiceHasPendingUpdates, out var definitionHasPendingUpdates);
            // A recheck is requested only when the definition has pending events and the compiler
            // service has none. For example, definition true and compiler false requests one,
            // while both true does not.
            var updateWhenDefinitionPendingUpdatesComplete = definitionHasPendingUpdates && !compilerServiceHasPendingUpdates;

            updateCacheAgainWhenDefinitionPendingUpdatesComplete = updateWhenDefinitionPendingUpdatesComplete;

            return hasPendingDependencyUpdates;
        }

        /// <summary>
        /// Calculates detailed dependency update information for the cache compile spec, which is primarily used
        /// to determine when the cache entry can be updated.
        ///
        /// Callable only from the UI realm. Otherwise the results may be incorrect.
        /// </summary>
        /// <param name="compilerService">The <see cref="CompilerService"/> for the cache entry's associated envoy.</param>
        /// <param name="associatedCompileSpecification">
        /// The <see cref="CompileSpecification"/> for the cache entry. Note that this may be default under certain circumstances,
        /// e.g. a VI that has been detached from its project.
        /// </param>
        /// <param name="compilerServiceHasPendingUpdates">
        /// Indicates if the compiler service has linking message updates that are still pending.
        /// </param>
        /// <param name="definitionHasPendingUpdates">
        /// Indicates if the envoy's reference definition has pending component events, e.g. item registration or prerequisites changed.
        /// Since the <see cref="CompiledCodeCacheService"/> does not persist these events, we should only store
        /// the cache entry as if it has CalculatedHasPendingUpdates==true under two circumstances:
        ///     1. The <see cref="compilerServiceHasPendingUpdates"/> is true, i.e. the compile is in progress and the compile unit's state is Partial or PartialAndPendingRebuildRequest.
        ///     2. A 'WhenAllCompleteAsync' AcquireCodeSpace request is made on the envoy. This ensures that all of the events will actually be processed.
        /// </param>
        /// <returns>
        /// True if the compileSpec has pending updates.
        /// </returns>
        private bool CalculateHasPendingDependencyUpdatesDetailed(CompilerService compilerService, CompileSpecification associatedCompileSpecification,
            out bool compilerServiceHasPendingUpdates, out bool definitionHasPendingUpdates)
        {
            // An envoy-less compiler service reports nothing pending and asks for no recheck.
            var envoy = compilerService.AssociatedEnvoy;
            if (envoy is null)
            {
                compilerServiceHasPendingUpdates = false;
                definitionHasPendingUpdates = false;
                return false;
            }

            // Only linking messages for the semantic analysis phase are considered.
            compilerServiceHasPendingUpdates = compilerService.HasPendingLinkingMessageUpdates(associatedCompileSpecification, CompilePhase.SemanticAnalysis);

            var definition = envoy.ReferenceDefinition;
            if (definition is not null)
            {
                // Definition events from targets that defer indefinitely are ignored, per the
                // helper's name.
                definitionHasPendingUpdates = CompileHelper.HasPendingDependencyUpdatesIgnoreIndefinitelyDeferringTargets(definition);
            }
            else
            {
                definitionHasPendingUpdates = false;
            }

            return compilerServiceHasPendingUpdates || definitionHasPendingUpdates;
        }

        #endregion ctor

        #region Initialization and Cleanup
        /// <summary>
        /// Passed to the database as its error callback. It records the error and does not throw;
        /// the next lock release reports it.
        /// </summary>
        private void FlagDatabaseAccessException(Exception exception)
        {
            _databaseAccessException = exception;
        }

        /// <summary>
        /// Null until TryCreateDatabase succeeds and again after DisposeDatabase. Many save paths
        /// therefore check IsDatabaseCreated or go through the queue.
        /// </summary>
        internal CompiledCodeCacheDatabase? Database
        {
            get;
            private set;
        }

        /// <summary>
        /// True exactly while a database instance is held.
        /// </summary>
        internal bool IsDatabaseCreated => Database is not null;

        /// <summary>
        /// Creates the database unless creation is disabled globally, the project persists
        /// in-memory files, the service is invalid, the database already exists, or recreation was
        /// blocked. Under both write locks and the database monitor it checks again, tries once,
        /// and on failure deletes the file and tries one more time.
        /// </summary>
        internal bool TryCreateDatabase(bool syncWithInMemoryCache)
        {
            if (CompilerService.DisableCompiledCodeCacheServiceDatabase ||
                (_project!.ConsiderUnsavedState == ConsiderUnsavedState.PersistInMemoryFiles) ||
                !IsCodeCacheServiceInValidState() || IsDatabaseCreated || !_okToRecreateDatabase)
            {
                return false;
            }

            // Lock order here is semantic write, cache write, then the database monitor, the same
            // order TryRecreateDatabaseIfCreateDatabaseFailed and the lazy load in the dependency
            // indexer rely on.
            using (AcquireWriteLock())
            {
                if (!IsCodeCacheServiceInValidState())
                {
                    return false;
                }

                lock (_databaseLockObject)
                {
                    // Rechecked under the monitor because another thread may have created the
                    // database, or blocked recreation, while this one waited for the locks.
                    if (!IsDatabaseCreated && _okToRecreateDatabase && TryCreateProjectInfo(out CompiledCodeCacheDatabase.ProjectInfo projectInfo))
                    {
                        // The second attempt runs only when the first returns false, through the
                        // short-circuiting OR.
                        bool databaseIsCreatedSuccessfully = TryCreateDatabaseFromProjectInfo(projectInfo, syncWithInMemoryCache) ||
                                                             TryRecreateDatabaseIfCreateDatabaseFailed(projectInfo);
                        return databaseIsCreatedSuccessfully;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Second chance after a failed open. It deletes the database file, creates it again,
        /// always syncing in-memory entries, and logs the first failure either way. If the second
        /// attempt fails it disposes the database and blocks further attempts until a storage path
        /// change or a return to NoUnsavedFiles.
        /// </summary>
        private bool TryRecreateDatabaseIfCreateDatabaseFailed(CompiledCodeCacheDatabase.ProjectInfo projectInfo)
        {
            // Saved before cleanup, because CleanupAfterCreateDatabaseFailed clears
            // _databaseAccessException.
            var firstFailureReason = _databaseAccessException;
            CleanupAfterCreateDatabaseFailed(deleteFile: true);
            // The new database starts empty after the file was deleted, so the in-memory entries
            // are always copied into it.
            bool databaseCreationSucceeded = TryCreateDatabaseFromProjectInfo(projectInfo, true);
            // Log the exception even if we fail to recreate the database. We must log here because after
            // CleanupAfterCreateDatabaseFailed, the _databaseAccessException will be cleared.
            LogDatabaseCreationFailure(firstFailureReason, databaseCreationSucceeded);

            if (!databaseCreationSucceeded)
            {
                CompilerEventSource.Log.FailedToOpenDatabase(firstFailureReason);
                // If we failed to recreate the database in the second attempt, do extra cleanup and try not to create a
                // database in session anymore.
                CleanupAfterCreateDatabaseFailed(deleteFile: false);
                // Stops every later TryCreateDatabase call until ModelPropertyChanged or
                // HandleProjectAboutToMove sets the flag back to true.
                _okToRecreateDatabase = false;
                return false;
            }

            CompilerEventSource.Log.DatabaseRecreated(firstFailureReason);

            return true;

            // Writes one log entry that includes the first failure and whether recreation worked.
            // With no recorded exception it logs a plain error message.
            void LogDatabaseCreationFailure(Exception? exception, bool secondAttemptSucceeded)
            {
                string message = "Unable to open " + FileExtension + ". " +
                                 (secondAttemptSucceeded ? "Recreation succeeded." : "Recreation failed.");
                if (exception != null)
                {
                    CompileHelper.LogException(exception, message);
                }
                else
                {
                    Log.LogError(174943538, null, message + " Unknown reason; no exception occurred.");
                }
            }
        }

        /// <summary>
        /// Clears the flagged exception both before and after disposing, so an error raised while
        /// disconnecting or deleting is discarded too.
        /// </summary>
        private void CleanupAfterCreateDatabaseFailed(bool deleteFile)
        {
            _databaseAccessException = null;
            DisposeDatabase(deleteFile);
            _databaseAccessException = null;
        }

        /// <summary>
        /// Create an instance of <see cref="CompiledCodeCacheDatabase"/>.
        /// </summary>
        /// <param name="syncWithInMemoryCache">
        ///   Whether to sync the compile cache with the semantic cache.
        /// </param>
        /// <returns>
        /// If <see cref="TryCreateDatabase"/> succeeds.
        /// </returns>
        private bool TryCreateDatabaseFromProjectInfo(CompiledCodeCacheDatabase.ProjectInfo projectInfo, bool syncWithInMemoryCache)
        {
            // Requires the database monitor and one of the reader-writer locks, which
            // TryCreateDatabase already holds.
            VerifyDatabaseLockHeld();

            try
            {
                // The database receives the revision token source and the error callback. Create
                // may report a problem through the callback without throwing.
                Database = CompiledCodeCacheDatabase.Create(projectInfo, GetRevisionToken, FlagDatabaseAccessException);

                // Any of these means the open failed, and the caller may recreate the database.
                if (Database is null || !Database.HasValidConnection || _databaseAccessException is not null)
                {
                    return false;
                }
                // The queue is bound to this database and the project's activity manager. If that
                // fails, creation fails.
                if(!_deferredDatabaseOperationQueue.Initialize(_project!.ScheduledActivityManager, Database))
                {
                    return false;
                }

                // Order matters: in-memory entries are queued, the queue is committed so the
                // database holds them, and only then are the caches reloaded, so the loaded tables
                // include what was just written.
                if (syncWithInMemoryCache)
                {
                    SaveInMemoryCacheEntriesToDatabase();
                    CommitAllPendingDatabaseOperations();
                    LoadCachesFromDatabase();
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Caught exceptions are recorded in the same field the callback uses, so one check
                // below covers both paths.
                _databaseAccessException = exception;
            }

            // Success means no error was flagged or caught during the whole sequence.
            return _databaseAccessException is null;
        }

        /// <summary>
        /// This should be invoked in Database Access Thread unless the lock object is acquired.
        /// </summary>
        internal void QueueDatabaseOperation(DatabaseOperation info)
        {
            // Operations wait in the queue until a synchronous or async commit runs.
            _deferredDatabaseOperationQueue.Enqueue(info);
        }

        /// <summary>
        /// Synchronous commit, used while the caller holds the locks, for example before the
        /// database is disposed.
        /// </summary>
        internal void CommitAllPendingDatabaseOperations()
        {
            _deferredDatabaseOperationQueue.Commit();
        }

        /// <summary>
        /// Snapshots the in-memory compile specifications and the semantic cache keys, then runs
        /// both through the verify-and-add strategies, which queue only the entries that qualify.
        /// </summary>
        private void SaveInMemoryCacheEntriesToDatabase()
        {
            var compileSpecifications =
                _dependencies.GetAllInMemoryCacheEntries().Select(pair => pair.Key);
            VerifyCompileCacheEntryAndAddToDatabase(compileSpecifications.ToList());
            VerifySemanticCacheEntryAndAddToDatabase(_semanticCache.Keys());
        }

        /// <summary>
        /// Fails for a project with no storage path, such as a new project that has not been saved.
        /// In that case projectInfo stays default.
        /// </summary>
        private bool TryCreateProjectInfo(out CompiledCodeCacheDatabase.ProjectInfo projectInfo)
        {
            projectInfo = default;

            if (string.IsNullOrEmpty(_project?.StoragePath))
            {
                return false;
            }

            projectInfo = new CompiledCodeCacheDatabase.ProjectInfo(_project, _project.StoragePath, _project.IsSingleDirectoryProject);
            return true;
        }

        /// <summary>
        /// Flushes queued operations at UI priority before the base save handling runs.
        /// </summary>
        protected override async Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            await _deferredDatabaseOperationQueue.CommitAsync(AsyncTaskPriority.UI);
            await base.OnProjectSaveAsync(associatedEnvoy);
        }

        /// <summary>
        /// Flushes queued operations at UI priority before the base close handling runs.
        /// </summary>
        protected override async Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            await _deferredDatabaseOperationQueue.CommitAsync(AsyncTaskPriority.UI);
            await base.OnProjectCloseAsync(associatedEnvoy);
        }

        /// <summary>
        /// Loads build spec hierarchies, build specs, callers, semantic validity and class data
        /// from the database into the dependency cache.
        /// </summary>
        private void LoadCachesFromDatabase()
        {
            VerifyDatabaseLockHeld();

            Dictionary<CompileSpecification, SemanticValidity> validityDictionary;
            Dictionary<CompileSpecification, CompileSpecification> loadedClassHierarchyInformation;
            // Perform all database operations and do error checks
            // before modifying the _dependencies property as this has to happen under the write lock.
            // There's no transaction or rollback in CompiledCodeCacheDatabase and _dependencies may be used
            // to initialize CompiledCodeCacheDatabase, so we need to be careful with ordering and checks.
            Dictionary<CompileSpecification, IEnumerable<CompileSpecification>> loadedClassDynamicApi = new Dictionary<CompileSpecification, IEnumerable<CompileSpecification>>();
            try
            {
                // The returned function gives cached revision tokens and Uris for the load calls
                // below.
                var getCacheInformation = Database!.GetCachedRevisionTokenAndUriFunction();

                // These three calls fill parts of the dependency cache directly and are not undone
                // if a later load throws.
                _dependencies.InitializeBuildSpecHierarchyCache(getCacheInformation);
                _dependencies.InitializeBuildSpecCache();
                _dependencies.InitializeCallerMap();

                validityDictionary = Database.LoadAllSemanticValidity(getCacheInformation);
                loadedClassHierarchyInformation = Database.LoadClassHierarchyInformationTable();
                // Dynamic API lists are loaded for every class inside the try block, so a failure
                // here leaves the class maps untouched.
                foreach (var classCompileSpecification in loadedClassHierarchyInformation.Keys)
                {
                    loadedClassDynamicApi.Add(classCompileSpecification, Database.LoadClassDynamicApiInformation(classCompileSpecification));
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // The error is flagged and logged, and the class maps and validity dictionary keep
                // their current contents.
                FlagDatabaseAccessException(exception);
                CompileHelper.LogException(exception, "Exception on LoadCachesFromDatabase in CompiledCodeCacheService");
                return;
            }

            // Applied only after every read succeeded. Each class gets its parent, then its
            // dynamic APIs.
            foreach (var classCompileSpecification in loadedClassHierarchyInformation.Keys)
            {
                _dependencies.SetParentClass(classCompileSpecification, loadedClassHierarchyInformation[classCompileSpecification]);
                foreach (var dynamicApi in loadedClassDynamicApi[classCompileSpecification])
                {
                    _dependencies.AddToDynamicApiCache(classCompileSpecification, dynamicApi);
                }
            }

            // Merges with or replaces the in-memory validity map, depending on whether it already
            // holds values.
            _dependencies.SetSemanticValidityDictionary(validityDictionary);
        }

        /// <summary>
        /// Stores the project, registers as a model observer and for project property changes, and
        /// gives the dependency cache the composition host for its dependency factory.
        /// </summary>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            _project = AssociatedEnvoy.Project;
            this._project!.AddObserver(this);
            associatedEnvoy.Project.PropertyChanged += ProjectOnPropertyChanged;
            _dependencies.Initialize(Host);
        }

        /// <summary>
        /// Unsubscribes from project property changes under a model read lock. Then, under both
        /// write locks, it commits pending operations, disposes the database without deleting the
        /// file, clears every cache and marks the service disposed. From then on
        /// IsCodeCacheServiceInValidState is false and later calls return early.
        /// </summary>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            using (AssociatedEnvoy.AcquireModelReadLock())
            {
                AssociatedEnvoy.Project.PropertyChanged -= ProjectOnPropertyChanged;
            }

            // Taking the semantic write lock first keeps the lock order of AcquireWriteLock, which
            // enters it again recursively.
            using (SemanticCacheService.AcquireSemanticCacheWriteLock())
            using (this.AcquireWriteLock())
            {
                CommitAllPendingDatabaseOperations();
                DisposeDatabase(false);
                this.ClearCaches();
                IsDisposed = true;
            }

            base.OnDetach(associatedEnvoy);
        }

        private void ClearCaches()
        {
            // Requires the cache write lock, which all callers take before clearing.
            VerifyCacheWriteLockHeld();

            _dependencies.Clear();
            _signatures.Clear();
            _builtPackages.Clear();
            // The semantic cache and the compiler service map are cleared too, so nothing keeps
            // references to envoys after detach.
            _semanticCache.Clear();
            _compilerServices.Clear();
        }

        /// <summary>
        /// Clears the queue first, so no pending operation later runs against a disposed database.
        /// When the file is deleted, the result of the delete decides whether recreation stays
        /// allowed.
        /// </summary>
        private void DisposeDatabase(bool deleteFile = false)
        {
            lock (_databaseLockObject)
            {
                _deferredDatabaseOperationQueue.Clear();

                if (IsDatabaseCreated)
                {
                    if (deleteFile)
                    {
                        _okToRecreateDatabase = Database!.DisconnectFromAndDeleteDatabaseFile();
                    }

                    Database!.Dispose();
                    Database = null;
                }
            }
        }
        #endregion Initialization and Cleanup

        #region Commit Transaction Logic

        /// <summary>
        /// The dependency cache also serves as the shared lookup tables for revisions and names.
        /// </summary>
        internal ICompileSharedLookupTables SharedLookupTables => _dependencies;

        ICompileSharedLookupTables ISemanticCacheService.SharedLookupTables => SharedLookupTables;

        /// <summary>
        /// Overwrites any earlier compiler service registered for the same envoy name.
        /// </summary>
        void ISemanticCacheService.OnCompilerServiceAttach(CompilerService compilerService)
        {
            var name = compilerService.AssociatedEnvoy.GetCompilableEnvoyName();
            _compilerServices[name] = compilerService;
        }

        /// <summary>
        /// Under the semantic write lock, stops change tracking for the name and marks its entries
        /// trusted but missing, then forgets its compiler service.
        /// </summary>
        void ISemanticCacheService.OnEnvoyRemoved(CompilableEnvoyName name)
        {
            //If the document got removed, we need to make sure that any items that the semantic cache has marked as needing to be checed
            //in the target get marked as up to date. Otherwise, if they don't get loaded they will be causing forever untrusted targets.
            using (this.SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                ((ISemanticCache)this._semanticCache).UnregisterForAllStateChanges(name);
                ((ISemanticCache)this._semanticCache).UpdateCacheEntryToTrustedButMissing(name);
            }

            TryRemoveCompilerServiceWithName(name);
        }

        /// <summary>
        /// Gives typed access to this object's explicit IInternalPersistentCache members.
        /// </summary>
        private IInternalPersistentCache InternalPersistentCache => this;

        #region Init
        /// <summary>
        /// Publically accessible dependencies cache and dfiranalyzer use this one to access the internal cache.
        /// Everyone else use InternalDependenciesCache.
        /// </summary>
        public IPersistentDependenciesCache DependenciesCache => _dependencies;

        /// <summary>
        /// Same object as DependenciesCache, exposed through the internal interface.
        /// </summary>
        IInternalDependenciesCache IInternalPersistentCache.InternalDependenciesCache => _dependencies;

        /// <summary>
        /// Internal shortcut to the same dependency cache.
        /// </summary>
        internal IInternalDependenciesCache InternalDependenciesCache => _dependencies;

        /// <summary>
        /// Signature cache exposed through its persistent interface.
        /// </summary>
        public IPersistentCompileSignatureCache SignatureCache => _signatures;

        /// <summary>
        /// Built package cache exposed through its persistent interface.
        /// </summary>
        public IPersistentBuiltPackagesCache BuiltPackageCache => _builtPackages;
        #endregion Init

        #region Database Functions

        /// <summary>
        /// Overwrites any earlier value. After this, an entry at this revision qualifies for
        /// saving.
        /// </summary>
        private void SetLastSavedRevision(CompileSpecification compileSpecification, SemanticRevisionId revisionId)
        {
            _lastSavedDictionary[compileSpecification] = revisionId;
        }

        /// <summary>
        /// Saves semantic validity and semantic cache entries for the given specifications when the
        /// document token is valid. Both savers run, and the result is true if either queued an
        /// operation.
        /// </summary>
        private bool AddAllSemanticInfoToDatabase(CompilableEnvoyName name, IEnumerable<CompileSpecification> compileSpecificationsToSave)
        {
            // This will be true when deserializing revision ids.
            if (!IsDocumentRevisionTokenValid(name))
            {
                return false;
            }

            // The semantic cache saver below runs regardless of this result, because |= does not
            // short-circuit.
            bool saveMadeToDatabase = AddSemanticValidityToDatabase(compileSpecificationsToSave);
            saveMadeToDatabase |= this.VerifySemanticCacheEntryAndAddToDatabase(compileSpecificationsToSave);
            return saveMadeToDatabase;
        }

        /// <summary>
        /// Attempts to populate the uri cache using the DependenciesCache's compilespec entry.
        /// </summary>
        /// <param name="compileSpecification">Should correspond to a DependenciesCache entry</param>
        private void PopulateUriCache(CompileSpecification compileSpecification)
        {
            // Callers invoke this before taking the cache lock, because envoy resolution through
            // the project happens here.
            VerifyCacheLockNotHeld();

            // The dependency indexer loads from the database only under the write lock, which is
            // not held here, so an entry not in memory comes back null.
            var cacheEntry = this.DependenciesCache[compileSpecification];

            // Only CompileCacheEntry saving will call this function, in which case the DependenciesCache will have a non-null
            // entry by the time the signature has finished semantic analysis. We should just safe guard in case dependencies cache
            // entry for the compile specification has a null CompileCacheEntry.
            if (cacheEntry is null)
            {
                return;
            }

            CompilableEnvoyName name = compileSpecification.EnvoyName;
            // Caching the Uri for the specification and each dependee lets later revision token
            // snapshots use document-level tokens for all of them.
            EnsureUriIsInCache(name);

            foreach (var dependency in cacheEntry.Dependencies)
            {
                // Dependencies without a dependee compile specification are skipped.
                if (dependency.DependeeName?.CompileSpecification != default)
                {
                    var dependeeName = dependency.DependeeName.CompileSpecification.EnvoyName;
                    EnsureUriIsInCache(dependeeName);
                }
            }
        }

        /// <summary>
        /// Use to try finding envoy from current project and active docuements and to calculate the Uri.
        /// </summary>
        private void EnsureUriIsInCache(CompilableEnvoyName envoyName)
        {
            // Resolve may return several envoys for one qualified name; the first that matches the
            // envoy name is used. Nothing is cached when none matches.
            var envoy = _project?.Resolve(envoyName.QualifiedName)?.FirstOrDefault(e => envoyName.DoesEnvoyMatch(e));
            if(envoy is not null)
            {
                EnsureUriIsInCache(envoyName, envoy);
            }
        }

        /// <summary>
        /// Always overwrites the cached Uri, even with null when the envoy has no referenced file
        /// service.
        /// </summary>
        private void EnsureUriIsInCache(CompilableEnvoyName name, Envoy envoy)
        {
            var uri = CalculateUriFromEnvoy(envoy);
            lock (_envoyNameToUriCache)
            {
                // This overwritten is okay even in the unsaved realm. This uri is fixed for a name, and saved when added to db
                // in Update() in the unsaved realm.
                _envoyNameToUriCache[name] = uri;
            }
        }

        /// <summary>
        /// Null unless the envoy is an Element with a self-owning referenced file service that can
        /// make a project-relative Uri.
        /// </summary>
        private static Uri? CalculateUriFromEnvoy(Envoy? envoy)
        {
            var service = (envoy as Element)?.GetSelfOwningReferencedFileService();
            return service?.TryMakeProjectRelativeUri();
        }

        /// <summary>
        /// Removes a specification's compile cache entry and signature and forgets its Uri. With
        /// InMemoryAndDatabase it also queues deletes of its build spec hierarchy, validity and
        /// compiled entry, and then starts an async commit.
        /// </summary>
        internal void RemoveCacheEntry(CompileSpecification compileSpecification, RemoveOption option)
        {
            if(!IsCodeCacheServiceInValidState())
            {
                return;
            }

            VerifyCacheWriteLockHeld();
            _dependencies.RemoveKey(compileSpecification, option);
            _signatures.Remove(compileSpecification);

            // The three deletes are queued in order and applied on the next commit.
            if (option == RemoveOption.InMemoryAndDatabase)
            {
                DatabaseOperation info = DatabaseOperation.CreateForDeleteBuildSpecHierarchy(compileSpecification, Database!);
                QueueDatabaseOperation(info);
                info = DatabaseOperation.CreateForDeleteIsSemanticallyValid(compileSpecification);
                QueueDatabaseOperation(info);
                info = DatabaseOperation.CreateForDeleteCompiledCacheEntry(compileSpecification, Database!);
                QueueDatabaseOperation(info);
            }

            var name = compileSpecification.EnvoyName;
            lock (_envoyNameToUriCache)
            {
                _envoyNameToUriCache.Remove(name);
            }

            // Fire-and-forget commit at the priority inherited from the current user-initiated
            // work.
            var priority = AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority;
            InternalPersistentCache.CommitAllPendingDatabaseOperationsAsync(priority.Priority).IgnoreAwait(nameof(RemoveCacheEntry));
        }

        /// <summary>
        /// Called after a document is saved. Every specification of the name gets its current
        /// revision recorded as last saved. Semantic info is saved for those whose analysis is
        /// complete, then build spec hierarchies and compile entries for all of them, then compile
        /// entries of their code dependers, and queued writes are committed asynchronously.
        /// </summary>
        void IInternalPersistentCache.FileSaved(Envoy savedEnvoy, CompilableEnvoyName name, Func<CompileSpecification, bool> isSemanticAnalysisComplete)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            try
            {
                // Uri caching resolves nothing here because the saved envoy is given, but it still
                // runs before the locks so the snapshots below find the Uri.
                EnsureUriIsInCache(name, savedEnvoy);
                using (this.SemanticCacheService.AcquireSemanticCacheWriteLock())
                using (this.AcquireWriteLock())
                {
                    if (!IsCodeCacheServiceInValidState())
                    {
                        return;
                    }

                    List<CompileSpecification>? specificationsOfCompleteCacheEntries = new();

                    // Update lastSaveDictionary for all entries with the envoyName.
                    foreach (var pair in _dependencies.CurrentRevisions(name))
                    {
                        var compileSpecification = pair.Key;
                        var revisionId = pair.Value;
                        SetLastSavedRevision(compileSpecification, revisionId);

                        if (isSemanticAnalysisComplete(compileSpecification))
                        {
                            specificationsOfCompleteCacheEntries.Add(compileSpecification);
                        }
                    }

                    // There will not be any specifications that are completely done if the vi has not been compiled.

                    bool saveMadeToDatabase = AddAllSemanticInfoToDatabase(name, specificationsOfCompleteCacheEntries);

                    // Save all specification with the envoyName. Do not save HasPendingDependencies caches in WLB thread,
                    // when there are no items to save to prevent unnecessary locking.
                    var compileSpecificationsToSave = SharedLookupTables.GetAllCompileSpecificationsWithName(name).ToList();
                    // Either phase qualifies a hierarchy, so one call covers entries finished in
                    // semantic analysis or in target compile.
                    saveMadeToDatabase |= TrySaveBuildSpecHierarchy(compileSpecificationsToSave,
                        CompilePhase.SemanticAnalysis, CompilePhase.TargetCompile);
                    // Queues only the compile cache entries that the strategy finds complete and
                    // persistable.
                    saveMadeToDatabase |= VerifyCompileCacheEntryAndAddToDatabase(compileSpecificationsToSave);

                    // Also resave all the callers so their dependency entries can be updated to reference the new specification.
                    foreach (var specification in compileSpecificationsToSave)
                    {
                        // Dependers reference this specification, so their stored dependency
                        // entries are rewritten too.
                        saveMadeToDatabase |= VerifyCompileCacheEntryAndAddToDatabase(DependenciesCache.GetCodeDependers(specification));
                    }

                    // The commit runs only if some operation was queued.
                    if (saveMadeToDatabase)
                    {
                        var priority = AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority;
                        InternalPersistentCache.CommitAllPendingDatabaseOperationsAsync(priority.Priority).IgnoreAwait(nameof(IInternalPersistentCache.FileSaved));
                    }
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Failures are logged and not rethrown, so a failed save does not disturb the
                // saving flow.
                CompilerEventSource.Log.ExceptionWhileModifyingDatabase(exception);
            }
        }

        /// <summary>
        /// The target name and compiler are not used. The call throws if disposed and otherwise
        /// commits pending operations when a database exists.
        /// </summary>
        void IInternalPersistentCache.UpdateTargetCompiler(QualifiedName targetName, TargetCompiler targetCompiler)
        {
            ThrowIfDisposed();

            if (!IsDatabaseCreated)
            {
                return;
            }

            CommitAllPendingDatabaseOperations();
        }

        /// <summary>
        /// Saves a compiled specification's build spec hierarchy and compile cache entry once its
        /// compile finishes. Uris are cached first, outside the lock. The read lock is enough
        /// because saving only queues operations.
        /// </summary>
        public void CompileCompleted(CompileSpecification compileSpecification)
        {
            if(!IsCodeCacheServiceInValidState())
            {
                return;
            }

            try
            {
                PopulateUriCache(compileSpecification);
                using (AcquireReadLock())
                {
                    if(!IsCodeCacheServiceInValidState())
                    {
                        return;
                    }

                    // BlockDiagram's is reentrant when storing pre-linking and link results importing, so save caches at
                    // this point.
                    TrySaveBuildSpecHierarchy(compileSpecification.ToEnumerable(), CompilePhase.TargetCompile);
                    VerifyCompileCacheEntryAndAddToDatabase(compileSpecification.ToEnumerable());
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                CompilerEventSource.Log.ExceptionWhileModifyingDatabase(exception);
            }
        }

        /// <summary>
        /// Queues the semantic validity of one specification, but only when its current revision
        /// equals its last saved revision, so validity is stored only for saved document state.
        /// </summary>
        void IInternalPersistentCache.TrySaveSemanticValidity(CompileSpecification compileSpecification)
        {
            try
            {
                if (!IsCodeCacheServiceInValidState() || !IsDocumentRevisionTokenValid(compileSpecification.EnvoyName))
                {
                    return;
                }

                using (AcquireReadLock())
                {
                    if(!IsCodeCacheServiceInValidState())
                    {
                        return;
                    }

                    // A missing revision yields Invalid, which matches no last saved value and so
                    // saves nothing.
                    DependenciesCache.TryGetRevisionId(compileSpecification, out SemanticRevisionId mostRecentSemantisRevisionId);
                    if (TryGetLastSavedRevision(compileSpecification) == mostRecentSemantisRevisionId)
                    {
                        AddSemanticValidityToDatabase(compileSpecification.ToEnumerable());
                    }
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                CompilerEventSource.Log.ExceptionWhileModifyingDatabase(exception);
            }
        }

        /// <summary>
        /// Update the uri in the _envoyNameToUriCache.
        /// </summary>
        bool IInternalPersistentCache.UpdateUri(Envoy envoy, CompilableEnvoyName name)
        {
            var uri = CalculateUriFromEnvoy(envoy);
            lock (_envoyNameToUriCache)
            {
                Uri? cachedUri = null;
                bool uriExisted = _envoyNameToUriCache.TryGetValue(name, out cachedUri) && cachedUri != null;

                // Uri comparison with != compares Uri values, not references.
                if (uri != cachedUri)
                {
                    _envoyNameToUriCache[name] = uri;
                    return uriExisted;
                }

                return false;
            }
        }

        /// <summary>
        /// This method should be always called from database thread.
        /// Currently this is invoked only from second-stage renamed file saved event.
        /// </summary>
        Task IInternalPersistentCache.CommitAllPendingDatabaseOperationsAsync(AsyncTaskPriority priority)
        {
            // Async commit at the given priority.
            return _deferredDatabaseOperationQueue.CommitAsync(priority);
        }

        /// <summary>
        /// Null unless the component name cache toggle was on at construction.
        /// </summary>
        IComponentNameCache IInternalPersistentCache.ComponentNameCache => _componentNameCache;

        #endregion Database Functions

        #region Semantic Cache Database Functions

        /// <summary>
        /// The semantic cache created in the constructor.
        /// </summary>
        ISemanticCache ISemanticCacheService.SemanticCache => _semanticCache;

        /// <summary>
        /// Saves one semantic cache entry and its semantic-phase build spec hierarchy when the
        /// document token is valid. Uris are cached before both write locks are taken, and validity
        /// is checked again inside them.
        /// </summary>
        void ISemanticCacheService.TrySaveSemanticCacheEntry(CompileSpecification compileSpecification)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            try
            {
                if (!IsDocumentRevisionTokenValid(compileSpecification.EnvoyName))
                {
                    return;
                }

                this.PopulateUriCache(compileSpecification);
                using (this.SemanticCacheService.AcquireSemanticCacheWriteLock())
                using (this.AcquireWriteLock())
                {
                    // We don't want to make incomplete commits to the database, which is not revertable.
                    if (!IsCodeCacheServiceInValidState())
                    {
                        return;
                    }

                    // BlockDiagram's is reentrant when storing pre-linking and link results importing, so save caches at
                    // this point.
                    TrySaveBuildSpecHierarchy(compileSpecification.ToEnumerable(), CompilePhase.SemanticAnalysis);

                    VerifySemanticCacheEntryAndAddToDatabase(compileSpecification.ToEnumerable());
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                CompilerEventSource.Log.ExceptionWhileModifyingDatabase(exception);
            }
        }

        /// <summary>
        /// Routes through the semantic strategy, which also rechecks specifications that this one
        /// had blocked earlier.
        /// </summary>
        private bool VerifySemanticCacheEntryAndAddToDatabase(IEnumerable<CompileSpecification> compileSpecificationsToSave)
        {
            return this.SemanticCacheEntryVerifyAndAddStrategySingleton.VerifyAndAddToDatabase(compileSpecificationsToSave);
        }

        /// <summary>
        /// Takes a revision token snapshot for the specification and its code dependencies now, so
        /// the queued operation stores the tokens of this moment, then tells the semantic cache
        /// that the entry was saved.
        /// </summary>
        private void AddSemanticCacheEntryToDatabase(CompileSpecification compileSpecification)
        {
            var cacheEntry = _semanticCache[compileSpecification];

            var getRevisionTokenFunction = GetRevisionTokenFunctionForCompileSpecificationAndCodeDependencies(compileSpecification, cacheEntry.CodeDependencies);
            var databaseOperation = DatabaseOperation.CreateForSaveSemanticCacheEntry(compileSpecification, cacheEntry, getRevisionTokenFunction);

            this.QueueDatabaseOperation(databaseOperation);
            this._semanticCache.OnEntrySaved(compileSpecification);
        }
        #endregion Semantic Cache Database Functions

        /// <summary>
        /// Used when a model closes without saving. Every specification of the name gets a new
        /// revision above the largest current one, its unsaved semantic entry is reverted, and that
        /// revision is recorded as last saved. For example, current revisions 3 and 5 both become
        /// the revision after 5.
        /// </summary>
        void ISemanticCacheService.OnModelClosingWithUnsavedChanges(CompilableEnvoyName envoyName)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            using (SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                SemanticRevisionId maxRevisionId = SemanticRevisionId.Invalid;
                foreach (var compileSpecification in SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName))
                {
                    SharedLookupTables.TryGetRevisionId(compileSpecification, out var revisionId);
                    // Missing revisions come back as Invalid and do not raise the maximum.
                    maxRevisionId = revisionId > maxRevisionId ? revisionId : maxRevisionId;
                }

                // We need to make this semanticRevisionId newer than any other semanticRevisionIds that have been issued so that
                // dependent items will update when it resaves.
                var semanticRevisionId = maxRevisionId.CreateNextSemanticRevisionId();
                foreach (var compileSpecification in SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName))
                {
                    // Setting the revision raises SemanticRevisionIdChanged for each
                    // specification.
                    SharedLookupTables.SetRevision(compileSpecification, semanticRevisionId);
                    _semanticCache.RevertUnsavedEntry(compileSpecification);
                    SetLastSavedRevision(compileSpecification, semanticRevisionId);
                }
            }
        }

        /// <summary>
        /// Attempts to add specified dependency hierarchies to the database by filtering
        /// acceptable cache entries for some phases.
        /// </summary>
        /// <param name="compileSpecifications">A collection of top-level compile specifications to be attempted</param>
        /// <param name="phasesToConsider">Only consider specified phases</param>
        /// <returns>
        /// Whether a write is made to database. It can return false when the CacheEntry dose
        /// not fulfill the requirements for saving to the DB.
        /// </returns>
        private bool TrySaveBuildSpecHierarchy(IEnumerable<CompileSpecification> compileSpecifications, params CompilePhase[] phasesToConsider)
        {
            List<Tuple<CompileSpecification, AllDependencies>>? hierarchiesToSave = null;
            foreach (CompileSpecification compileSpecification in compileSpecifications)
            {
                if (ShouldSaveBuildSpecHierarchy(compileSpecification, phasesToConsider))
                {
                    var hierarchy = InternalDependenciesCache[compileSpecification.EnvoyName];
                    if (hierarchy.TryGetValue(compileSpecification, out var allDependencies))
                    {
                        // The list is created only when a first hierarchy qualifies.
                        hierarchiesToSave = hierarchiesToSave ?? new List<Tuple<CompileSpecification, AllDependencies>>();
                        hierarchiesToSave.Add(new Tuple<CompileSpecification, AllDependencies>(compileSpecification, allDependencies));
                    }
                }
            }

            return AddBuildSpecHierarchyToDatabase(hierarchiesToSave.ToSafeEnumerable());
        }

        /// <summary>
        /// Qualifies a specification if any listed phase qualifies it. Semantic analysis needs a
        /// semantic entry that is at its last saved revision and not stale. Target compile needs an
        /// in-memory compile entry at its last saved revision in state Complete or
        /// NotCompiledDueToError.
        /// </summary>
        private bool ShouldSaveBuildSpecHierarchy(CompileSpecification compileSpecification, params CompilePhase[] phasesToConsider)
        {
            foreach (CompilePhase phase in phasesToConsider)
            {
                switch (phase)
                {
                    case CompilePhase.SemanticAnalysis:
                        SemanticCacheEntry? semanticCacheEntry = _semanticCache[compileSpecification];
                        if (semanticCacheEntry is not null
                            && semanticCacheEntry.SemanticRevisionId == TryGetLastSavedRevision(compileSpecification)
                            && !semanticCacheEntry.IsStale)
                        {
                            return true;
                        }

                        break;
                    case CompilePhase.TargetCompile:
                        // Memory only, so this check never loads an entry from the database.
                        var cacheEntry = DependenciesCache.GetFromMemoryOnly(compileSpecification);
                        SemanticRevisionId lastSavedRevisionId =
                            TryGetLastSavedRevision(compileSpecification);
                        if (cacheEntry is not null && cacheEntry.SemanticRevisionId == lastSavedRevisionId &&
                           (cacheEntry.CompileState == CompileState.Complete || cacheEntry.CompileState == CompileState.NotCompiledDueToError))
                        {
                            return true;
                        }

                        break;
                }
            }

            return false;
        }

        private bool VerifyCompileCacheEntryAndAddToDatabase(IEnumerable<CompileSpecification> compileSpecificationsToSave)
        {
            return CompileCacheEntryVerifyAndAddStrategySingleton.VerifyAndAddToDatabase(compileSpecificationsToSave);
        }

        /// <summary>
        /// Returns the recorded last saved revision. When none is recorded for the key, it copies
        /// the value of the first related specification, the default build spec or the base name
        /// without subscope, and otherwise records InitialValue. Every call leaves the key
        /// recorded, so repeated calls return the same value.
        /// </summary>
        internal SemanticRevisionId TryGetLastSavedRevision(CompileSpecification key)
        {
            ThrowIfDisposed();

            if (_lastSavedDictionary.TryGetValue(key, out SemanticRevisionId result))
            {
                return result;
            }

            // Check for edited caches and copy revisionIds.
            foreach (CompileSpecification otherkey in _dependencies.GetRelatedSpecificationsToSearchForRevision(key))
            {
                if (_lastSavedDictionary.TryGetValue(otherkey, out result))
                {
                    _lastSavedDictionary.Add(key, result);
                    return result;
                }
            }

            _lastSavedDictionary.Add(key, SemanticRevisionId.InitialValue);
            return SemanticRevisionId.InitialValue;
        }

        /// <summary>
        /// Queues a save of the compile cache entry together with its signature, its built package
        /// and a revision token snapshot of the specification and its dependencies.
        /// </summary>
        private bool AddCompileCacheEntryToDatabase(CompileSpecification compileSpecification)
        {
            VerifyCodeCacheOrSemanticCacheLockHeld();

            CompileCacheEntry cacheEntry = DependenciesCache[compileSpecification];
            CompileSignature signature = SignatureCache[compileSpecification].CompileSignature;
            // The package comes from the token stored in the entry and is null when the token is
            // unknown.
            IBuiltPackage? builtPackage = BuiltPackageCache[cacheEntry.BuiltPackageToken];

            var getRevisionTokenFunction = GetRevisionTokenFunctionForCompileSpecificationAndCodeDependencies(compileSpecification, cacheEntry.Dependencies);
            var info = DatabaseOperation.CreateForSaveCompiledCacheEntry(compileSpecification, cacheEntry, signature, builtPackage, getRevisionTokenFunction, Database!);
            QueueDatabaseOperation(info);
            return true;
        }

        /// <summary>
        /// Queues one save per hierarchy, each with a token snapshot of its own specification.
        /// Returns false and queues nothing for an empty sequence.
        /// </summary>
        private bool AddBuildSpecHierarchyToDatabase(IEnumerable<Tuple<CompileSpecification, AllDependencies>>? hierarchiesToSave)
        {
            VerifyCodeCacheOrSemanticCacheLockHeld();

            if (!hierarchiesToSave.Any())
            {
                return false;
            }

            foreach (Tuple<CompileSpecification, AllDependencies> hierarchyPair in hierarchiesToSave)
            {
                CompileSpecification compileSpecification = hierarchyPair.Item1;
                AllDependencies allDependencies = hierarchyPair.Item2;
                var getRevisionTokenFunction = GetRevisionTokenFunctionForCompileSpecification(compileSpecification);
                DatabaseOperation info = DatabaseOperation.CreateForSaveBuildSpecHierarchy(compileSpecification, allDependencies, getRevisionTokenFunction, Database!);
                QueueDatabaseOperation(info);
            }

            return true;
        }

        // It doesn't make sense to update dynamic api for a class without the compile cache entry of its dll signature
        // being added to the db or a class specification without a cached entry to affect being added to the db.
        // Therefore, we should perform this with AddCompileCacheEntryToDatabase.
        // It needs special data loads and doesn't fit well into the existing caches.
        private bool AddClassInformationToDatabase(CompileSpecification classCompileSpecification)
        {
            // Requires either reader-writer lock.
            VerifyCodeCacheOrSemanticCacheLockHeld();

            // Only classes present in the class cache are saved, together with their parent and
            // current dynamic API list.
            if (InternalDependenciesCache.IsClassCached(classCompileSpecification))
            {
                CompileSpecification? parentClass = DependenciesCache.GetParentClass(classCompileSpecification);
                var dynamicApis = DependenciesCache.GetDynamicApiForClass(classCompileSpecification).ToList();
                DatabaseOperation info =
                    DatabaseOperation.CreateForSaveClassInformation(
                        classCompileSpecification,
                        parentClass,
                        dynamicApis);
                QueueDatabaseOperation(info);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Empties the class's dynamic API list while keeping its parent. The database removal is
        /// queued only for InMemoryAndDatabase and only if the class is cached; the result tells
        /// whether it was queued.
        /// </summary>
        private bool RemoveClassInformation(CompileSpecification classCompileSpecification, RemoveOption option)
        {
            if(!IsCodeCacheServiceInValidState())
            {
                return false;
            }

            InternalDependenciesCache.UpdateDynamicApiCache(classCompileSpecification, _dependencies.GetParentClass(classCompileSpecification),
                Enumerable.Empty<CompileSpecification>());

            if (option == RemoveOption.InMemoryAndDatabase && InternalDependenciesCache.IsClassCached(classCompileSpecification))
            {
                DatabaseOperation info = DatabaseOperation.CreateForRemoveClassInformation(classCompileSpecification);
                QueueDatabaseOperation(info);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queues validity only for values that IsValidOrInvalid accepts, stored as a boolean with
        /// a token snapshot. Other values, and specifications with no value, are skipped.
        /// </summary>
        private bool AddSemanticValidityToDatabase(IEnumerable<CompileSpecification> itemsToSave)
        {
            if (!itemsToSave.Any())
            {
                return false;
            }

            // The lock check comes after the empty check, so an empty call needs no lock.
            VerifyCodeCacheOrSemanticCacheLockHeld();
            bool saveMade = false;
            foreach (var compileSpecification in itemsToSave)
            {
                var currentValidity = _dependencies.GetIsSemanticallyValid(compileSpecification);
                if (currentValidity.HasValue && currentValidity.Value.IsValidOrInvalid())
                {
                    var isSemanticallyValid = currentValidity == SemanticValidity.Valid;
                    var getRevisionTokenFunction = GetRevisionTokenFunctionForCompileSpecification(compileSpecification);
                    DatabaseOperation info = DatabaseOperation.CreateForSaveIsSemanticallyValid(compileSpecification, isSemanticallyValid, getRevisionTokenFunction);
                    QueueDatabaseOperation(info);
                    saveMade = true;
                }
            }
            return saveMade;
        }

        /// <summary>
        /// Takes revision tokens and Uris for the specification and each dependee now and returns a
        /// delegate that replays them. A later call with a name outside that set throws
        /// ArgumentException, so the queued operation must ask only for those names.
        /// </summary>
        private GetRevisionTokenFunction GetRevisionTokenFunctionForCompileSpecificationAndCodeDependencies(CompileSpecification compileSpecification, IEnumerable<DfirDependency> dependencies)
        {
            var tokenDictionary = new Dictionary<CompilableEnvoyName, Tuple<RevisionToken, Uri?>>();
            AddNameRevisionTokenToDictionary(compileSpecification.EnvoyName, tokenDictionary);

            foreach (var dependency in dependencies)
            {
                if (dependency.DependeeName?.CompileSpecification != default)
                {
                    AddNameRevisionTokenToDictionary(dependency.DependeeName.CompileSpecification.EnvoyName, tokenDictionary);
                }
            }

            return new GetRevisionTokenFunction((CompilableEnvoyName name, ref Uri? uri) =>
            {
                if(tokenDictionary.TryGetValue(name, out var tokenDetails))
                {
                    uri = tokenDetails.Item2;
                    return tokenDetails.Item1;
                }
                throw new ArgumentException(FormattableString.Invariant($"Unknown {nameof(RevisionToken)} for {name}"));
            });
        }

        /// <summary>
        /// Stores the token and the Uri filled in by the lookup, replacing any earlier value for
        /// the name.
        /// </summary>
        private void AddNameRevisionTokenToDictionary(CompilableEnvoyName knownName, Dictionary<CompilableEnvoyName, Tuple<RevisionToken, Uri?>> tokenDictionary)
        {
            Uri? knownUri = null;
            var token = GetRevisionToken(knownName, ref knownUri);
            tokenDictionary[knownName] = Tuple.Create(token, knownUri);
        }

        /// <summary>
        /// Same as the variant above, but only the specification's own envoy name is known to the
        /// returned delegate.
        /// </summary>
        private GetRevisionTokenFunction GetRevisionTokenFunctionForCompileSpecification(CompileSpecification compileSpecification)
        {
            Uri? knownUri = null;
            var knownName = compileSpecification.EnvoyName;

            var token = GetRevisionToken(knownName, ref knownUri);

            return new GetRevisionTokenFunction((CompilableEnvoyName name, ref Uri? uri) =>
            {
                if (name.Equals(knownName))
                {
                    uri = knownUri;
                    return token;
                }
                throw new ArgumentException(FormattableString.Invariant($"Unknown {nameof(RevisionToken)} for {name}"));
            });
        }

        /// <summary>
        /// Also false while the project is closing, which stops new work during shutdown.
        /// </summary>
        private bool IsCodeCacheServiceInValidState()
            => IsCodeCacheServiceInValidStateForCommit() && !_project!.IsClosing;
        /// <summary>
        /// False after detach, before attach, or with no project.
        /// </summary>
        private bool IsCodeCacheServiceInValidStateForCommit()
        {
            if (IsDisposed || AssociatedEnvoy is null)
            {
                return false;
            }

            return _project is not null;
        }

        #endregion Commit Transaction Logic

        #region  Envoy Access

        /// <summary>
        /// Re-keys the compiler service under its new envoy name after a default build spec change.
        /// </summary>
        void ISemanticCacheService.OnDefaultBuildSpecChanged(CompilerService compilerService, CompilableEnvoyName oldName)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            var name = compilerService.AssociatedEnvoy.GetCompilableEnvoyName();
            TryRemoveCompilerServiceWithName(oldName);
            _compilerServices.TryAdd(name, compilerService);
        }

        /// <summary>
        /// The removed service, if any, is discarded.
        /// </summary>
        private void TryRemoveCompilerServiceWithName(CompilableEnvoyName oldName)
        {
            _compilerServices.TryRemove(oldName, out var removedCompilerService);
        }
        #endregion Envoy Access

        #region IModelObserver

        /// <summary>
        /// Reacts only to changes of ConsiderUnsavedState on this project.
        /// </summary>
        private void ProjectOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!IsCodeCacheServiceInValidState())
            {
                return;
            }

            if (ReferenceEquals(sender, _project)
                && propertyChangedEventArgs.PropertyName == nameof(Project.ConsiderUnsavedState))
            {
                HandleProjectAboutToMove();
            }
        }

        /// <summary>
        /// Unsaved-file modes block recreation and close the database after a commit. A return to
        /// NoUnsavedFiles allows recreation and opens the database again, syncing in-memory entries
        /// if the project had been in PersistInMemoryFiles. SaveInMemoryFiles and other values
        /// change nothing.
        /// </summary>
        private void HandleProjectAboutToMove()
        {
            switch (_project!.ConsiderUnsavedState)
            {
                case ConsiderUnsavedState.IgnoreInMemoryFiles:
                case ConsiderUnsavedState.PersistInMemoryFiles:
                    // if WLB is to be performed, WLB should be disabled, flush and close the database before
                    _okToRecreateDatabase = false;
                    // PersistInMemoryFiles is remembered so the later reopen copies in-memory
                    // entries into the database.
                    _projectWasNewAndUnsaved = _project.ConsiderUnsavedState == ConsiderUnsavedState.PersistInMemoryFiles;
                    using (AcquireWriteLock())
                    {
                        CommitAllPendingDatabaseOperations();
                        DisposeDatabase(false);
                    }
                    break;

                case ConsiderUnsavedState.NoUnsavedFiles:
                    // Allowing recreation first is needed because TryCreateDatabase returns early
                    // while the flag is false.
                    _okToRecreateDatabase = true;
                    // create connection for the database file.
                    TryCreateDatabase(_projectWasNewAndUnsaved);
                    // Reset so a later reopen does not sync again.
                    _projectWasNewAndUnsaved = false;
                    break;

                case ConsiderUnsavedState.SaveInMemoryFiles:
                default:
                    break;
            }
        }

        /// <summary>
        /// True when the envoy is not under a null target and is either a definition reference
        /// envoy or has a self-owning referenced file envoy.
        /// </summary>
        private bool IsCacheable(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            return !envoy.IsUnderNullTarget() && (envoy.IsDefinitionReferenceEnvoy() || envoy.GetSelfOwningReferencedFileEnvoy() != null);
        }

        private void ThrowIfCodeCacheServiceIsInInvalidState()
        {
            if (!IsCodeCacheServiceInValidState())
            {
                // The message is only the class name.
                throw new InvalidOperationException(nameof(CompiledCodeCacheService));
            }
        }

        private void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(CompiledCodeCacheService));
            }
        }

        /// <summary>
        /// A change of the project's storage path allows recreation and opens the database. An
        /// empty old path, as when a new project is first saved, syncs the in-memory entries into
        /// the new database; a non-empty old path opens without syncing.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (ReferenceEquals(modelElement, _project) && propertyName == nameof(Project.StoragePath))
            {
                _okToRecreateDatabase = true;
                bool wasNewAndUnsaved = !string.IsNullOrEmpty(((TypedPropertyTransactionItem<string>)transactionItem).OldValueAsType);
                // create connection for the database file.
                TryCreateDatabase(!wasNewAndUnsaved);
            }
        }

        /// <summary>
        /// The observer's component notifications require no action here.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion IModelObserver

        /// <summary>
        /// Created on first use and reused after that. Access requires either reader-writer lock.
        /// </summary>
        private CompileCacheEntryVerifyAndAddStrategy CompileCacheEntryVerifyAndAddStrategySingleton
        {
            get
            {
                VerifyCodeCacheOrSemanticCacheLockHeld();
                if (_compileCacheEntryVerifyAndAddStrategySingleton == null)
                {
                    _compileCacheEntryVerifyAndAddStrategySingleton = new CompileCacheEntryVerifyAndAddStrategy(this);
                }

                return _compileCacheEntryVerifyAndAddStrategySingleton;
            }
        }

        /// <summary>
        /// Created on first use and reused after that. Access requires either reader-writer lock.
        /// </summary>
        private SemanticCacheEntryVerifyAndAddStrategy SemanticCacheEntryVerifyAndAddStrategySingleton
        {
            get
            {
                VerifyCodeCacheOrSemanticCacheLockHeld();
                if (_semanticCacheEntryVerifyAndAddStrategySingleton == null)
                {
                    _semanticCacheEntryVerifyAndAddStrategySingleton = new SemanticCacheEntryVerifyAndAddStrategy(this);
                }

                return _semanticCacheEntryVerifyAndAddStrategySingleton;
            }
        }

        #region Caches

        #region CompiledCodeDependenciesCache
        /// <summary>
        /// Compile cache entries and everything indexed from them: build specs per name,
        /// specifications per envoy name, current revisions, callers, dependent sources, validity,
        /// recursion cycles and the class and dynamic API maps. Most maps are locked on themselves;
        /// the entry dictionary relies on the service's reader-writer locks.
        /// </summary>
        private sealed class CompiledCodeDependenciesCache :
            IPersistentDependenciesCache,
            IInternalDependenciesCache,
            ICompileSharedLookupTables
        {
            /// <summary>
            /// The owning service, used for its locks, database, signature and package caches and
            /// last saved revisions.
            /// </summary>
            private readonly CompiledCodeCacheService _containingCache;

            // This table allows the program to quickly find all the keys for a given definition/component that has changed.
            // No duplicates should be added.
            private readonly Dictionary<CompilableEnvoyName, HashSet<CompileSpecification>> _qualifiedNameToKeyMapping = new();

            #region Dependencies cache
            // Top Level for Dependency Cache. Represents a full dependency hierarchy. Indexed by keys of CompileSpecification
            private readonly Dictionary<CompileSpecification, CompileCacheEntry> _dictionary = new();
            #endregion Dependencies cache

            #region BuildSpecHierarchy Cache
            // behaves like a table: rows are BuildSpecs and associated info; column is a qualifiedName
            private readonly Dictionary<CompilableDefinitionName, HashSet<BuildSpec>> _buildSpecCache = new();
            #endregion BuildSpecHierarchy Cache

            #region Current Revisions cache
            /// <summary>
            /// Current semantic revision per specification. It is also the lock object for the
            /// revision change handlers, and it is taken before _deletedFiles when both are needed.
            /// </summary>
            private readonly CompileSpecificationKeyedLookupTable<SemanticRevisionId> _currentRevisions = new();
            /// <summary>
            /// Specifications whose document was marked deleted. When the document loads again,
            /// their revision is bumped once more and the mark is removed.
            /// </summary>
            private readonly HashSet<CompileSpecification> _deletedFiles = new();
            #endregion Current Revisions cache

            #region Semantic Dependency cache
            /// <summary>
            /// Per envoy name, maps each specification to its accumulated dependencies.
            /// </summary>
            private readonly BuildSpecHierarchyCache _buildSpecHierarchyCache = new();
            /// <summary>
            /// Reverse index from dependee to callers, kept in step with the entry dictionary by
            /// the indexer setter.
            /// </summary>
            private readonly DfirDependencyCallerCache _callerCache = new();
            // where are all of these vi's dependencies needed by
            private readonly Dictionary<CompileSpecification, Dictionary<DfirDependencyEntry, PhaseHashSets<DependentSourceItem>>> _dependentSources = new();
            #endregion Semantic Dependency cache
            #region Currently Accumulating Dependencies cache
            /// <summary>
            /// Per specification and phase, whether dependencies are currently being accumulated.
            /// False means the next UpdateDependencies for that phase starts over.
            /// </summary>
            private readonly Dictionary<CompileSpecification, PhaseBuckets<bool>>
                _currentlyAccumulatingDependencies = new();
            #endregion Currently Accumulating Dependencies

            #region Semantically Valid Cache
            /// <summary>
            /// Not readonly because SetSemanticValidityDictionary may replace it with the loaded
            /// dictionary.
            /// </summary>
            private Dictionary<CompileSpecification, SemanticValidity> _isSemanticallyValidModel = new();
            #endregion Semantically Valid Cache

            #region GoodAndBadRecursionCycles cache
            /// <summary>
            /// Recursion cycles per envoy, cleared when its build spec hierarchy is removed.
            /// </summary>
            private readonly Dictionary<Envoy, List<RecursionCycle>> _goodAndBadRecursionCycles = new();
            #endregion GoodAndBadRecursionCycles cache

            #region Class Info Cache
            /// <summary>
            /// Guards _classCache and _dynamicApiToClassCache together, so both maps change as one.
            /// </summary>
            private readonly object _classCacheLock = new();
            /// <summary>
            /// Parent, children and dynamic APIs per class specification.
            /// </summary>
            private readonly Dictionary<CompileSpecification, ClassInfo>
                _classCache = new();
            /// <summary>
            /// Reverse map from a dynamic API to the class that owns it.
            /// </summary>
            private readonly Dictionary<CompileSpecification, CompileSpecification>
                _dynamicApiToClassCache = new();
            #endregion Class Info Cache

            /// <summary>
            /// One combined delegate per specification, raised whenever its current revision
            /// changes.
            /// </summary>
            private readonly Dictionary<CompileSpecification, EventHandler<SemanticRevisionIdChangedEventArgs>> _semanticRevisionIdChangedHandlers = new();
            /// <summary>
            /// Generic name usages per hash, used only while no database exists.
            /// </summary>
            private readonly Dictionary<string, List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>>> _genericNames = new();

            #region DependenciesCache
            /// <summary>
            /// Stores the owning service. The dependency factories are set later in Initialize.
            /// </summary>
            internal CompiledCodeDependenciesCache(CompiledCodeCacheService containingCache)
            {
                _containingCache = containingCache;
            }

            /// <summary>
            /// Both caches share one dependency factory created from the host.
            /// </summary>
            internal void Initialize(ICompositionHost host)
            {
                var dependencyFactory = new DfirDependencyFactory(host);
                _buildSpecHierarchyCache.DependencyFactory = dependencyFactory;
                _callerCache.DependencyFactory = dependencyFactory;
            }

            /// <summary>
            /// Each map is cleared under its own lock where it has one. The revision handlers are
            /// cleared together with the revisions.
            /// </summary>
            internal void Clear()
            {
                _dictionary.Clear();

                lock (_buildSpecCache)
                {
                    _buildSpecCache.Clear();
                }

                lock (_qualifiedNameToKeyMapping)
                {
                    _qualifiedNameToKeyMapping.Clear();
                }

                _callerCache.Clear();

                lock (_currentRevisions)
                {
                    _currentRevisions.Clear();
                    _semanticRevisionIdChangedHandlers.Clear();
                }

                lock (_deletedFiles)
                {
                    _deletedFiles.Clear();
                }

                lock (_classCacheLock)
                {
                    _classCache.Clear();
                    _dynamicApiToClassCache.Clear();
                }

                _currentlyAccumulatingDependencies.Clear();
                _isSemanticallyValidModel.Clear();
                _buildSpecHierarchyCache.Clear();
                _goodAndBadRecursionCycles.Clear();
            }

            /// <summary>
            /// Fills the hierarchy cache from the database, using the given token source.
            /// </summary>
            internal void InitializeBuildSpecHierarchyCache(CompiledCodeCacheDatabase.GetRevisionTokenAndUriFunction getRevisionTokenAndUri)
            {
                _containingCache.Database!.InitializeBuildSpecHierarchyCache(_buildSpecHierarchyCache, getRevisionTokenAndUri);
            }

            /// <summary>
            /// Registers every specification the database has loaded in the build spec and name
            /// maps.
            /// </summary>
            internal void InitializeBuildSpecCache()
            {
                if (_containingCache.IsDatabaseCreated)
                {
                    var compileSpecifications =
                        _containingCache.Database!.GetAllLoadedCompileSpecifications();
                    foreach (var compileSpecification in compileSpecifications)
                    {
                        AddCompileSpecificationToCache(compileSpecification);
                    }
                }
            }

            /// <summary>
            /// Loads all caller relations from the database into the caller cache. The database
            /// lock must be held.
            /// </summary>
            internal void InitializeCallerMap()
            {
                _containingCache.VerifyDatabaseLockHeld();
                var callerList = _containingCache.Database!.FindAllCallers();
                _callerCache.AddLoadedCallerDependencies(callerList);
            }

            /// <summary>
            /// With existing in-memory values the loaded ones go through AddRangeIfNew; with none,
            /// the loaded dictionary replaces the empty one.
            /// </summary>
            internal void SetSemanticValidityDictionary(Dictionary<CompileSpecification, SemanticValidity> loadedDictionary)
            {
                if (_isSemanticallyValidModel.Any())
                {
                    _isSemanticallyValidModel.AddRangeIfNew(loadedDictionary);
                }
                else
                {
                    _isSemanticallyValidModel = loadedDictionary;
                }
            }

            /// <summary>
            /// Returns an array snapshot taken under the revision lock, so callers can iterate it
            /// while revisions change.
            /// </summary>
            public KeyValuePair<CompileSpecification, SemanticRevisionId>[] CurrentRevisions(CompilableEnvoyName name)
            {
                _containingCache.ThrowIfDisposed();

                lock (_currentRevisions)
                {
                    List<KeyValuePair<CompileSpecification, SemanticRevisionId>> result = new();
                    foreach (CompileSpecification key in _currentRevisions.GetCompileSpecifications(name))
                    {
                        _currentRevisions.TryGetValue(key, out SemanticRevisionId semanticRevisionId);
                        result.Add(new KeyValuePair<CompileSpecification, SemanticRevisionId>(key, semanticRevisionId));
                    }
                    return result.ToArray();
                }
            }

            // Use to save to associated database.
            // Remarks: The caller of this function must appropriately acquire locks.
            internal IEnumerable<KeyValuePair<CompileSpecification, CompileCacheEntry>> GetAllInMemoryCacheEntries()
            {
                // Returns a copy, so callers may iterate while entries are added or removed.
                _containingCache.VerifyCacheLockHeld();
                return new Dictionary<CompileSpecification, CompileCacheEntry>(_dictionary);
            }

            /// <summary>
            /// Returns the complete hierarchy in the CompileCacheEntry.
            /// When the entry is not in memory and the write lock is held, it is loaded from the database.
            /// </summary>
            /// <param name="key">CompilableVariantName</param>
            /// <returns>CompiledCacheEntry</returns>
            public CompileCacheEntry? this[CompileSpecification key]
            {
                // A miss loads the entry from the database only while the write lock is held.
                // Under a read lock a miss returns null.
                get
                {
                    _containingCache.ThrowIfDisposed();
                    if (!_dictionary.TryGetValue(key, out CompileCacheEntry? value) && _containingCache._cacheLock.IsWriteLockHeld)
                    {
                        lock (_containingCache._databaseLockObject)
                        {
                            if (_containingCache.IsDatabaseCreated)
                            {
                                // Loading also checks staleness and registers callers before the
                                // entry is read back.
                                ReadCompileCacheEntryFromDatabaseAndSetStale(key, true);
                                _dictionary.TryGetValue(key, out value);
                            }
                        }
                    }

                    return value;
                }

                // Replaces the entry and updates the build spec, name and caller indexes and the
                // built package cache from the old and new entries.
                set
                {
                    _dictionary.TryGetValue(key, out var oldEntry);
                    _dictionary[key] = value;
                    UpdateExtraCaches(key, oldEntry, value);
                }
            }

            /// <summary>
            /// Gets the cache entry from in-memory only. This function does not attempt
            /// to load stale entries.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public CompileCacheEntry? GetFromMemoryOnly(CompileSpecification key)
            {
                _containingCache.ThrowIfDisposed();
                _dictionary.TryGetValue(key, out CompileCacheEntry? value);
                return value!;
            }

            /// <summary>
            /// Update the current cache entry's Dependencies and all ImplicitDependencies using data from the database (down to specified depth) and
            /// set parentEntry.IsStale to true if any new dependencies have IsDependencyNeededAtRuntime set to true and
            /// are not up to date with the dependency. Also recursively update each ImplicitDependency's IsStale and
            /// HasStaleDependency Flags.
            /// </summary>
            /// <param name="compileSpecification">the key indexing into the cache</param>
            /// <param name="topLevel">Whether this call is a top level call that should return the compile signature.</param>
            /// <returns>Compile signature of the cache entry specified by the key.</returns>
            private CompileSignature ReadCompileCacheEntryFromDatabaseAndSetStale(CompileSpecification compileSpecification, bool topLevel)
            {
                if (_dictionary.ContainsKey(compileSpecification))
                {
                    // The entry is already on loaded but NOT yet verified. Leave it to the compiler to check its staleness.
                    return _containingCache.SignatureCache[compileSpecification].CompileSignature!;
                }

                var entry = _containingCache.Database!.LoadCompileCacheEntry(compileSpecification);
                if (entry.LoadResult != CacheEntryLoadResult.Success)
                {
                    CompilerEventSource.Log.CacheEntryFailedToLoadFromDatabase(compileSpecification, entry.LoadResult);
                    // A failed load leaves a stale placeholder, so the key counts as loaded and is
                    // not read again.
                    SetDummyEntry(compileSpecification);

                    // Only a dependee's failure is pushed to its callers. At top level the caller
                    // only gets null.
                    if (!topLevel)
                    {
                        SetHasStaleRecursive(compileSpecification);
                    }

                    return null!;
                }

                // Takes the write lock recursively; on the indexer path it is already held.
                var token = AddBuiltPackage(entry.BuiltPackage!);

                var compileCacheEntry = new CompileCacheEntry(entry.CompileCacheEntry!.CompileState, entry.CompileCacheEntry.DependencyEntries, token,
                    entry.CompileCacheEntry.SemanticRevisionId);

                // The setter registers callers before the staleness checks below, so
                // SetHasStaleRecursive can find them.
                this[compileSpecification] = compileCacheEntry;
                _containingCache.SignatureCache[compileSpecification] = new CompileSignatureCacheEntry(entry.CompileSignature);

                // A stored revision that differs from the current one means the source changed
                // after the entry was saved.
                if (TryGetRevisionId(compileSpecification, out SemanticRevisionId outId) && outId != compileCacheEntry.SemanticRevisionId)
                {
                    CompilerEventSource.Log.CacheEntrySetToStale(compileSpecification, "SemanticRevisionId is out of date",
                        nameof(ReadCompileCacheEntryFromDatabaseAndSetStale));
                    compileCacheEntry.IsStale = true;
                }

                // The checks run in order, and each one returns early once the entry is stale.
                CheckAndSetStaleForAnyChangedSignatureDependencies(compileSpecification, compileCacheEntry);

                // Recursively check for dependencies that don't have updated semantic results
                CheckAndSetHasStaleIfAnyDependenciesAreStale(compileCacheEntry);

                CheckAndSetStaleIfDynamicDependenciesHaveChanged(compileSpecification, compileCacheEntry);

                // Runs whether or not this entry turned out stale, marking each in-memory runtime
                // caller as having a stale dependency.
                SetHasStaleRecursive(compileSpecification);

                // Only entries that stay fresh get a last saved revision, so stale ones are not
                // saved back unchanged.
                if (!compileCacheEntry.IsStale)
                {
                    // After staleness is determined, there will be no revisionId changes. Set the initial lastSavedRevision so that OnSaveFile
                    // won't be triggered later in loading/ AssumeValidity due to the Token being initially invalid.
                    _containingCache.SetLastSavedRevision(compileSpecification, compileCacheEntry.SemanticRevisionId);
                }

                return entry.CompileSignature!;
            }

            /// <summary>
            /// Adding the package under the write lock keeps the package cache consistent with the
            /// entry that refers to it.
            /// </summary>
            private BuiltPackageToken AddBuiltPackage(IBuiltPackage builtPackage)
            {
                using (_containingCache.AcquireWriteLock())
                {
                    return _containingCache.BuiltPackageCache.Add(builtPackage);
                }
            }

            /// <summary>
            /// Compare the CompileCacheEntry dependencies with the dependers of the Dynamic Api.
            /// If they do not match, set flag to mark as stale.
            /// </summary>
            private void CheckAndSetStaleIfDynamicDependenciesHaveChanged(
                CompileSpecification caller, CompileCacheEntry callerEntry)
            {
                // Only non-stale dynamic API specifications are checked.
                if (callerEntry.IsStale)
                {
                    return;
                }

                if (caller.IsDynamicApiCompileSpecification())
                {
                    // Dynamic API dependees recorded in the entry, without duplicates.
                    IEnumerable<CompileSpecification> oldDynamicApiDependencyEntries =
                        callerEntry.Dependencies
                        .Select(d => d.DependeeName.ConvertToCompileSpecificationDuringMigration())
                        .Where(c => c.IsDynamicApiCompileSpecification())
                        .Distinct();

                    IEnumerable<CompileSpecification> newDynamicApiDependencyEntries =
                        GetDynamicApiDependency(caller);
                    // Order is ignored. Any difference in the sets, such as {A} against {A, B},
                    // marks the entry stale.
                    if (!oldDynamicApiDependencyEntries.UnorderedEquals(newDynamicApiDependencyEntries))
                    {
                        CompilerEventSource.Log.CacheEntrySetToStale(caller,
                            "DynamicApis have changed", nameof(CheckAndSetStaleIfDynamicDependenciesHaveChanged));
                        callerEntry.IsStale = true;
                    }
                }
            }

            private void CheckAndSetHasStaleIfAnyDependenciesAreStale(
                CompileCacheEntry callerEntry)
            {
                // Already flagged, so nothing more to learn.
                if (callerEntry.HasStaleDependency)
                {
                    return;
                }

                // A set avoids loading the same dependee twice when several dependencies point to
                // it.
                HashSet<CompileSpecification> uniqueDependencyCompileSpecifiations = new();
                foreach (var dependency in callerEntry.Dependencies)
                {
                    if (dependency.IsDependencyNeededAtRuntime)
                    {
                        CompileSpecification dependeeCompileSpecification =
                            dependency.DependeeName.ConvertToCompileSpecificationDuringMigration();
                        uniqueDependencyCompileSpecifiations.Add(dependeeCompileSpecification);
                    }
                }

                foreach (CompileSpecification dependeeCompileSpecification in uniqueDependencyCompileSpecifiations)
                {
                    // Ensure that the dependee is loaded
                    ReadCompileCacheEntryFromDatabaseAndSetStale(dependeeCompileSpecification, false);
                    // The flag is set only if the entry does not already report a stale dependency
                    // or predicted signature, and the loop ends at the first stale dependee.
                    if (this[dependeeCompileSpecification]!.HasOrIsStale)
                    {
                        if (!callerEntry.HasStaleDependencyOrPredictedSignature)
                        {
                            callerEntry.HasStaleDependency = true;
                            return;
                        }
                    }
                }
            }

            /// <summary>
            /// Compares the cached signature for this CompileSpecification
            /// to the compile signatures it depended on and sets IsStale to true
            /// if the dependency at that time has a different signature than current.
            /// </summary>
            /// <param name="callerCompileSpecification">The CompileSpecification visited by this function.</param>
            /// <param name="callerEntry">The cache compileCacheEntry for the dependee</param>
            private void CheckAndSetStaleForAnyChangedSignatureDependencies(CompileSpecification callerCompileSpecification, CompileCacheEntry callerEntry)
            {
                // A stale entry needs no further checks.
                if (callerEntry.IsStale)
                {
                    return;
                }

                // Only compile invalidation dependencies needed at runtime are checked.
                foreach (CompileInvalidationDfirDependency dependency in callerEntry.Dependencies.WhereNeededAtRuntime().OfType<CompileInvalidationDfirDependency>())
                {
                    CompileSpecification dependeeCompileSpecification = dependency.DependeeName.ConvertToCompileSpecificationDuringMigration();

                    ReadCompileCacheEntryFromDatabaseAndSetStale(dependeeCompileSpecification, false);

                    var dependeeCacheEntry = _containingCache.SignatureCache[dependeeCompileSpecification];

                    // Only set IsStale to true if it IS a dependency and does NOT have the correct signature.
                    if (!callerEntry.IsStale && dependeeCacheEntry.CompileSignature != null)
                    {
                        if (!dependency.IsUpToDateWithRefee(dependeeCacheEntry))
                        {
                            CompilerEventSource.Log.CacheEntrySetToStale(
                                callerCompileSpecification, "dependency signature has changed",
                                nameof(CheckAndSetStaleForAnyChangedSignatureDependencies));
                            callerEntry.IsStale = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Find each cache entry that calls caller and set its HasStaleDependency to true.
            /// </summary>
            /// <param name="staleCompileSpecification">
            /// The CompileSpecification we are searching for callers of.
            /// </param>
            private void SetHasStaleRecursive(CompileSpecification staleCompileSpecification)
            {
                // Walks runtime callers of the specification, each only once.
                IEnumerable<CompileSpecification> dependers = _callerCache.GetAllCallers(staleCompileSpecification)
                    .WhereNeededAtRuntime()
                    .SelectDistinctCallerCompileSpecifications();

                foreach (CompileSpecification dependerCompileSpecification in dependers)
                {
                    CompileCacheEntry? depender = this.GetFromMemoryOnly(dependerCompileSpecification);
                    // Recursion stops at callers already flagged or stale, which also ends walks
                    // that go around cycles.
                    if (depender is not null && !depender.HasStaleDependency)
                    {
                        depender.HasStaleDependency = true;
                        if (!depender.IsStale)
                        {
                            SetHasStaleRecursive(dependerCompileSpecification);
                        }
                    }
                }
            }
            #endregion DependenciesCache

            #region CurrentRevisions Cache

            /// <summary>
            /// Increments the revision of a known specification and raises its change handlers
            /// under the revision lock. A specification without a current revision throws
            /// ArgumentException.
            /// </summary>
            SemanticRevisionId ICompileSharedLookupTables.SetNextRevision(CompileSpecification key)
            {
                lock (_currentRevisions)
                {
                    if (!_currentRevisions.TryGetValue(key, out var currentSemanticRevisionId))
                    {
                        throw new ArgumentException("We shouldn't be setting the next revision if we don't have a current revision.");
                    }

                    CompilerEventSource.Log.SemanticRevisionIdIncremented(key, nameof(ICompileSharedLookupTables.SetNextRevision));

                    var newValue = currentSemanticRevisionId.CreateNextSemanticRevisionId();
                    _currentRevisions.Set(key, newValue);
                    this.OnSemanticRevisionIdChanged(key, newValue);
                    return newValue;
                }
            }

            /// <summary>
            /// Sets any revision, including one lower than the current, and raises the change
            /// handlers.
            /// </summary>
            void ICompileSharedLookupTables.SetRevision(CompileSpecification key, SemanticRevisionId semanticRevisionId)
            {
                lock (_currentRevisions)
                {
                    _currentRevisions.Set(key, semanticRevisionId);
                    this.OnSemanticRevisionIdChanged(key, semanticRevisionId);
                }
            }

            /// <summary>
            /// Used to find the most recent revision id for a compileSpecification or something similar to it that is
            /// already in the cache.
            /// </summary>
            /// <param name="compileSpecification"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            public bool TryGetRevisionId(CompileSpecification compileSpecification, out SemanticRevisionId id) => ((ICompileSharedLookupTables)this).TryGetRevisionId(compileSpecification, out id);

            /// <summary>
            /// On a miss it tries related specifications in order and copies the first revision
            /// found onto the key, so later lookups hit directly. Otherwise it returns Invalid and
            /// false.
            /// </summary>
            bool ICompileSharedLookupTables.TryGetRevisionId(CompileSpecification key, out SemanticRevisionId id)
            {
                lock (_currentRevisions)
                {
                    if (_currentRevisions.TryGetValue(key, out id))
                    {
                        return true;
                    }

                    foreach (CompileSpecification otherKey in GetRelatedSpecificationsToSearchForRevision(key))
                    {
                        if (_currentRevisions.TryGetValue(otherKey, out id))
                        {
                            // Copy revisionIds for fresh caches.
                            _currentRevisions.Set(key, id);
                            return true;
                        }
                    }

                    id = SemanticRevisionId.Invalid;
                    return false;
                }
            }

            /// <summary>
            /// Yields up to three related keys in order: the default build spec with the same name,
            /// the base name without subscope with the same build spec, and the base name with the
            /// default build spec.
            /// </summary>
            internal IEnumerable<CompileSpecification> GetRelatedSpecificationsToSearchForRevision(CompileSpecification key)
            {
                bool foundDefaultBuildSpec = TryGetDefaultBuildSpecForRevisionIdSearch(key, out var defaultBuildSpec);
                if (foundDefaultBuildSpec)
                {
                    yield return new CompileSpecification(key.Name, defaultBuildSpec);
                }

                bool foundBaseName = TryGetBaseCompilableDefinitionName(key.Name, out var baseName);
                if (foundBaseName)
                {
                    yield return new CompileSpecification(baseName, key.BuildSpec);
                }

                if (foundBaseName && foundDefaultBuildSpec)
                {
                    yield return new CompileSpecification(baseName, defaultBuildSpec);
                }
            }

            /// <summary>
            /// Only names with a subscope have a distinct base name, built from the source name and
            /// the owning component runtime name.
            /// </summary>
            private bool TryGetBaseCompilableDefinitionName(CompilableDefinitionName name, out CompilableDefinitionName baseName)
            {
                if (name.HasSubscope)
                {
                    baseName = new CompilableDefinitionName(name.SourceName, name.OwningComponentRuntimeName);
                    return true;
                }
                else
                {
                    baseName = name;
                    return false;
                }
            }

            /// <summary>
            /// With an attached compiler service, the default build spec comes from its target
            /// compiler. Otherwise it picks the known build spec with the largest current revision,
            /// breaking ties by the larger last saved revision. For example, X at 4 saved 2 and Y
            /// at 4 saved 3 gives Y. With no candidate it returns the key's own build spec and
            /// false.
            /// </summary>
            internal bool TryGetDefaultBuildSpecForRevisionIdSearch(CompileSpecification key, out BuildSpec defaultBuildSpec)
            {
                defaultBuildSpec = key.BuildSpec;

                if (_containingCache.TryGetAttachedCompilerService(key, out var compilerService) && compilerService!.TargetCompiler is { } targetCompiler)
                {
                    defaultBuildSpec = targetCompiler.CreateDefaultBuildSpec(key.Name, ReadOnlySymbolTable.Empty);
                    return true;
                }

                SemanticRevisionId largestSemanticRevisionId = SemanticRevisionId.Invalid;
                SemanticRevisionId largestSavedSemanticRevisionId = SemanticRevisionId.Invalid;

                bool foundSomeValidBuildSpec = false;
                lock (_currentRevisions)
                {
                    foreach (BuildSpec currentBuildSpec in GetAllBuildSpecsForName(key.Name))
                    {
                        var currentCompileSpecification = new CompileSpecification(key.Name, currentBuildSpec);
                        if (_currentRevisions.TryGetValue(currentCompileSpecification, out var testSemanticRevisionId))
                        {
                            // If the revision ids are equal (which happens for legacy caches where the complete hierarchy of a dependency doesn't exist
                            // in the cache and so the revision ids are
                            // initialized to the same value), default to the configuration that has been saved to memory later.
                            if ((testSemanticRevisionId > largestSemanticRevisionId) ||
                                ((testSemanticRevisionId == largestSemanticRevisionId) &&
                                 _containingCache._lastSavedDictionary.TryGetValue(currentCompileSpecification, out SemanticRevisionId lastSavedSemanticRevisionId) &&
                                 (lastSavedSemanticRevisionId > largestSavedSemanticRevisionId)))
                            {
                                foundSomeValidBuildSpec = true;
                                defaultBuildSpec = currentBuildSpec;
                                largestSemanticRevisionId = testSemanticRevisionId;
                                largestSavedSemanticRevisionId = _containingCache._lastSavedDictionary.TryGetValue(currentCompileSpecification, out SemanticRevisionId savedRevisionId)
                                    ? savedRevisionId
                                    : SemanticRevisionId.Invalid;
                            }
                        }
                    }
                }

                return foundSomeValidBuildSpec;
            }

            /// <summary>
            /// Combines handlers into one delegate per specification.
            /// </summary>
            public void RegisterForSemanticRevisionIdChanges(CompileSpecification compileSpecification, EventHandler<SemanticRevisionIdChangedEventArgs> handler)
            {
                lock (_currentRevisions)
                {
                    if (!_semanticRevisionIdChangedHandlers.ContainsKey(compileSpecification))
                    {
                        _semanticRevisionIdChangedHandlers[compileSpecification] = handler;
                    }
                    else
                    {
                        _semanticRevisionIdChangedHandlers[compileSpecification] += handler;
                    }
                }
            }

            /// <summary>
            /// The map entry is removed once the combined delegate becomes null.
            /// </summary>
            public void UnregisterForSemanticRevisionIdChanges(CompileSpecification compileSpecification, EventHandler<SemanticRevisionIdChangedEventArgs> handler)
            {
                lock (_currentRevisions)
                {
                    if (!_semanticRevisionIdChangedHandlers.ContainsKey(compileSpecification))
                    {
                        return;
                    }

                    _semanticRevisionIdChangedHandlers[compileSpecification] -= handler;
                    if (_semanticRevisionIdChangedHandlers[compileSpecification] == null)
                    {
                        _semanticRevisionIdChangedHandlers.Remove(compileSpecification);
                    }
                }
            }

            /// <summary>
            /// Invokes the handlers synchronously. Every caller in this class holds the revision
            /// lock, so handlers run under it; a call without the lock is reported as an error and
            /// still invokes the handlers.
            /// </summary>
            private void OnSemanticRevisionIdChanged(CompileSpecification key, SemanticRevisionId newSemanticRevisionId)
            {
                if (!Monitor.IsEntered(_currentRevisions))
                {
                    Log.ReportError(2393648053,
                        FormattableString.Invariant($"{nameof(OnSemanticRevisionIdChanged)} must be called while holding a lock on {nameof(_currentRevisions)}"));
                }

                var compileSpecification = key;

                EventHandler<SemanticRevisionIdChangedEventArgs>? handler;
                _semanticRevisionIdChangedHandlers.TryGetValue(compileSpecification, out handler);

                handler?.Invoke(this, new SemanticRevisionIdChangedEventArgs(compileSpecification, newSemanticRevisionId));
            }
            #endregion CurrentRevisions Cache

            #region Caches
            /// <summary>
            /// Sets the cache's entry to a new dummy cache in both DependenciesCache and Signature cache.
            /// The dummy cache is intended to be replaced, but if the dummy cache persists, it is made
            /// as though it IsStale is true.
            /// </summary>
            private void SetDummyEntry(CompileSpecification current)
            {
                // Check for a legacy cache file that doesn't have all entries for a specification
                var entry = new CompileCacheEntry();
                this[current] = entry;
                _containingCache.SignatureCache[current] = new CompileSignatureCacheEntry(null);
                CompilerEventSource.Log.CacheEntrySetToStale(current, "SetDummyEntry");
                entry.IsStale = true;
            }

            /// <summary>
            /// Drops the caller relations that the old entry's dependencies recorded.
            /// </summary>
            private void RemoveExtraCachesFromOldEntry(CompileSpecification key, CompileCacheEntry oldEntry)
            {
                _callerCache.RemoveCallers(key, oldEntry.Dependencies);
            }

            /// <summary>
            /// A new key is registered in the name maps. A replaced entry has its caller relations
            /// removed and, if its package token changed, its package removed. The new entry's
            /// callers are then added.
            /// </summary>
            private void UpdateExtraCaches(CompileSpecification key, CompileCacheEntry? oldEntry,
                CompileCacheEntry newEntry)
            {
                bool oldEntryExists = oldEntry != null;
                if (!oldEntryExists)
                {
                    AddCompileSpecificationToCache(key);
                }

                if (oldEntryExists)
                {
                    RemoveExtraCachesFromOldEntry(key, oldEntry!);
                    if (newEntry.BuiltPackageToken != oldEntry!.BuiltPackageToken)
                    {
                        _containingCache.BuiltPackageCache.Remove(oldEntry.BuiltPackageToken);
                    }
                }

                _callerCache.AddCallers(key, newEntry.Dependencies);
            }

            /// <summary>
            /// Registers the build spec under the definition name and the specification under the
            /// envoy name. The hash sets make repeated calls no-ops.
            /// </summary>
            public void AddCompileSpecificationToCache(CompileSpecification key)
            {
                CompilableDefinitionName name = key.Name;
                CompilableEnvoyName envoyName = name.GetCompilableEnvoyName();
                BuildSpec buildSpec = key.BuildSpec;
                lock (_buildSpecCache)
                {
                    if (!_buildSpecCache.TryGetValue(name, out var buildSpecs))
                    {
                        buildSpecs = new HashSet<BuildSpec>();
                        _buildSpecCache[name] = buildSpecs;
                    }
                    buildSpecs.Add(buildSpec);
                }

                lock (_qualifiedNameToKeyMapping)
                {
                    if (!_qualifiedNameToKeyMapping.TryGetValue(envoyName, out var keyList))
                    {
                        keyList = new HashSet<CompileSpecification>();
                        _qualifiedNameToKeyMapping[envoyName] = keyList;
                    }

                    keyList.Add(key);
                }
            }

            /// <summary>
            /// Removes both registrations and drops a set once it becomes empty, so lookups by name
            /// return nothing afterwards.
            /// </summary>
            public void RemoveCompileSpecificationFromCache(CompileSpecification key)
            {
                CompilableDefinitionName name = key.Name;
                CompilableEnvoyName envoyName = name.GetCompilableEnvoyName();
                BuildSpec buildSpec = key.BuildSpec;
                lock (_buildSpecCache)
                {
                    if (_buildSpecCache.TryGetValue(name, out var buildSpecs))
                    {
                        if (buildSpecs.Remove(buildSpec))
                        {
                            if (!buildSpecs.Any())
                            {
                                _buildSpecCache.Remove(name);
                            }
                        }
                    }
                }

                lock (_qualifiedNameToKeyMapping)
                {
                    if (_qualifiedNameToKeyMapping.TryGetValue(envoyName, out var keyList))
                    {
                        if (keyList.Remove(key))
                        {
                            if (!keyList.Any())
                            {
                                _qualifiedNameToKeyMapping.Remove(envoyName);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// After updating CurrentRevisionsIdCache, DependenciesCache, remove all cache entries
            /// of specification envoy name but with different BuildSpec.
            /// </summary>
            /// <param name="envoyName"></param>
            /// <param name="targetCompilerIdentity"></param>
            public void RemoveStaleCompileSpecificationsWithName(CompilableEnvoyName envoyName,
                TargetCompilerIdentity targetCompilerIdentity)
            {
                List<CompileSpecification>? removedCompileSpecifications = null;

                bool TargetCompilerDoesNotMatch(BuildSpec buildSpec) =>
                    !targetCompilerIdentity.EnvoyIdentifier.Equals(buildSpec.TargetCompilerIdentity.EnvoyIdentifier);

                lock (_qualifiedNameToKeyMapping)
                {
                    if (_qualifiedNameToKeyMapping.TryGetValue(envoyName, out var keyList))
                    {
                        foreach (CompileSpecification compileSpecification in keyList)
                        {
                            // Ignore BuildSpecs that belong to the same compiler
                            if (TargetCompilerDoesNotMatch(compileSpecification.BuildSpec))
                            {
                                removedCompileSpecifications = removedCompileSpecifications ?? new List<CompileSpecification>();
                                removedCompileSpecifications.Add(compileSpecification);
                            }
                        }

                        // Removal happens after the scan because a HashSet must not change while
                        // it is being enumerated.
                        if (removedCompileSpecifications is not null)
                        {
                            foreach (CompileSpecification compileSpecification in removedCompileSpecifications)
                            {
                                keyList.Remove(compileSpecification);
                            }
                        }
                    }
                }

                if (removedCompileSpecifications is not null)
                {
                    lock (_buildSpecCache)
                    {
                        foreach (CompileSpecification compileSpecification in removedCompileSpecifications)
                        {
                            if (_buildSpecCache.TryGetValue(compileSpecification.Name, out var buildSpecs))
                            {
                                // Removes every build spec of another target compiler for this
                                // name.
                                buildSpecs.RemoveWhere(TargetCompilerDoesNotMatch);
                            }
                        }
                    }

                    lock (_currentRevisions)
                    {
                        foreach (CompileSpecification compileSpecification in removedCompileSpecifications)
                        {
                            _currentRevisions.Remove(compileSpecification);
                        }
                    }
                }
            }

            /// <summary>
            /// Return all items that depend on this item at runtime.
            /// </summary>
            public IEnumerable<CompileSpecification> GetSignatureDependers(CompileSpecification dependee)
            {
                // Throws if disposed. Returns signature-type callers, each only once.
                _containingCache.ThrowIfDisposed();

                return this.GetAllDependers(dependee)
                    .OfSignatureType()
                    .SelectDistinctCallerCompileSpecifications();
            }

            /// <summary>
            /// Return all items that effect the code of this item at runtime.
            /// </summary>
            public IEnumerable<CompileSpecification> GetCodeDependers(
                CompileSpecification dependee)
            {
                // Callers whose dependency is invalidated by the dependee's semantic revision id.
                _containingCache.ThrowIfDisposed();

                return GetDependerCompileSpecificationsForSingleInvalidationProperty(dependee, InvalidationProperties.SemanticRevisionId);
            }

            public IEnumerable<CompileSpecification> GetRuntimeCodeDependers(
                CompileSpecification dependee)
            {
                // Same callers, limited to dependencies needed at runtime.
                _containingCache.ThrowIfDisposed();

                return GetDependersForSingleInvalidationProperty(dependee, InvalidationProperties.SemanticRevisionId)
                    .Where(caller => caller.Dependency.IsDependencyNeededAtRuntime)
                    .SelectDistinctCallerCompileSpecifications();
            }

            private IEnumerable<CompileSpecification> GetDependerCompileSpecificationsForSingleInvalidationProperty(CompileSpecification dependee,
                InvalidationProperties singleInvalidationProperty)
            {
                // The caller cache performs the lookup for a single invalidation property.
                return _callerCache.GetCallerCompileSpecificationsForSingleInvalidationProperty(dependee, singleInvalidationProperty);
            }

            private IEnumerable<CompileSpecification> GetAllDependerCompileSpecifications(CompileSpecification dependee)
            {
                // Callers of the dependee for every invalidation property.
                return _callerCache.GetAllCallerCompileSpecifications(dependee);
            }

            private IReadOnlyCollection<DependerAndDependency> GetAllDependers(CompileSpecification dependee)
            {
                // Caller and dependency pairs for every invalidation property.
                return _callerCache.GetAllCallers(dependee);
            }

            private IReadOnlyCollection<DependerAndDependency> GetDependersForSingleInvalidationProperty(CompileSpecification dependee, InvalidationProperties singleInvalidationProperty)
            {
                // Caller and dependency pairs limited to one invalidation property.
                return _callerCache.GetCallersForSingleInvalidationProperty(dependee, singleInvalidationProperty);
            }

            /// <summary>
            /// Is called right after the document is loaded. It invalidates all associated caches entries if the underlying data is changed.
            /// </summary>
            void IInternalDependenciesCache.SetCurrentRevisionIdsOnLoad(CompilableEnvoyName baseName)
            {
                // Ensures the database exists, then, for every specification of the name, bumps
                // the revision of those marked deleted and gives InitialValue to those without a
                // revision. Known, undeleted specifications keep their revision.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                // Opening the database before revisions are set lets later lookups load entries.
                _containingCache.TryCreateDatabase(true);

                lock (_qualifiedNameToKeyMapping)
                {
                    if (!_qualifiedNameToKeyMapping.TryGetValue(baseName, out var nameList))
                    {
                        // No items with this name compiled/in the cache, so nothing to perform
                        return;
                    }

                    // Locks are nested as name map, revisions, deleted specifications, the same
                    // order MarkAsDeleted uses.
                    lock (_currentRevisions)
                    {
                        lock (_deletedFiles)
                        {
                            foreach (CompileSpecification compileSpecification in nameList)
                            {
                                if (_currentRevisions.TryGetValue(compileSpecification, out SemanticRevisionId newRevisionId))
                                {
                                    if (_deletedFiles.Contains(compileSpecification))
                                    {
                                        CompilerEventSource.Log.SemanticRevisionIdIncremented(compileSpecification,
                                            nameof(IInternalDependenciesCache.SetCurrentRevisionIdsOnLoad));
                                        var newValue = newRevisionId.CreateNextSemanticRevisionId();
                                        _currentRevisions.Set(compileSpecification, newValue);
                                        this.OnSemanticRevisionIdChanged(compileSpecification, newValue);
                                        _deletedFiles.Remove(compileSpecification);
                                    }
                                }
                                else
                                {
                                    var newValue = SemanticRevisionId.InitialValue;
                                    _currentRevisions.Set(compileSpecification, newValue);
                                    this.OnSemanticRevisionIdChanged(compileSpecification, newValue);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Bumps the revision of every known specification of the name and marks it deleted, so
            /// its callers see a change now and again when the document loads.
            /// </summary>
            void IInternalDependenciesCache.MarkAsDeleted(CompilableEnvoyName baseName)
            {
                lock (_qualifiedNameToKeyMapping)
                {
                    if (!_qualifiedNameToKeyMapping.TryGetValue(baseName, out var nameList))
                    {
                        // No items with this name compiled/in the cache, so nothing to perform
                        return;
                    }

                    lock (_currentRevisions)
                    {
                        lock (_deletedFiles)
                        {
                            foreach (CompileSpecification key in nameList)
                            {
                                if (_currentRevisions.TryGetValue(key, out SemanticRevisionId newRevisionId))
                                {
                                    CompilerEventSource.Log.SemanticRevisionIdIncremented(key, nameof(IInternalDependenciesCache.MarkAsDeleted));
                                    var newValue = newRevisionId.CreateNextSemanticRevisionId();
                                    _currentRevisions.Set(key, newValue);
                                    _deletedFiles.Add(key);
                                    this.OnSemanticRevisionIdChanged(key, newValue);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Checks the deleted set under its own lock.
            /// </summary>
            bool IInternalDependenciesCache.IsMarkedAsDeleted(CompileSpecification compileSpecification)
            {
                lock (_deletedFiles)
                {
                    return _deletedFiles.Contains(compileSpecification);
                }
            }

            /// <summary>
            /// Checks the class map under the class lock.
            /// </summary>
            bool IInternalDependenciesCache.IsClassCached(CompileSpecification className)
            {
                lock (_classCacheLock)
                {
                    return _classCache.ContainsKey(className);
                }
            }

            public IEnumerable<CompileSpecification> GetAllCompileSpecificationsWithName(
                CompilableEnvoyName name)
            {
                // Returns a list copy, so callers can iterate while the map changes.
                _containingCache.ThrowIfDisposed();

                lock (_qualifiedNameToKeyMapping)
                {
                    if (_qualifiedNameToKeyMapping.TryGetValue(name, out var value))
                    {
                        return value.ToList();
                    }
                }

                return Enumerable.Empty<CompileSpecification>();
            }

            /// <summary>
            /// Return all known BuildSpecs referred to the qualified name
            /// </summary>
            /// <param name="name"></param>
            /// <returns></returns>
            public IEnumerable<BuildSpec> GetAllBuildSpecsForName(CompilableDefinitionName name)
            {
                // Returns a list copy, so callers can iterate while the map changes.
                _containingCache.ThrowIfDisposed();

                lock (_buildSpecCache)
                {
                    if (_buildSpecCache.TryGetValue(name, out var value))
                    {
                        return value.ToList();
                    }
                }

                return Enumerable.Empty<BuildSpec>();
            }

            /// <summary>
            /// A flattened list copy of every registered specification.
            /// </summary>
            IEnumerable<CompileSpecification> ICompileSharedLookupTables.GetAllCompileSpecifications()
            {
                lock (_qualifiedNameToKeyMapping)
                {
                    return _qualifiedNameToKeyMapping.Values.SelectMany(hashSet => hashSet).ToList();
                }
            }

            IEnumerable<CompileSpecification> ICompileSharedLookupTables.GetAllCompileSpecificationsWithName(
                CompilableEnvoyName name)
            {
                // Interface form of the public method above.
                return GetAllCompileSpecificationsWithName(name);
            }

            #endregion Caches

            #region BuildSpecHierarchy

            /// <summary>
            /// Creates an empty hierarchy for a new envoy name. Throws when the service is invalid.
            /// </summary>
            Dictionary<CompileSpecification, AllDependencies> IInternalDependenciesCache.this[CompilableEnvoyName key]
            {
                get
                {
                    _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();
                    return _buildSpecHierarchyCache.GetOrCreateBuildSpecHierarchy(key);
                }
            }
            #endregion BuildSpecHierarchy

            #region Semantic Dependency cache

            public IEnumerable<CompileSpecification> GetDependers(CompileSpecification dependee)
            {
                // All callers of the dependee for any invalidation property.
                return GetAllDependerCompileSpecifications(dependee);
            }

            IEnumerable<DependerAndDependency> IInternalDependenciesCache.GetDependerDependencies(CompileSpecification dependee)
            {
                // Interface form returning caller and dependency pairs.
                return GetAllDependers(dependee);
            }

            /// <summary>
            /// Gets all the DependentSources of a CompileSpecification
            /// These are useful to keep track of things that depend on each other.
            /// Namely, this function is used in the Dfir diff algorithm so that when a node old node is added, removed
            /// or moved from one region to another, the items that depend on this node are marked as mutated so that
            /// PhaseTransformUtilties uses them as the base for performing a diff on the target.
            /// </summary>
            /// <param name="compileSpecification"></param>
            /// <returns></returns>
            IEnumerable<DependentSource> IInternalDependenciesCache.GetDependentSources(CompileSpecification compileSpecification)
            {
                // Throws when the service is invalid. Returns one DependentSource per stored
                // source item, across all phases, for each dependency of the specification.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                var result = new List<DependentSource>();
                if (_dependentSources.TryGetValue(compileSpecification, out var dependerDependencies))
                {
                    foreach (var (dependency, value) in dependerDependencies)
                    {
                        var sources = value;
                        foreach (var source in sources.AllPhasesAsEnumerable)
                        {
                            result.Add(new DependentSource(source, dependency));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Updates the dependency lists with the new lists of dependencies.
            /// If any new dependencies appear, an entry for each new dependency is added to DependerToDependency.
            /// This structure is used to find the dependencies specific to a certain VI. It is contained within
            /// all dependencies that go into building a vi and all source vis. It is accessed only from within
            /// UpdateDependenciesCommand which is platform checked. Platform check MUST be maintained.
            /// </summary>
            AllDependencies IInternalDependenciesCache.UpdateDependencies(IEnumerable<DfirDependencyEntry>? dependenciesFromTransform,
                IEnumerable<DfirDependencyEntry>? linkingDependenciesFromTransform,
                Envoy envoy, CompileSpecification compileSpecification, CompilePhase compilePhase, out DependencyChanges allDependencyChanges)
            {
                // Merges dependencies from a transform into the specification's hierarchy and
                // updates the dependent-source index from the linking-check changes. The phase is
                // then marked as accumulating, so the next update for that phase adds to it
                // instead of starting over.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                // We are updating the AllDependencies object with dependencies from the
                // transform.
                var cacheName = compileSpecification.EnvoyName;
                var dependencyHierarchy = ((IInternalDependenciesCache)this)[cacheName];

                if (!dependencyHierarchy.TryGetValue(compileSpecification, out var allDependencies))
                {
                    allDependencies = new AllDependencies();
                    dependencyHierarchy[compileSpecification] = allDependencies;
                }

                // Accumulation restarts when the phase is not already accumulating.
                bool restartDependencyAccumulation = this.ShouldRestartDependenciesAccumulation(compileSpecification, compilePhase);

                DependencyChanges linkingCheckChanges;
                // Updating both buckets under one lock on the object keeps them consistent for
                // other readers.
                lock (allDependencies)
                {
                    if (dependenciesFromTransform != null)
                    {
                        allDependencyChanges = allDependencies.UpdateDependencies(dependenciesFromTransform, compilePhase, restartDependencyAccumulation);
                        linkingCheckChanges = AllDependencies.UpdateDependencies(allDependencies.LinkingCheckBucket, linkingDependenciesFromTransform, compilePhase, restartDependencyAccumulation);
                    }
                    else
                    {
                        // Without transform dependencies, the phase buckets are replaced by new
                        // ones, and the linking-check changes treat the current linking bucket as
                        // brand new.
                        allDependencyChanges = allDependencies.CreateBrandNewBuckets(compilePhase);
                        linkingCheckChanges = DependencyChanges.Create(allDependencies.LinkingCheckBucket[compilePhase]);
                    }
                }

                DependentSourceItem caller = new DependentSourceItem(envoy, compileSpecification, compilePhase);
                UpdateDependentSources(caller, linkingCheckChanges);

                // Only the given phase is set; null leaves the other phases unchanged.
                PhaseBuckets<bool?> currentlyAccumulatingDependencies = new PhaseBuckets<bool?>(null, null, null);
                currentlyAccumulatingDependencies[compilePhase] = true;
                SetCurrentlyAccumulatingDependencies(compileSpecification, currentlyAccumulatingDependencies);

                return allDependencies;
            }

            void IInternalDependenciesCache.RemoveBuildSpecHierarchy(Envoy envoy, CompilableEnvoyName envoyName)
            {
                // For each specification of the envoy name, removes its linking-check dependent
                // sources in every phase, then drops the hierarchy and clears the envoy's
                // recursion cycles.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                lock (_buildSpecHierarchyCache.Lock)
                {
                    if (_buildSpecHierarchyCache.TryGetBuildSpecHierarchy(
                        envoyName, out var hierarchy))
                    {
                        foreach (KeyValuePair<CompileSpecification, AllDependencies> pair in hierarchy)
                        {
                            CompileSpecification key = pair.Key;
                            AllDependencies allDependencies = pair.Value;
                            if (allDependencies.LinkingCheckBucket.AnyItems())
                            {
                                foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
                                {
                                    DependentSourceItem caller = new DependentSourceItem(envoy, key, phase);
                                    RemoveDependentSource(caller, allDependencies.LinkingCheckBucket[phase]);
                                }
                            }
                        }

                        // CompiledCodeCacheService level _buildSpecHierarchyCache has to be aligned.
                        _buildSpecHierarchyCache.RemoveBuildSpecHierarchy(envoyName);
                    }
                }

                GetGoodAndBadRecursionCycles(envoy).Clear();
            }

            /// <summary>
            /// Adds sources for brand-new linking dependencies and removes them for outdated ones.
            /// </summary>
            private void UpdateDependentSources(DependentSourceItem caller, DependencyChanges linkingDependencyChanges)
            {
                AddDependentSources(caller, linkingDependencyChanges.BrandNew);
                RemoveDependentSource(caller, linkingDependencyChanges.Outdated);
            }

            /// <summary>
            /// Index from dependee specification to dependency entry to per-phase source items.
            /// </summary>
            private void AddDependentSources(DependentSourceItem caller, IEnumerable<DfirDependencyEntry> newDependencies)
            {
                // Update key's dependencies list in the dependerToDependency cache. Also update
                // the DependerToDependency caches to ensure all dependencies are represented.
                foreach (DfirDependencyEntry entry in newDependencies)
                {
                    if (!_dependentSources.TryGetValue(entry.CompileSpecification, out var callersOfEntry))
                    {
                        callersOfEntry = new Dictionary<DfirDependencyEntry, PhaseHashSets<DependentSourceItem>>();
                        _dependentSources[entry.CompileSpecification] = callersOfEntry;
                    }
                    if (!callersOfEntry.TryGetValue(entry, out var sources))
                    {
                        sources = new PhaseHashSets<DependentSourceItem>();
                        callersOfEntry[entry] = sources;
                    }

                    sources.Add(caller.CompilePhase, caller);
                }
            }

            /// <summary>
            /// Empty inner maps are removed, so entries do not accumulate after their last source
            /// is gone.
            /// </summary>
            private void RemoveDependentSource(DependentSourceItem caller, IEnumerable<DfirDependencyEntry>? oldDependencies)
            {
                foreach (DfirDependencyEntry entry in oldDependencies.ToSafeEnumerable())
                {
                    if (_dependentSources.TryGetValue(entry.CompileSpecification, out var callersOfEntry)
                        && callersOfEntry.TryGetValue(entry, out var sources))
                    {
                        sources.Remove(caller.CompilePhase, caller);
                        if (!sources.AnyItems())
                        {
                            callersOfEntry.Remove(entry);
                        }

                        if (!callersOfEntry.Any())
                        {
                            _dependentSources.Remove(entry.CompileSpecification);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the current info in the cache if it is defined for that spec, otherwise creates a new one.
            /// </summary>
            private PhaseBuckets<bool> GetCurrentlyAccumulatingDependencies(CompileSpecification compileSpecification)
            {
                // Creates an all-false record on first use, so a first update in any phase
                // restarts accumulation.
                if (!_currentlyAccumulatingDependencies.TryGetValue(compileSpecification, out var areCurrentlyAccumulatingDependencies))
                {
                    areCurrentlyAccumulatingDependencies = new PhaseBuckets<bool>(false, false, false);
                    _currentlyAccumulatingDependencies[compileSpecification] = areCurrentlyAccumulatingDependencies;
                }

                return areCurrentlyAccumulatingDependencies;
            }

            /// <summary>
            /// True when the phase is not currently accumulating.
            /// </summary>
            private bool ShouldRestartDependenciesAccumulation(CompileSpecification compileSpecification, CompilePhase phase)
            {
                return !this.GetCurrentlyAccumulatingDependencies(compileSpecification)[phase];
            }

            public void SetCurrentlyAccumulatingDependencies(CompileSpecification compileSpecification, PhaseBuckets<bool?> setPhaseBuckets)
            {
                // Only phases with a value in the given buckets are written; null phases keep
                // their flag.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                var currentlyAccumulateDependencies = GetCurrentlyAccumulatingDependencies(compileSpecification);
                foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
                {
                    if (setPhaseBuckets[phase].HasValue)
                    {
                        currentlyAccumulateDependencies[phase] = setPhaseBuckets[phase]!.Value;
                    }
                }
            }

            void IInternalDependenciesCache.RemoveCacheEntry(CompileSpecification compileSpecification, RemoveOption option)
            {
                // Class information is removed before the entry itself.
                _containingCache.RemoveClassInformation(compileSpecification, option);
                _containingCache.RemoveCacheEntry(compileSpecification, option);
            }
            #endregion Semantic Dependency cache

            #region GenericNames
            /// <summary>
            /// Method to make the modifier string of an item unique by doing a lookup for other usages.
            /// Namely this is used in the linking process to return a unique name associated with the Streaming queue
            /// types associated with a item.
            /// Currently this lookup is done from memory if the database isn't created and on the database when the database
            /// is created.
            /// </summary>
            /// <param name="hashString"></param>
            /// <param name="inputTypes"></param>
            /// <param name="outputTypes"></param>
            /// <returns></returns>
            Task IInternalDependenciesCache.InitializeFromDependencyLocationCacheAsync(IPersistentCache cache)
            {
                // Commits pending database operations at worker priority. Any other cache type
                // gets a completed task.
                return (cache as IInternalPersistentCache)?.CommitAllPendingDatabaseOperationsAsync(AsyncTaskPriority.WorkerNormal) ?? Task.CompletedTask;
            }

            IEnumerable<CompileSpecification> IInternalDependenciesCache.GetResultsForValidDependency(CompilableEnvoyName name)
            {
                // Keeps only specifications whose validity is exactly Valid.
                var self = (IInternalDependenciesCache)this;
                return GetAllCompileSpecificationsWithName(name).Where(specification => self.GetIsSemanticallyValid(specification) == SemanticValidity.Valid).ToList();
            }

            /// <summary>
            /// Returns the hash with an index suffix identifying these input and output types. A
            /// matching stored usage returns its index; otherwise the usage is appended and the new
            /// last index is returned. For example, with two stored usages and no match, a third is
            /// stored and the suffix is 2. Usages are read and written in the database when it
            /// exists, otherwise in memory.
            /// </summary>
            string IInternalDependenciesCache.MakeGenericNameModifierUnique(string hashString, IList<ValriTor> inputTypes, IList<ValriTor> outputTypes)
            {
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>>? names;
                if (_containingCache.Database != null)
                {
                    names = _containingCache.Database.GetGenericNameUsages(hashString);
                }
                else
                {
                    _genericNames.TryGetValue(hashString, out names);
                }

                if (names != null)
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        var queueName = names[i];
                        // Types are compared element by element and in order.
                        if (inputTypes.SequenceEqual(queueName.Key) && outputTypes.SequenceEqual(queueName.Value))
                        {
                            return hashString + @"  " + i.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                else
                {
                    names = new List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>>(1);
                }

                if (_containingCache.Database != null)
                {
                    names.Add(new KeyValuePair<IList<ValriTor>, IList<ValriTor>>(inputTypes, outputTypes));
                    _containingCache.Database.SetGenericNameUsages(hashString, names);
                }
                else
                {
                    // In memory the type lists are copied with ToList, so later changes to the
                    // caller's lists do not alter the stored usage.
                    names.Add(new KeyValuePair<IList<ValriTor>, IList<ValriTor>>(inputTypes.ToList(), outputTypes.ToList()));
                    _genericNames[hashString] = names;
                }

                return hashString + @"  " + (names.Count - 1).ToString(CultureInfo.InvariantCulture);
            }
            #endregion GenericNames

            #region Cache Modifying Methods

            /// <summary>
            /// Removes the entry, its caller relations, its built package and its class
            /// information. The validity, accumulation and name registrations are removed only for
            /// InMemory and InMemoryAndDatabase.
            /// </summary>
            internal void RemoveKey(CompileSpecification compileSpecification, RemoveOption option)
            {
                if (_dictionary.TryGetValue(compileSpecification, out var compileCacheEntry))
                {
                    RemoveExtraCachesFromOldEntry(compileSpecification, compileCacheEntry);
                    _containingCache.BuiltPackageCache.Remove(compileCacheEntry.BuiltPackageToken);

                    // Class information must be removed by key.
                    TryRemoveAllDynamicApiInformationForClass(compileSpecification);

                    if (option == RemoveOption.InMemory || option == RemoveOption.InMemoryAndDatabase)
                    {
                        _isSemanticallyValidModel.Remove(compileSpecification);
                        _currentlyAccumulatingDependencies.Remove(compileSpecification);
                        this.RemoveCompileSpecificationFromCache(compileSpecification);
                    }

                    _dictionary.Remove(compileSpecification);
                }
            }

            /// <summary>
            /// Removes the compileSpecification as a child and parent from any related families.
            /// Also removes all Dynamic Api Information for the compile specification.
            /// </summary>
            /// <param name="classCompileSpecification"></param>
            private void TryRemoveAllDynamicApiInformationForClass(
                CompileSpecification classCompileSpecification)
            {
                // Detaches the class from its hierarchy: its children lose their parent, it is
                // removed from its parent's children, and its dynamic APIs leave the reverse map.
                // Its own ClassInfo stays in the class map.
                lock (_classCacheLock)
                {
                    if (_classCache.TryGetValue(classCompileSpecification, out var classInfo))
                    {
                        foreach (CompileSpecification dynamicApi in classInfo.AllDynamicApi)
                        {
                            _dynamicApiToClassCache.Remove(dynamicApi);
                        }

                        foreach (CompileSpecification childClass in classInfo.ChildClasses)
                        {
                            _classCache[childClass].ParentClass = null;
                        }

                        if (classInfo.ParentClass != null)
                        {
                            _classCache[classInfo.ParentClass].RemoveChildClass(classCompileSpecification);
                        }
                    }
                }
            }
            #endregion Cache Modifying Methods

            #region Cache Accessing Methods

            /// <summary>
            /// This function should only be called during load.
            /// </summary>
            /// <param name="targetCompiler">The targetcompiler to use to retrieve associated names.</param>
            /// <returns>An enumeration of all the names associated with the compiler.</returns>
            /// <remarks>
            /// Thread Safety: This function is always called in same realm with compiled code cache service;
            /// namely in load, AfterPostSave and renaming.
            /// So access to CodeCacheService level cache is thread safe.
            /// </remarks>
            public IEnumerable<CompilableDefinitionName> GetAllNamesAssociatedWithCompiler(TargetCompiler targetCompiler)
            {
                // Collects the definition names of in-memory entries built for the target compiler
                // and, when a database exists, those stored there. The set removes duplicates.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                var hSetAllNames = new HashSet<CompilableDefinitionName>();

                /* We should include all entries that are in the memory cache */
                foreach (CompileSpecification compileSpecification in _dictionary.Keys)
                {
                    if (compileSpecification.BuildSpec.TargetCompilerIdentity.Equals(targetCompiler.TargetCompilerIdentity))
                    {
                        var name = compileSpecification.Name;
                        hSetAllNames.Add(name);
                    }
                }

                /* Then we add the entries that are from the saved database */
                if (_containingCache.IsDatabaseCreated)
                {
                    foreach (var name in _containingCache.Database!.GetAllNamesAssociatedWithCompiler(targetCompiler).Select(e => e))
                    {
                        hSetAllNames.Add(name);
                    }
                }

                return hSetAllNames;
            }
            #endregion Cache Accessing Methods

            #region Dynamic API Cache

            /// <summary>
            /// Intended to be used in GivenInformationThenDetectPrecompiledClassAndSetDynamicApiDependencies command
            /// to mark all usages of a dynamic API as depending on it's class.
            /// </summary>
            /// <param name="currentDynamicApi"></param>
            /// <returns></returns>
            public IEnumerable<CompileSpecification> GetDynamicApiDependency(CompileSpecification currentDynamicApi)
            {
                // Finds the class that owns the dynamic API and returns matching APIs in its
                // subclasses. The result is an iterator, so the lock is held again only while it
                // is enumerated.
                lock (_classCacheLock)
                {
                    if (_dynamicApiToClassCache.TryGetValue(currentDynamicApi, out var classCompileSpecification))
                    {
                        return GetChildClassesDynamicApiDependency(classCompileSpecification, currentDynamicApi);
                    }
                }

                return Enumerable.Empty<CompileSpecification>();
            }

            /// <summary>
            /// Registers the API under its class and in the reverse map, creating the ClassInfo if
            /// needed, and registers the API specification in the name maps.
            /// </summary>
            internal void AddToDynamicApiCache(CompileSpecification classCompileSpecification,
                CompileSpecification dynamicApi)
            {
                lock (_classCacheLock)
                {
                    ClassInfo classInfo = GetOrCreateClassInfoForClass(classCompileSpecification);
                    classInfo.AddDynamicApi(dynamicApi);

                    _dynamicApiToClassCache[dynamicApi] = classCompileSpecification;

                    AddCompileSpecificationToCache(dynamicApi);
                }
            }

            /// <summary>
            /// Attempts to find an item within a hierarchy matching dynamicApiToMatch
            /// </summary>
            /// <param name="classCompileSpecification"></param>
            /// <param name="dynamicApiToMatch"></param>
            /// <returns></returns>
            private IEnumerable<CompileSpecification> GetChildClassesDynamicApiDependency(
                CompileSpecification? classCompileSpecification, CompileSpecification dynamicApiToMatch)
            {
                // Depth-first over subclasses: a subclass that has a matching API yields it and is
                // not searched deeper; otherwise its own subclasses are searched. The lock is
                // taken when enumeration begins and is held until it ends.
                lock (_classCacheLock)
                {
                    if (!_classCache.TryGetValue(classCompileSpecification, out var classInfo))
                    {
                        yield break;
                    }

                    foreach (CompileSpecification childClassCompileSpecification in classInfo.ChildClasses)
                    {
                        if (_classCache.TryGetValue(childClassCompileSpecification, out var childClassInfo))
                        {
                            if (childClassInfo.TryGetMatchingDynamicApi(dynamicApiToMatch, out var match))
                            {
                                yield return match;
                            }
                            else
                            {
                                foreach (CompileSpecification compileSpecification in GetChildClassesDynamicApiDependency(childClassCompileSpecification, dynamicApiToMatch))
                                {
                                    yield return compileSpecification;
                                }
                            }
                        }
                    }
                }
            }

            public CompileSpecification? GetDynamicApiCaller(CompileSpecification currentDynamicApi)
            {
                // Walks up from the owning class and returns the first ancestor's API with the
                // same last name segment. For example, API Foo on C with parent B lacking Foo and
                // grandparent A having Foo returns A's Foo. Returns null when the class is unknown
                // or no ancestor matches.
                lock (_classCacheLock)
                {
                    if (!_dynamicApiToClassCache.TryGetValue(currentDynamicApi, out var checkSpecification))
                    {
                        return null;
                    }

                    // Traverse up the hierarchy to find a match
                    while (_classCache.TryGetValue(checkSpecification, out var checkInfo))
                    {
                        if (checkInfo.ParentClass != default && _classCache.TryGetValue(checkInfo.ParentClass, out var parentClassInfo))
                        {
                            if (parentClassInfo.TryGetMatchingDynamicApi(currentDynamicApi, out var match))
                            {
                                return match;
                            }

                            checkSpecification = checkInfo.ParentClass;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                return null;
            }

            void IInternalDependenciesCache.UpdateDynamicApiCache(
                CompileSpecification classCompileSpecification, CompileSpecification? parentCompileSpecification,
                IEnumerable<CompileSpecification> dynamicApi)
            {
                // Sets the class's parent, removes dynamic APIs no longer in the new list, then
                // adds each listed API. Default specifications are rejected.
                VerifyNonDefaultCompileSpecification(classCompileSpecification);

                lock (_classCacheLock)
                {
                    SetParentClass(classCompileSpecification, parentCompileSpecification);

                    // Remove any outdated dynamic APIs
                    foreach (CompileSpecification dynamicItem in GetDynamicApiForClass(classCompileSpecification)
                        .Except(dynamicApi)
                        .ToList())
                    {
                        TryRemoveDynamicApiFromCache(dynamicItem);
                    }

                    foreach (CompileSpecification dynamicItem in dynamicApi)
                    {
                        AddToDynamicApiCache(classCompileSpecification, dynamicItem);
                    }
                }
            }

            private void TryRemoveDynamicApiFromCache(CompileSpecification dynamicApi)
            {
                // Removes the API from both the reverse map and its class's ClassInfo.
                lock (_classCacheLock)
                {
                    if (_dynamicApiToClassCache.TryGetValue(dynamicApi, out var oldClass))
                    {
                        _dynamicApiToClassCache.Remove(dynamicApi);
                        _classCache[oldClass].RemoveDynamicApi(dynamicApi);
                    }
                }
            }

            private ClassInfo GetOrCreateClassInfoForClass(CompileSpecification classCompileSpecification)
            {
                // Creates and stores a ClassInfo on first request.
                lock (_classCacheLock)
                {
                    if (!_classCache.TryGetValue(classCompileSpecification, out var classInfo))
                    {
                        classInfo = CreateClassInfoForClass(classCompileSpecification);
                        _classCache[classCompileSpecification] = classInfo;
                    }

                    return classInfo;
                }
            }

            private ClassInfo CreateClassInfoForClass(CompileSpecification classCompileSpecification)
            {
                // Creating a ClassInfo also registers the class specification in the name maps.
                var classInfo = new ClassInfo();

                this.AddCompileSpecificationToCache(classCompileSpecification);
                return classInfo;
            }

            /// <summary>
            /// Used by CacheDependencyExtentReader, when adding a new VI for correctly initializing its
            /// CompilerEnvironmentAnalysis technology.
            /// </summary>
            /// <param name="classCompileSpecification"></param>
            /// <returns></returns>
            public IEnumerable<CompileSpecification> GetDynamicApiForClass(CompileSpecification classCompileSpecification)
            {
                // Returns the class's live API collection, which is read later without the lock.
                lock (_classCacheLock)
                {
                    if (_classCache.TryGetValue(classCompileSpecification, out var classInfo))
                    {
                        return classInfo.AllDynamicApi;
                    }

                    return Enumerable.Empty<CompileSpecification>();
                }
            }
            #endregion Dynamic API Cache

            #region Class Hierarchy Caches

            internal void SetParentClass(CompileSpecification childClass, CompileSpecification? parentClass)
            {
                // Moves the class from its old parent's children to the new parent's, creating
                // ClassInfo for each as needed, and records the new parent. A null parent only
                // detaches the class.
                VerifyNonDefaultCompileSpecification(childClass);

                lock (_classCacheLock)
                {
                    var oldParentClass = GetParentClass(childClass);
                    if (oldParentClass != null && oldParentClass != parentClass)
                    {
                        GetOrCreateClassInfoForClass(oldParentClass).RemoveChildClass(childClass);
                    }

                    if (parentClass != null)
                    {
                        var parentClassCompileSpecification = GetOrCreateClassInfoForClass(parentClass);
                        parentClassCompileSpecification.AddChildClass(childClass);
                    }

                    var childClassInfo = GetOrCreateClassInfoForClass(childClass);
                    childClassInfo.ParentClass = parentClass;
                }
            }

            public CompileSpecification? GetParentClass(CompileSpecification childClass)
            {
                // Null both for an unknown class and for a class without a parent.
                lock (_classCacheLock)
                {
                    if (_classCache.TryGetValue(childClass, out var childClassInfo))
                    {
                        return childClassInfo.ParentClass;
                    }

                    return default;
                }
            }

            public CompileSpecification? GetOwningClassForDynamicMember(CompileSpecification dynamicMember)
            {
                // Null when the member is not a known dynamic API.
                lock (_classCacheLock)
                {
                    if (_dynamicApiToClassCache.TryGetValue(dynamicMember, out var owningClass))
                    {
                        return owningClass;
                    }
                }

                return null;
            }
            #endregion Class Hierarchy Caches

            #region SemanticValidity cache
            SetSemanticValidityResult IInternalDependenciesCache.SetIsSemanticallyValid(CompileSpecification compileSpecification,
                SemanticValidity newValidity)
            {
                // Stores the new validity and reports the change: no entry or UnableToLoad gives
                // SetForTheFirstTime or SetToUnableToLoad, a switch between Valid and Invalid
                // gives ValidInvalidToggle, Valid or Invalid replacing a value IsValidOrInvalid
                // rejects gives SetForTheFirstTime, and an unchanged value gives NoChange.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                bool found = _isSemanticallyValidModel.TryGetValue(compileSpecification, out var oldValidity);
                if (!found || (oldValidity != newValidity))
                {
                    _isSemanticallyValidModel[compileSpecification] = newValidity;
                    if (found && newValidity.IsValidOrInvalid())
                    {
                        if (!oldValidity.IsValidOrInvalid())
                        {
                            return SetSemanticValidityResult.SetForTheFirstTime;
                        }

                        return SetSemanticValidityResult.ValidInvalidToggle;
                    }

                    if (newValidity == SemanticValidity.UnableToLoad)
                    {
                        return SetSemanticValidityResult.SetToUnableToLoad;
                    }

                    return SetSemanticValidityResult.SetForTheFirstTime;
                }

                return SetSemanticValidityResult.NoChange;
            }

            public SemanticValidity? GetIsSemanticallyValid(CompileSpecification compileSpecification)
            {
                // Throws when the service is invalid. Returns null when no validity is stored.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                if (_isSemanticallyValidModel.TryGetValue(compileSpecification, out var result))
                {
                    return result;
                }

                return null;
            }
            #endregion SemanticValidity cache

            #region GoodAndBadRecursionCycles cache
            public List<RecursionCycle> GetGoodAndBadRecursionCycles(Envoy envoy)
            {
                // Creates and stores an empty list on first request and returns the live list for
                // callers to fill.
                _containingCache.ThrowIfCodeCacheServiceIsInInvalidState();

                if (!_goodAndBadRecursionCycles.TryGetValue(envoy, out var recursionList))
                {
                    recursionList = new List<RecursionCycle>();
                    _goodAndBadRecursionCycles[envoy] = recursionList;
                }
                return recursionList;
            }
            #endregion GoodAndBadRecursionCycles cache

            #region Misc.

            public SemanticRevisionId TryGetLastSavedRevision(CompileSpecification compileSpecification)
            {
                // Delegates to the owning service, which may record a value as a side effect.
                return _containingCache.TryGetLastSavedRevision(compileSpecification);
            }

            private void VerifyNonDefaultCompileSpecification(CompileSpecification compileSpecification)
            {
                // Fails through Verifier when given the default specification.
                Verifier.Verify(compileSpecification != default, ExceptionGenerator.Argument,
                    "A non-default CompileSpecification must be passed in.");
            }

            #endregion Misc.
        }
        #endregion CompiledCodeDependenciesCache

        #region Caches
        /// <summary>
        /// Signature entries per specification, locked on the dictionary.
        /// </summary>
        private sealed class CompiledCodeCompileSignatureCache : IPersistentCompileSignatureCache
        {
            private readonly Dictionary<CompileSpecification, CompileSignatureCacheEntry> _dictionary = new();
            private bool _disposed;
            /// <summary>
            /// After Clear the cache counts as disposed: the setter ignores writes, so a getter
            /// that misses still returns a fresh empty entry but does not store it.
            /// </summary>
            internal void Clear()
            {
                lock (_dictionary)
                {
                    _dictionary.Clear();
                    _disposed = true; // PreDestroyLabVIEW will perform Dispose even if this service fails to init. Follow-up compiles will access
                                      // the cache if it's not set to disposed and get a NullReferenceException.
                }
            }

            /// <summary>
            /// Gets the Signature for the requested CompileSpecification. If it doesn't exist
            /// it will be created. The value may be null if it was marked stale in a previous
            /// compile.
            /// </summary>
            /// <param name="key"></param>
            public CompileSignatureCacheEntry this[CompileSpecification key]
            {
                // A miss creates an empty entry and stores it through the setter.
                get
                {
                    lock (_dictionary)
                    {
                        if (!_dictionary.TryGetValue(key, out var value))
                        {
                            value = new CompileSignatureCacheEntry(null);
                            this[key] = value;
                        }

                        return value;
                    }
                }

                // Writes are dropped once the cache is disposed.
                set
                {
                    lock (_dictionary)
                    {
                        if (!_disposed)  // Only update cache if not disposed.
                        {
                            _dictionary[key] = value;
                        }
                    }
                }
            }

            /// <summary>
            /// Removes CompileSignature for compile specification.
            /// </summary>
            /// <param name="key"></param>
            internal void Remove(CompileSpecification key)
            {
                // Removes the signature under the dictionary lock.
                lock (_dictionary)
                {
                    this._dictionary.Remove(key);
                }
            }
        }

        /// <summary>
        /// Packages by token. Each Add hands out a new token.
        /// </summary>
        private sealed class CompiledCodeBuiltPackagesCache : IPersistentBuiltPackagesCache
        {
            private readonly Dictionary<BuiltPackageToken, IBuiltPackage> _dictionary = new();
            /// <summary>
            /// Static, so tokens stay distinct across all instances in the process. The first token
            /// is 1.
            /// </summary>
            private static int _nextTokenId = 1;

            internal void Clear()
            {
                _dictionary.Clear();
            }

            /// <summary>
            /// Gets the Built Package for the requested BuiltPackageToken.
            /// </summary>
            /// <param name="key"></param>
            public IBuiltPackage this[BuiltPackageToken key]
            {
                get
                {
                    // Null when the token is unknown.
                    _dictionary.TryGetValue(key, out var value);
                    return value!;
                }
            }

            /// <summary>
            /// Adds a new BuiltPackage to the cache. A new value for the BuiltPackageToken for the package
            /// is created such that is unique from all other tokens. The new BuiltPackageToken key is returned.
            /// </summary>
            /// <param name="newPackage"></param>
            public BuiltPackageToken Add(IBuiltPackage newPackage)
            {
                // The token is also stored on the package itself.
                var token = new BuiltPackageToken(_nextTokenId++);
                newPackage.Token = token;
                _dictionary[token] = newPackage;
                return token;
            }

            public void Remove(BuiltPackageToken key)
            {
                // Unknown tokens are ignored.
                _dictionary.Remove(key);
            }
        }

        /// <summary>
        /// Component name per qualified name. Reads need the cache lock and writes need the cache
        /// write lock.
        /// </summary>
        private sealed class ComponentNameCache : IComponentNameCache
        {
            private readonly CompiledCodeCacheService _containingCache;
            private readonly Dictionary<QualifiedName, string> _componentName = new();

            public ComponentNameCache(CompiledCodeCacheService containingCache)
            {
                _containingCache = containingCache;
            }

            public string? this[QualifiedName name]
            {
                // Returns null for unknown names.
                get
                {
                    _containingCache.VerifyCacheLockHeld();
                    _componentName.TryGetValue(name, out string? result);
                    return result;
                }
                set
                {
                    _containingCache.VerifyCacheWriteLockHeld();
                    // The null-forgiving operator stores null values as given.
                    _componentName[name] = value!;
                }
            }

            public void Remove(QualifiedName name)
            {
                _containingCache.VerifyCacheWriteLockHeld();
                _componentName.Remove(name);
            }

            public bool Contains(QualifiedName name)
            {
                _containingCache.VerifyCacheLockHeld();
                return _componentName.ContainsKey(name);
            }
        }
        #endregion Caches

        #region Utility Classes
        /// <summary>
        /// One class's parent, children and dynamic APIs, with APIs keyed by the last segment of
        /// their qualified name.
        /// </summary>
        private sealed class ClassInfo
        {
            #region Dynamic Api
            /// <summary>
            /// Keying by the last name segment lets a subclass API be matched to a parent API with
            /// the same member name.
            /// </summary>
            private readonly Dictionary<string, CompileSpecification> _dynamicApiDictionary = new();
            #endregion Dynamic Api

            #region Class Hierarchy cache
            private HashSet<CompileSpecification>? _childClasses;
            public CompileSpecification? ParentClass { get; set; }

            /// <summary>
            /// Children are stored only after the first AddChildClass.
            /// </summary>
            public IEnumerable<CompileSpecification> ChildClasses => _childClasses.ToSafeEnumerable();
            #endregion Class Hierarchy cache
            public IEnumerable<CompileSpecification> AllDynamicApi => _dynamicApiDictionary.Values;

            #region Class Hierarchy Caches
            /// <summary>
            /// Creates the set on first use.
            /// </summary>
            public void AddChildClass(CompileSpecification childClassToAdd)
            {
                _childClasses = _childClasses ?? new HashSet<CompileSpecification>();
                _childClasses.Add(childClassToAdd);
            }

            /// <summary>
            /// Does nothing before any child was added.
            /// </summary>
            public void RemoveChildClass(CompileSpecification childClassToRemove)
            {
                _childClasses?.Remove(childClassToRemove);
            }
            #endregion Class Hierarchy Caches

            #region Dynamic Api Cache
            public void AddDynamicApi(CompileSpecification dynamicApiToAdd)
            {
                // We still have issues with subscope candidates being detected in up to date checks, but not in the final transform, so instead of
                // adding the CompileSpecification directly, we add the encoded version and get the last part. All CompileSpecification's encoded
                // by itself will end up with a single item list, but subscope ones will behave a little different.
                _dynamicApiDictionary[dynamicApiToAdd.EnvoyName.QualifiedName.Last] = dynamicApiToAdd;
            }

            public void RemoveDynamicApi(CompileSpecification dynamicApiToRemove)
            {
                // Removes by the last name segment, so any API with that segment is removed.
                _dynamicApiDictionary.Remove(dynamicApiToRemove.EnvoyName.QualifiedName.Last);
            }

            /// <summary>
            /// Attempts to find an item in a Dynamic API Hierarchy matching dynamicApiToMatch
            /// </summary>
            /// <param name="dynamicApiToMatch"></param>
            /// <param name="match"></param>
            /// <returns></returns>
            public bool TryGetMatchingDynamicApi(CompileSpecification dynamicApiToMatch,
                [NotNullWhen(true)] out CompileSpecification? match)
            {
                // Matches by the last name segment of the given API's qualified name.
                if (_dynamicApiDictionary is not null && _dynamicApiDictionary.TryGetValue(dynamicApiToMatch.EnvoyName.QualifiedName.Last, out match))
                {
                    return true;
                }

                match = null;
                return false;
            }
            #endregion Dynamic Api Cache
        }

        /// <summary>
        /// Save rules for compile cache entries: an in-memory entry qualifies only at its last
        /// saved revision, in state Complete, and with persistable dependencies.
        /// </summary>
        private sealed class CompileCacheEntryVerifyAndAddStrategy : CacheEntryVerifyAndAddStrategy
        {
            public CompileCacheEntryVerifyAndAddStrategy(CompiledCodeCacheService cacheService)
                : base(
                    cacheService)
            {
            }

            protected override CacheEntrySaveState GetCacheEntrySaveState(CompileSpecification compileSpecification)
            {
                // A state already recorded during this pass is reused.
                if (_saveStates.TryGetValue(compileSpecification, out var saveState))
                {
                    return saveState;
                }

                // Marked as being evaluated before the checks. States still in that mode are
                // promoted to CanBeSaved once the current evaluation ends.
                _saveStates.Add(compileSpecification, CacheEntrySaveState.BeingEvaluated);

                // Memory only, so the strategy never loads entries from the database.
                var cacheEntry = _cacheService.DependenciesCache.GetFromMemoryOnly(compileSpecification);
                SemanticRevisionId lastSavedRevisionId =
                    _cacheService.TryGetLastSavedRevision(compileSpecification);

                if (cacheEntry is not null &&
                    cacheEntry.SemanticRevisionId == lastSavedRevisionId &&
                    cacheEntry.CompileState == CompileState.Complete)
                {
                    saveState = VerifyDependenciesCanBePersisted(compileSpecification, cacheEntry.Dependencies);
                }
                else
                {
                    saveState = CacheEntrySaveState.CannotBeSaved;
                }

                _saveStates[compileSpecification] = saveState;

                return saveState;
            }

            protected override void SaveCacheEntry(CompileSpecification compileSpecification)
            {
                // Class information is queued before the entry.
                _cacheService.AddClassInformationToDatabase(compileSpecification);
                _cacheService.AddCompileCacheEntryToDatabase(compileSpecification);
            }
        }

        /// <summary>
        /// Save rules for semantic cache entries: the entry must exist, be at its last saved
        /// revision, not be stale, and have persistable dependencies.
        /// </summary>
        private sealed class SemanticCacheEntryVerifyAndAddStrategy : CacheEntryVerifyAndAddStrategy
        {
            public SemanticCacheEntryVerifyAndAddStrategy(CompiledCodeCacheService cacheService)
                : base(
                    cacheService)
            {
            }

            protected override CacheEntrySaveState GetCacheEntrySaveState(CompileSpecification compileSpecification)
            {
                // A state already recorded during this pass is reused.
                if (_saveStates.TryGetValue(compileSpecification, out var saveState))
                {
                    return saveState;
                }

                // Marked as being evaluated, as in the compile strategy.
                _saveStates.Add(compileSpecification, CacheEntrySaveState.BeingEvaluated);

                SemanticRevisionId lastSavedRevisionId =
                    _cacheService.TryGetLastSavedRevision(compileSpecification);

                SemanticCacheEntry? semanticCacheEntry = ((ISemanticCacheService)_cacheService).SemanticCache[compileSpecification];
                if (semanticCacheEntry is not null
                    && semanticCacheEntry.SemanticRevisionId == lastSavedRevisionId
                    && !semanticCacheEntry.IsStale)
                {
                    saveState = this.VerifyDependenciesCanBePersisted(compileSpecification, semanticCacheEntry.Dependencies);
                }
                else
                {
                    saveState = CacheEntrySaveState.CannotBeSaved;
                }

                _saveStates[compileSpecification] = saveState;

                return saveState;
            }

            protected override void SaveCacheEntry(CompileSpecification compileSpecification)
            {
                // Queues the entry with a token snapshot and notifies the semantic cache.
                _cacheService.AddSemanticCacheEntryToDatabase(compileSpecification);
            }
        }

        /// <summary>
        /// Shared pass for both strategies: evaluate save states for the requested specifications
        /// and for dependers they had blocked earlier, then save those in state ShouldBeSaved. The
        /// blocked maps outlive a single pass, so a depender blocked by an unsaved dependee is
        /// retried when that dependee is verified later.
        /// </summary>
        private abstract class CacheEntryVerifyAndAddStrategy
        {
            /// <summary>
            /// The owning service, read for entries, revisions and tokens, and written to through
            /// its queue.
            /// </summary>
            protected readonly CompiledCodeCacheService _cacheService;
            /// <summary>
            /// Save state per specification for the current pass. VerifyAndAddToDatabase clears it
            /// at the start.
            /// </summary>
            protected readonly Dictionary<CompileSpecification, CacheEntrySaveState> _saveStates = new();

            // Mapping from CompileSpecification to our blockers (i.e. the specification responsible for the current state)
            private readonly Dictionary<CompileSpecification, CompileSpecification> _blockedCompileSpecificationsToDependee = new();

            // Mapping from CompileSpecification to other specifications that are currently waiting on this specification (i.e. reverse lookup to the cache above)
            private readonly Dictionary<CompileSpecification, HashSet<CompileSpecification>> _dependeesToBlockedCompileSpecifications = new();

            /// <summary>
            /// Serializes passes of one strategy, since both state dictionaries are shared.
            /// </summary>
            private readonly PrivateMemberLock _lock = new("CacheEntryVerifyAndAddStrategy");

            /// <summary>
            /// BeingEvaluated and CanBeSaved are intermediate states. CannotBeSaved and
            /// ShouldBeSaved are final and end re-evaluation within a pass.
            /// </summary>
            protected enum CacheEntrySaveState
            {
                BeingEvaluated,
                CannotBeSaved,
                CanBeSaved,
                ShouldBeSaved
            }

            protected CacheEntryVerifyAndAddStrategy(CompiledCodeCacheService cacheService)
            {
                _cacheService = cacheService;
            }

            protected abstract CacheEntrySaveState GetCacheEntrySaveState(CompileSpecification compileSpecification);

            protected abstract void SaveCacheEntry(CompileSpecification compileSpecification);

            /// <summary>
            /// Hook for items saved regardless of state. The default saves nothing.
            /// </summary>
            protected virtual bool SaveItemsThatShouldAlwaysBeSaved(CompileSpecification compileSpecification)
            {
                return false;
            }

            /// <summary>
            /// Saves all semantically verified cache entries to the database.
            /// </summary>
            /// <param name="compileSpecificationsToSave">The compileSpecifications to attempt.</param>
            /// <returns>Whether a write is made to database.</returns>
            public bool VerifyAndAddToDatabase(IEnumerable<CompileSpecification> compileSpecificationsToSave)
            {
                // Requires either reader-writer lock, then runs one whole pass under the
                // strategy's own lock.
                _cacheService.VerifyCodeCacheOrSemanticCacheLockHeld();

                using (_lock.Acquire())
                {
                    _saveStates.Clear();

                    VerifyCompileSpecifications(compileSpecificationsToSave);

                    return this.SaveCompileSpecificationsToDatabase();
                }
            }

            /// <summary>
            /// Saves every ShouldBeSaved specification and clears its own blocked record. Returns
            /// true if anything was queued.
            /// </summary>
            private bool SaveCompileSpecificationsToDatabase()
            {
                bool saveSuccessful = false;

                foreach (var pair in _saveStates)
                {
                    var compileSpecification = pair.Key;
                    var state = pair.Value;

                    saveSuccessful |= SaveItemsThatShouldAlwaysBeSaved(compileSpecification);

                    if (state == CacheEntrySaveState.ShouldBeSaved)
                    {
                        this.SaveCacheEntry(compileSpecification);
                        RemoveCompileSpecificationFromBlockedList(compileSpecification);
                        saveSuccessful = true;
                    }
                }

                return saveSuccessful;
            }

            /// <summary>
            /// Returns the dependers this specification had blocked and clears those links, so the
            /// caller re-verifies them now.
            /// </summary>
            private IEnumerable<CompileSpecification> GetPreviouslyBlockedDependers(CompileSpecification compileSpecification)
            {
                if (_dependeesToBlockedCompileSpecifications.Count > 0 && _dependeesToBlockedCompileSpecifications.TryGetValue(compileSpecification, out var listOfBlockedCompileSpecifications))
                {
                    foreach (CompileSpecification blockedCompileSpecification in listOfBlockedCompileSpecifications)
                    {
                        // Remove the blocked specification from the blocking de-pendee list
                        _blockedCompileSpecificationsToDependee.Remove(blockedCompileSpecification);
                    }

                    // Remove the blocking dependee from the blocked spec list
                    _dependeesToBlockedCompileSpecifications.Remove(compileSpecification);

                    return listOfBlockedCompileSpecifications;
                }

                return Enumerable.Empty<CompileSpecification>();
            }

            /// <summary>
            /// Clears both directions of a depender's blocked link.
            /// </summary>
            private void RemoveCompileSpecificationFromBlockedList(CompileSpecification compileSpecification)
            {
                if (_blockedCompileSpecificationsToDependee.Count > 0 && _blockedCompileSpecificationsToDependee.TryGetValue(compileSpecification, out var blockingDependee))
                {
                    // Removing all mappings from this spec to its blocking dependee
                    _blockedCompileSpecificationsToDependee.Remove(compileSpecification);
                    _dependeesToBlockedCompileSpecifications.TryGetValue(blockingDependee, out var dependeesToBlockedCompileSpecifications);
                    dependeesToBlockedCompileSpecifications?.Remove(compileSpecification);
                }
            }

            /// <summary>
            /// Records that the depender waits on the dependee. An existing link to another
            /// dependee is replaced, and a link to the same dependee is kept.
            /// </summary>
            private void AddCompileSpecificationToBlockedList(CompileSpecification depender, CompileSpecification blockingDependee)
            {
                if (_blockedCompileSpecificationsToDependee.TryGetValue(depender, out var oldBlockingDependee))
                {
                    if (blockingDependee == oldBlockingDependee)
                    {
                        //Then no need to do anything to the blocking cache since our blocking dependee is the same
                        return;
                    }
                    else
                    {
                        //Remove the old information from the cache before readding
                        RemoveCompileSpecificationFromBlockedList(depender);
                    }
                }

                //We are now in the state that there is no entry for the specified depender or the depender was just removed.

                _blockedCompileSpecificationsToDependee[depender] = blockingDependee;
                if (!_dependeesToBlockedCompileSpecifications.TryGetValue(blockingDependee, out var dependeesToBlockedCompileSpecifications))
                {
                    dependeesToBlockedCompileSpecifications = new HashSet<CompileSpecification>();
                    _dependeesToBlockedCompileSpecifications[blockingDependee] = dependeesToBlockedCompileSpecifications;
                }

                dependeesToBlockedCompileSpecifications.Add(depender);
            }

            /// <summary>
            /// Each requested specification is verified, then every depender it had blocked.
            /// </summary>
            private void VerifyCompileSpecifications(IEnumerable<CompileSpecification> compileSpecificationsToSave)
            {
                foreach (CompileSpecification compileSpecification in compileSpecificationsToSave)
                {
                    VerifyCompileSpecification(compileSpecification);

                    var otherDependers = GetPreviouslyBlockedDependers(compileSpecification);

                    foreach (var otherDepender in otherDependers)
                    {
                        VerifyCompileSpecification(otherDepender);
                    }
                }
            }

            /// <summary>
            /// Skips specifications that already reached a final state in this pass.
            /// </summary>
            private void VerifyCompileSpecification(CompileSpecification compileSpecification)
            {
                if (!AlreadyVisitedCompileSpecification(compileSpecification))
                {
                    UpdateCacheEntrySaveState(compileSpecification);
                }
            }

            private bool AlreadyVisitedCompileSpecification(CompileSpecification compileSpecification)
            {
                if (_saveStates.TryGetValue(compileSpecification, out var alreadyProcessedState) && IsFinalState(alreadyProcessedState))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Final states end evaluation within a pass.
            /// </summary>
            private static bool IsFinalState(CacheEntrySaveState stateToCheck)
            {
                return stateToCheck == CacheEntrySaveState.CannotBeSaved || stateToCheck == CacheEntrySaveState.ShouldBeSaved;
            }

            /// <summary>
            /// With a valid document token, the entry's state is evaluated, pending evaluations are
            /// promoted, and CanBeSaved becomes ShouldBeSaved. An invalid token makes the
            /// specification CannotBeSaved.
            /// </summary>
            private CacheEntrySaveState UpdateCacheEntrySaveState(CompileSpecification cacheEntryCompileSpecification)
            {
                if (_cacheService.IsDocumentRevisionTokenValid(cacheEntryCompileSpecification.EnvoyName))
                {
                    _saveStates[cacheEntryCompileSpecification] = GetCacheEntrySaveState(cacheEntryCompileSpecification);

                    // Every specification still marked BeingEvaluated becomes CanBeSaved here,
                    // including any left from earlier evaluations in the pass.
                    ChangeEvaluatingSaveStatesToCanBeSave();

                    var cacheEntryCompileSpecificationSaveState = _saveStates[cacheEntryCompileSpecification];
                    if (cacheEntryCompileSpecificationSaveState == CacheEntrySaveState.CanBeSaved)
                    {
                        _saveStates[cacheEntryCompileSpecification] = CacheEntrySaveState.ShouldBeSaved;
                        return CacheEntrySaveState.ShouldBeSaved;
                    }

                    return cacheEntryCompileSpecificationSaveState;
                }

                _saveStates.Add(cacheEntryCompileSpecification, CacheEntrySaveState.CannotBeSaved);
                return CacheEntrySaveState.CannotBeSaved;
            }

            private void ChangeEvaluatingSaveStatesToCanBeSave()
            {
                // ToList copies the keys first, because the loop changes the dictionary it reads.
                foreach (CompileSpecification compileSpecification in _saveStates.Where(pair => pair.Value == CacheEntrySaveState.BeingEvaluated)
                    .Select(pair => pair.Key).ToList())
                {
                    _saveStates[compileSpecification] = CacheEntrySaveState.CanBeSaved;
                }
            }

            protected CacheEntrySaveState VerifyDependenciesCanBePersisted(CompileSpecification depender, IEnumerable<DfirDependency> dependenciesToCheck)
            {
                // Only compile invalidation dependencies are checked, and the first one that
                // cannot be persisted decides.
                foreach (CompileInvalidationDfirDependency dependency in dependenciesToCheck.OfType<CompileInvalidationDfirDependency>())
                {
                    // We don't bother adding to database if nothing has caused recompile yet.
                    var dependencyCanBePersistedArguments = new DfirDependencyCanBePersistedArguments(_cacheService.TryGetLastSavedRevision, _cacheService.IsDocumentRevisionTokenValid);
                    // The check can use last saved revisions and document token validity through
                    // the arguments given.
                    if (!dependency.CanBePersisted(dependencyCanBePersistedArguments))
                    {
                        CompileSpecification dependeeCompileSpecification = dependency.DependeeName.ConvertToCompileSpecificationDuringMigration();

                        // The depender is recorded as waiting on that dependee, so it is retried
                        // when the dependee is verified in a later pass.
                        AddCompileSpecificationToBlockedList(depender, dependeeCompileSpecification);

                        return CacheEntrySaveState.CannotBeSaved;
                    }
                }

                return CacheEntrySaveState.CanBeSaved;
            }
        }
        #endregion Utility Classes

        #endregion Caches
    }
}
