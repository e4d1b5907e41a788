using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the services that cache what they work out from an envoy's definition (its <see cref="BasicModelCache"/>),
    /// with the state of their initialization: the cache is made from the loaded definition (or read back from the user
    /// settings where the service persists it), kept up to date as the definition's transactions commit, and the
    /// changes of what it exports are told to the observers.
    /// </summary>
    public abstract class BasicCacheService : DependencyTargetExportService
    {
        /// <summary>The XML namespace of the properties the cache services attach.</summary>
        public const string BasicCacheServiceNamespaceName = "http://www.ni.com/PlatformFramework/BasicCacheService";

        private readonly Dictionary<object, KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>> _fixups =
            new Dictionary<object, KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>>();

        private bool _initialized;

        /// <summary>Gets or sets the state of the service's initialization.</summary>
        internal InitializationFlags InitializationState { get; set; }

        /// <summary>Gets or sets the cache of the envoy's definition, or null before the service is initialized.</summary>
        public BasicModelCache BasicModelCache { get; protected set; }

        /// <summary>Gets the name of the envoy whose definition is cached.</summary>
        public QualifiedName Name => AssociatedEnvoy?.Name;

        /// <summary>Gets the icon of the cached definition (a node-callable definition's cache keeps it), or null; 300's
        /// dependency walk gives it to the definition's node.</summary>
        public virtual Icon IconModel => (BasicModelCache as MethodCallTargetCache)?.IconModel;

        /// <summary>Gets whether the cache is kept in the project's user settings (and read back from them).</summary>
        public virtual bool ShouldPersistCache => true;

        /// <summary>Gets the signature the service's cache gives its envoy's definition (none by default; a method call
        /// target's is its call's signature).</summary>
        public virtual NationalInstruments.DataTypes.ValriTor Signature => NationalInstruments.DataTypes.ValriTor.Unset;

        /// <inheritdoc />
        public override bool Initialized => _initialized;

        /// <inheritdoc />
        public override Element TargetElement => AssociatedEnvoy?.ReferenceElement;

        /// <summary>Initializes the service (see <see cref="InitializeAsync(InitializationToken)"/>) without progress.</summary>
        /// <returns>The initialization.</returns>
        public Task InitializeAsync()
        {
            return InitializeAsync(null);
        }

        /// <summary>
        /// Initializes the service: takes the cache kept in the user settings, or makes it from the envoy's definition
        /// (loading it), then tells the observers what it exports and runs the fixups registered while it had failed.
        /// </summary>
        /// <param name="progressToken">The progress of the initialization, or null.</param>
        /// <returns>The initialization; faulted when the cache could not be made.</returns>
        public override async Task InitializeAsync(InitializationToken progressToken)
        {
            if (Initialized || AssociatedEnvoy == null)
            {
                return;
            }
            IEnumerable<string> changes;
            try
            {
                var cache = ShouldPersistCache ? GetCacheFromUserSettings() : null;
                if (cache == null)
                {
                    cache = await CreateCacheFromModelAsync();
                    PersistCache(cache);
                }
                else
                {
                    cache.AssociatedEnvoy = AssociatedEnvoy;
                }
                changes = GetExportChangesFromReplacementCache(cache)?.ToList() ?? Enumerable.Empty<string>();
                BasicModelCache = cache;
                _initialized = true;
            }
            catch (Exception exception)
            {
                OnInitialized(exception);
                throw;
            }
            OnInitialized(null);
            if (changes.Any())
            {
                SignalStateChanged(changes);
            }
        }

        /// <inheritdoc />
        public override void RegisterFixupForFailedInitialization(object fixupRegistrant, Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup)
        {
            lock (_fixups)
            {
                _fixups[fixupRegistrant] = new KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>(canExecuteFixup, executeFixup);
            }
        }

        /// <inheritdoc />
        public override void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
            lock (_fixups)
            {
                _fixups.Remove(fixupRegistrant);
            }
        }

        /// <summary>Makes an empty cache of the kind the service keeps, or null for a service that keeps none.</summary>
        /// <returns>The cache.</returns>
        protected virtual BasicModelCache CreateBasicModelCache()
        {
            return null;
        }

        /// <summary>Gets the cache kept for the envoy in the project's user settings, or null.</summary>
        /// <returns>The cache.</returns>
        protected virtual BasicModelCache GetCacheFromUserSettings()
        {
            return null;
        }

        /// <summary>
        /// Gets the names of the exported properties that change when <paramref name="newCache"/> replaces the cache held:
        /// the signature when there was none.
        /// </summary>
        /// <param name="newCache">The new cache.</param>
        /// <returns>The names.</returns>
        protected virtual IEnumerable<string> GetExportChangesFromReplacementCache(BasicModelCache newCache)
        {
            return BasicModelCache == null && newCache != null ? new[] { BasicModelCache.CacheSignaturePropertyName } : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Gets the names of the exported properties a committed transaction of the definition changed: the cache is made
        /// again from the definition and compared with the one held, which it replaces.
        /// </summary>
        /// <param name="e">The transaction.</param>
        /// <returns>The names.</returns>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            var model = AssociatedEnvoy?.ReferenceElement;
            if (!Initialized || model == null)
            {
                return Enumerable.Empty<string>();
            }
            var cache = CreateBasicModelCache();
            if (cache == null)
            {
                return base.GetExportChangesFromTransaction(e);
            }
            cache.AssociatedEnvoy = AssociatedEnvoy;
            cache.InitializeFromModel(model);
            var changes = GetExportChangesFromReplacementCache(cache)?.ToList() ?? new List<string>();
            BasicModelCache = cache;
            PersistCache(cache);
            return changes;
        }

        /// <summary>Makes the cache again from <paramref name="model"/>, the definition, and keeps and persists it.</summary>
        /// <param name="model">The definition.</param>
        protected void InitializeCacheFromModel(Element model)
        {
            var cache = CreateBasicModelCache();
            cache.AssociatedEnvoy = AssociatedEnvoy;
            cache.InitializeFromModel(model);
            BasicModelCache = cache;
            PersistCache(cache);
        }

        /// <summary>Keeps a cache made from the definition in the envoy's user settings, where the service persists it.</summary>
        /// <param name="cache">The cache.</param>
        protected void PersistCache(BasicModelCache cache)
        {
            if (ShouldPersistCache && cache != null && cache.ShouldPersistCache)
            {
                DefinitionCacheUserSetting.SetDefinitionCache(AssociatedEnvoy, cache);
            }
        }

        /// <inheritdoc />
        protected override void SignalStateChanged(IEnumerable<string> propertyNames)
        {
            SignalStateChanged(propertyNames, ExportsChangedObserverNotificationOptions.None);
        }

        /// <summary>Tells the observers of the named exported properties that they changed.</summary>
        /// <param name="propertyNames">The names.</param>
        /// <param name="options">How the observers are told.</param>
        protected virtual void SignalStateChanged(IEnumerable<string> propertyNames, ExportsChangedObserverNotificationOptions options)
        {
            base.SignalStateChanged(propertyNames);
        }

        /// <summary>Called when the envoy's absolute name changed (the service is told from when it is attached).</summary>
        /// <param name="sender">The envoy.</param>
        /// <param name="e">The change.</param>
        protected virtual void HandleAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs e)
        {
        }

        /// <summary>
        /// Called when an initialization ends: after a successful one, the fixups registered while it had failed run
        /// (those that can) and are dropped.
        /// </summary>
        /// <param name="exception">Why the initialization failed, or null.</param>
        protected virtual void OnInitialized(Exception exception)
        {
            if (exception != null)
            {
                return;
            }
            List<KeyValuePair<object, KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>>> fixups;
            lock (_fixups)
            {
                fixups = _fixups.Where(fixup => fixup.Value.Key == null || fixup.Value.Key(this)).ToList();
                fixups.ForEach(fixup => _fixups.Remove(fixup.Key));
            }
            fixups.ForEach(fixup => fixup.Value.Value?.Invoke(this));
        }

        /// <summary>Gets whether the envoy is being removed from its envoy manager (it has left its owner), as against being
        /// detached for another reason (its project closing).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is being deleted.</returns>
        protected bool IsEnvoyBeingDeletedFromEnvoyManager(Envoy envoy)
        {
            return envoy != null && envoy.IsDeleted;
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            associatedEnvoy.RegisterAbsoluteNameChangedCallback(HandleAbsoluteNameChanged);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            associatedEnvoy?.UnregisterAbsoluteNameChangedCallback(HandleAbsoluteNameChanged);
            base.OnDetach(associatedEnvoy);
        }

        private async Task<BasicModelCache> CreateCacheFromModelAsync()
        {
            var cache = CreateBasicModelCache();
            if (cache == null)
            {
                return null;
            }
            cache.AssociatedEnvoy = AssociatedEnvoy;
            using (await AssociatedEnvoy.LoadAsync())
            {
                var model = AssociatedEnvoy.ReferenceElement;
                using (model?.AcquireModelReadLock())
                {
                    cache.InitializeFromModel(model);
                }
            }
            return cache;
        }
    }

    /// <summary>
    /// Finds the cache services of an envoy.
    /// </summary>
    public static class BasicCacheServiceEnvoyExtensions
    {
        /// <summary>Gets the cache services bound to an envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The services.</returns>
        public static IEnumerable<BasicCacheService> GetBasicCacheServices(this Envoy envoy)
        {
            return envoy?.QueryService<BasicCacheService>() ?? Enumerable.Empty<BasicCacheService>();
        }

        /// <summary>Gets the model caches of an envoy's cache services (those made so far).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The caches.</returns>
        public static IEnumerable<BasicModelCache> GetBasicModelCaches(this Envoy envoy)
        {
            return envoy.GetBasicCacheServices().Select(service => service.BasicModelCache).Where(cache => cache != null).ToList();
        }

        /// <summary>Gets the caches of a type kept for an envoy in its user settings
        /// (<see cref="DefinitionCacheUserSetting.GetDefinitionCaches{T}"/>).</summary>
        /// <typeparam name="T">The type of cache.</typeparam>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The caches.</returns>
        public static IEnumerable<T> GetDefinitionCaches<T>(this Envoy envoy)
            where T : BasicModelCache
        {
            return DefinitionCacheUserSetting.GetDefinitionCaches<T>(envoy);
        }
    }
}
