using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Caches a value for a toggle and proactively invalidates the value when the underlying value changes.
    /// </summary>
    public abstract class FeatureToggleValueCache
    {
        /// <summary>
        /// One process-wide listener holds every cache that has been read. Caches are never removed
        /// from it.
        /// </summary>
        private static readonly InvalidationListener _invalidationListener = new InvalidationListener();

        /// <summary>
        /// Incremented on each invalidation. IsEnabled compares it before and after computing, to
        /// detect a concurrent change.
        /// </summary>
        private int _changeCount;
        private BooleanBox _cachedIsEnabled;

        private readonly string _featureName;
        private readonly string[] _requiredFeatures;
        private readonly Func<string, bool> _getIsEnabled;

        /// <summary>
        /// Internal Constructor
        /// </summary>
        /// <param name="featureName"> Name of the feature to cache value for. </param>
        /// <param name="getIsEnabled"> Function which returns whether a toggle is currently enabled. </param>
        /// <param name="requiredFeatures"> The set of features required to be exposed for the given feature to be enabled </param>
        internal FeatureToggleValueCache(string featureName, Func<string, bool> getIsEnabled, string[] requiredFeatures)
        {
            Verifier.VerifyArgumentIsNotNull(requiredFeatures, nameof(requiredFeatures));
            _featureName = featureName;
            _getIsEnabled = getIsEnabled;
            _requiredFeatures = requiredFeatures;
        }

        /// <summary>
        /// Gets the name of the feature being encompassed.
        /// </summary>
        public string FeatureName => _featureName;

        /// <summary>
        /// Gets whether the FeatureName is enabled.  This value is evaluated only once and cached afterwards.
        /// </summary>
        /// <remarks>
        /// This value is evaluated in a way that ensures the value will never be stored in a cache out of sync with
        /// the original value.  If a modification is made while either (1) IsEnabled is being read, or (2) when
        /// the value is in the process of being stored in the cache.
        /// </remarks>
        public bool IsEnabled
        {
            get
            {
                if (Volatile.Read(ref _cachedIsEnabled) is BooleanBox cachedValue)
                {
                    return cachedValue;
                }

                // Removing before adding keeps exactly one subscription, however many times the
                // cache is reset and read again.
                CodeReadinessSupport.ReadinessLevelChanged -= HandleReadinessLevelChanged;
                CodeReadinessSupport.ReadinessLevelChanged += HandleReadinessLevelChanged;
                // The cache is registered under its own name and under each required toggle, so a
                // change to any of them invalidates it.
                _invalidationListener.AddValueCache(this);
                int initialChangeCount;
                // If Invalidate runs during evaluation, the loop recomputes, so a value computed
                // before the change does not remain cached.
                do
                {
                    initialChangeCount = Volatile.Read(ref _changeCount);
                    cachedValue = _getIsEnabled(_featureName);
                    Interlocked.Exchange(ref _cachedIsEnabled, cachedValue);
                }
                while (Volatile.Read(ref _changeCount) != initialChangeCount);

                return cachedValue;
            }
        }

        /// <summary>
        /// Invalidates the current value held by cache and will be recomputed at the next query into IsEnabled.
        /// </summary>
        /// <remarks>
        /// This method increments the number of changes that have been registered and then sets the cached value
        /// to null to prevent IsEnabled from needing to acquire a lock when a value is already cached.  Note
        /// that this will block an active invocation from IsEnabled from storing a value back into the cache if it
        /// would be stale to stored.  At some point after this method has completed, a value will be computed and
        /// stored back into the cache.
        /// </remarks>
        internal void Invalidate()
        {
            // The counter is incremented before the value is cleared, so an IsEnabled call that is
            // storing at that moment sees the change and retries.
            Interlocked.Increment(ref _changeCount);
            Interlocked.Exchange(ref _cachedIsEnabled, null);
        }

        /// <summary>
        /// Registers a handler to be called when the IsEnabled value has changed for this toggle
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle</param>
        /// <param name="handler">Handler to register</param>
        internal static void RegisterEnabledChangedHandler(string featureToggleName, Action<string> handler) =>
            _invalidationListener.RegisterEnabledChangedHandler(featureToggleName, handler);

        /// <summary>
        /// Unregisters for a notification that the toggle has been enabled or disabled
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle</param>
        /// <param name="handler">Handler to unregister</param>
        internal static void UnregisterEnabledChangedHandler(string featureToggleName, Action<string> handler) =>
            _invalidationListener.UnregisterEnabledChangedHandler(featureToggleName, handler);

        /// <summary>
        /// Important, since boolean can't be null, boolean box is required because it is made nullable for volatile and interlocked evaluations
        /// </summary>
        private sealed class BooleanBox
        {
            /// <summary>
            /// Only these two instances exist, so a conversion never allocates. Null means "not
            /// cached".
            /// </summary>
            public static readonly BooleanBox True = new BooleanBox(true);
            public static readonly BooleanBox False = new BooleanBox(false);
            private readonly bool _value;
            
            private BooleanBox(bool value)
            {
                _value = value;
            }

            public static implicit operator bool(BooleanBox boxed)
            {
                // A null box converts to false. Callers check for null before converting.
                if (boxed == null)
                {
                    return false;
                }

                return boxed._value;
            }

            public static implicit operator BooleanBox(bool boolean)
            {
                if (!boolean)
                {
                    return False;
                }

                return True;
            }
        }

        private void HandleReadinessLevelChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private sealed class InvalidationListener
        {
            private readonly Dictionary<string, InvalidatableItem> _invalidatableItems = new Dictionary<string, InvalidatableItem>();

            /// <summary>
            /// The listener subscribes once for the process and never unsubscribes.
            /// </summary>
            public InvalidationListener()
            {
                PreferencesHelper.Instance.PropertyChanged += HandlePropertyChanged;
            }

            public void AddValueCache(FeatureToggleValueCache cache)
            {
                lock (_invalidatableItems)
                {
                    foreach (string requiredFeature in cache._requiredFeatures)
                    {
                        AddOrUpdate(requiredFeature, cache);
                    }
                    AddOrUpdate(cache._featureName, cache);
                }
            }

            public void RegisterEnabledChangedHandler(string featureToggleName, Action<string> handler)
            {
                lock (_invalidatableItems)
                {
                    AddOrUpdate(featureToggleName, handler, register:true);
                }
            }

            public void UnregisterEnabledChangedHandler(string featureToggleName, Action<string> handler)
            {
                lock (_invalidatableItems)
                {
                    AddOrUpdate(featureToggleName, handler, register:false);
                }
            }

            private void AddOrUpdate(string featureToggleName, FeatureToggleValueCache cache)
            {
                if (!_invalidatableItems.TryGetValue(featureToggleName, out InvalidatableItem item))
                {
                    item = new InvalidatableItem();
                    _invalidatableItems[featureToggleName] = item;
                }

                item.Caches.Add(cache);
            }

            private void AddOrUpdate(string featureToggleName, Action<string> handler, bool register)
            {
                if (!_invalidatableItems.TryGetValue(featureToggleName, out InvalidatableItem item))
                {
                    item = new InvalidatableItem();
                    _invalidatableItems[featureToggleName] = item;
                }

                if (register)
                {
                    item.ItemInvalidated += handler;
                }
                else
                {
                    // Unregistering an unknown name still creates an empty entry for it.
                    item.ItemInvalidated -= handler;
                }
            }

            private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                string prefName = e.PropertyName;
                // The lookup, like the copies of the caches and handlers, is made inside the lock.
                bool found;
                InvalidatableItem item;
                lock (_invalidatableItems)
                {
                    found = _invalidatableItems.TryGetValue(prefName, out item);
                }
                if (found)
                {
                    FeatureToggleValueCache[] itemsToUpdate;
                    List<Action<string>> callbacks;
                    lock (_invalidatableItems)
                    {
                        itemsToUpdate = new FeatureToggleValueCache[item.Caches.Count];
                        item.Caches.CopyTo(itemsToUpdate);
                        callbacks = item.GetInvalidatedCallbacks();
                    }

                    // Caches are invalidated before handlers are called, so a handler that reads
                    // IsEnabled gets a fresh value. The callbacks run outside the lock, so
                    // handlers can register or unregister.
                    foreach (FeatureToggleValueCache cache in itemsToUpdate)
                    {
                        cache.Invalidate();
                    }

                    if (callbacks != null)
                    {
                        foreach (Action<string> callback in callbacks)
                        {
                            callback(prefName);
                        }
                    }
                }
            }
        }

        private sealed class InvalidatableItem
        {
            public HashSet<FeatureToggleValueCache> Caches { get; } = new HashSet<FeatureToggleValueCache>();

            public event Action<string> ItemInvalidated;

            public List<Action<string>> GetInvalidatedCallbacks()
            {
                Action<string> itemInvalidated = ItemInvalidated;
                if (itemInvalidated == null)
                {
                    return null;
                }

                // A snapshot of the handlers, so changes made during the callbacks do not affect
                // this round.
                return itemInvalidated.GetInvocationList().Cast<Action<string>>().ToList();
            }
        }
    }
}
