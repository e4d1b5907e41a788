using NationalInstruments.SourceModel.Persistence;

// Written new (declared in no part): the base of the model caches (PaletteDefinitionCache; 309's type definition
// caches), with the members they override and set.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The cache of a model: an element that holds, in the model's cache, what others read of the model without
    /// loading it. It is filled from the model (<see cref="InitializeFromModel"/>) and is valid from then on.
    /// </summary>
    public abstract class BasicModelCache : Element
    {
        /// <summary>The name of the exported property whose change tells that the cached signature changed (a function
        /// signature cache's <c>Signature</c>); dependencies observe their target's cache for it.</summary>
        public const string CacheSignaturePropertyName = "Signature";

        /// <summary>Gets or sets whether the cache holds the model's current data.</summary>
        public bool IsValid { get; protected set; }

        /// <summary>Gets or sets the envoy of the cached model (the cache service sets it; the caches read the model's
        /// name and definition through it).</summary>
        public NationalInstruments.SourceModel.Envoys.Envoy AssociatedEnvoy
        {
            get
            {
                return _associatedEnvoy;
            }

            set
            {
                if (_associatedEnvoy != value)
                {
                    _associatedEnvoy = value;
                    OnAssociatedEnvoyChanged();
                }
            }
        }

        private NationalInstruments.SourceModel.Envoys.Envoy _associatedEnvoy;

        /// <summary>
        /// Called when the cache is given another envoy (351's and 381's class caches register their type assets for it);
        /// does nothing by default.
        /// </summary>
        protected virtual void OnAssociatedEnvoyChanged()
        {
        }

        /// <summary>Gets whether the cached model may refer to itself.</summary>
        public abstract RecursionSupport Recursion { get; }

        /// <summary>Gets whether the cache is kept in its envoy's user settings when its service persists caches (a cache
        /// that is cheap to make again, as 309's control definition caches, says no).</summary>
        public virtual bool ShouldPersistCache => true;

        private object _lastSavePoint;

        /// <summary>
        /// Gets or sets the point (a transaction of the definition) the cache was last saved at, or null when it no
        /// longer matches a saved state (309's type caches drop it when the file is renamed). Setting it is recorded in
        /// the open transaction.
        /// </summary>
        public object LastSavePoint
        {
            get
            {
                return _lastSavePoint;
            }

            set
            {
                if (!Equals(_lastSavePoint, value))
                {
                    var oldValue = _lastSavePoint;
                    _lastSavePoint = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LastSavePoint), oldValue, value, (v, _) => _lastSavePoint = v);
                }
            }
        }

        /// <summary>Gets or sets whether the definition the cache was made from was changed since it was saved (309's
        /// type caches set it when they take edits of a dirty definition).</summary>
        public bool IsDirty { get; set; }

        private readonly System.Collections.Generic.List<CachedDependency> _cachedDependencies = new System.Collections.Generic.List<CachedDependency>();

        /// <summary>Gets the dependencies of the cached model as the cache keeps them (what the model depends on, known
        /// without loading it).</summary>
        public System.Collections.Generic.IEnumerable<CachedDependency> CachedDependencies => _cachedDependencies;

        /// <summary>Takes the dependencies of the loaded model into the cache (each dependency's cached form; those that
        /// have none are not kept).</summary>
        /// <param name="model">The cached model.</param>
        protected void PopulateCacheDependenciesFromLoadedModel(Element model)
        {
            _cachedDependencies.Clear();
            var definition = model as Definition;
            if (definition == null)
            {
                return;
            }
            foreach (var dependency in definition.AllDependencies)
            {
                var cachedDependency = dependency.CreateCachedDependency();
                if (cachedDependency != null)
                {
                    _cachedDependencies.Add(cachedDependency);
                }
            }
        }

        /// <summary>Fills the cache from the model.</summary>
        /// <param name="model">The cached model.</param>
        protected internal abstract void InitializeFromModel(Element model);
    }
}
