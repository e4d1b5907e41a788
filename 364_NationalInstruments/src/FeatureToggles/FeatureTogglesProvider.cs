using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// A base class for feature toggles provision
    /// </summary>
    /// <typeparam name="T"> The inheriting <see cref="FeatureTogglesProvider{T}"/> type </typeparam>
    /// <remarks>
    /// This base implementation makes it a lot easier to validate that only properly-decorated feature toggles are
    /// accessible through the IFeatureTogglesProvider interface
    /// </remarks>
    public abstract class FeatureTogglesProvider<T> : IFeatureTogglesProvider where T : FeatureTogglesProvider<T>
    {
        /// <summary>
        /// Shared by every value cache whose attribute lists no required toggles, so no new empty
        /// array is made per cache.
        /// </summary>
        private static readonly string[] _emptyRequiredToggles = new string[0];
        /// <summary>
        /// Built lazily on the first lookup and keyed by preference name. It is static per closed
        /// generic type, so each provider type T gets its own map of its own attributes.
        /// </summary>
        private static Dictionary<string, ExposeFeatureToggleAttribute> _exposedToggles = null;

        /// <summary>
        /// If the value in the given cache is false, throws a NotSupportedException indicating the current state was
        /// invalid to perform the operation being executed.
        /// </summary>
        /// <param name="valueCache"> Cache of values which verify in some way that the given toggle is enabled. </param>
        /// <exception cref="NotSupportedException"> The operation requires that a specific toggle is enabled. </exception>
        protected static void VerifyToggleIsEnabled(FeatureToggleValueCache valueCache)
        {
            if (!valueCache.IsEnabled)
            {
                throw new NotSupportedException("The requested operation requires that the " + valueCache.FeatureName +
                                                " feature be enabled");
            }
        }

        /// <summary>
        /// Creates a cached FeatureToggleValueCache keyed off a feature toggle value.
        /// </summary>
        /// <param name="featureName">
        /// The name of the feature toggle to create the value cache for.
        /// </param>
        /// <returns>
        /// Cache of values which will query <see cref="FeatureToggleSupport.IsFeatureEnabled(string)"/> and proactively
        /// invalidates itself when changed.
        /// </returns>
        protected static FeatureToggleValueCache CreateFeatureToggleValueCache(string featureName)
        {
            // find the attribute corresponding to the given toggle name and gather required metadata
            ExposeFeatureToggleAttribute toggleAttribute = GetAttributeFromToggleName(featureName);
            // Only toggles declared on T with ExposeFeatureToggleAttribute can have a value cache.
            // Any other name fails here rather than later when the cache is read.
            if (toggleAttribute == null)
            {
                throw new ArgumentException("Given feature name does not have a corresponding " +
                                            nameof(ExposeFeatureToggleAttribute));
            }

            // A null RequiredFeatureToggles becomes an empty array, because the
            // FeatureToggleValueCache constructor rejects a null list.
            var requiredToggles = toggleAttribute.RequiredFeatureToggles?.ToArray() ?? _emptyRequiredToggles;

            // create the value cache and register it so they're iterable
            FeatureTogglesProvider<T>.ToggleValueCache valueCache =
                new FeatureTogglesProvider<T>.ToggleValueCache(featureName, requiredToggles);
            // Registration lets ClearAllState reach this cache and invalidate it. An unregistered
            // cache would keep a stale value after a reset.
            FeatureToggleSupport.RegisterValueCache(valueCache);

            return valueCache;
        }

        /// <summary>
        /// Checks whether the toggle with the given name is enabled.
        /// </summary>
        /// <param name="featureTogglePreferenceName"> The name of the feature toggle to check. </param>
        /// <returns> True if the preference should be exposed and its enabled state is true. </returns>
        private static bool IsEnabled(string featureTogglePreferenceName)
        {
            // Passing the attribute lookup lets metadata for T's toggles be added on demand when
            // the composition has not supplied it. A null default value means a missing toggle is
            // logged.
            return FeatureToggleSupport.IsFeatureEnabled(featureTogglePreferenceName, GetAttributeFromToggleName, null);
        }

        private static ExposeFeatureToggleAttribute GetAttributeFromToggleName(string featureToggleName)
        {
            // EnsureInitialized may run the factory on more than one thread, but only one
            // dictionary is published.
            LazyInitializer.EnsureInitialized(ref _exposedToggles, () =>
            {
                Dictionary<string, ExposeFeatureToggleAttribute> exposedToggles =
                    new Dictionary<string, ExposeFeatureToggleAttribute>();
                foreach (ExposeFeatureToggleAttribute attr in typeof(T).GetCustomAttributes<ExposeFeatureToggleAttribute>())
                {
                    // Add throws if T carries two attributes with the same preference name, so a
                    // duplicate fails on the first lookup.
                    exposedToggles.Add(attr.FeatureTogglePreferenceName, attr);
                }
                return exposedToggles;
            });

            // An unknown name leaves toggleAttribute null, and callers treat null as "not exposed
            // by T".
            _exposedToggles.TryGetValue(featureToggleName, out var toggleAttribute);
            return toggleAttribute;
        }

        /// <summary>
        /// Binds the base cache to T's IsEnabled, so lookups resolve through T's own attributes.
        /// </summary>
        private sealed class ToggleValueCache : FeatureToggleValueCache
        {
            public ToggleValueCache(string featureName, string[] requiredFeatures)
                : base(featureName, FeatureTogglesProvider<T>.IsEnabled, requiredFeatures)
            {
            }
        }

        #region IFeatureTogglesProvider

        /// <inheritdoc />
        public IEnumerable<FeatureToggleItem> FeatureToggles =>
            FeatureToggleSupport.BuildToggleItems(this, IncludeFeatureToggleItem);

        #endregion IFeatureTogglesProvider

        /// <summary>
        /// Override this method to exclude a <see cref="FeatureToggleItem"/> from being included in the result 
        /// of <see cref="IFeatureTogglesProvider.FeatureToggles"/>.
        /// </summary>
        /// <param name="featureName">The name off the trigger to determine if it should be included.</param>
        protected virtual bool IncludeFeatureToggleItem(string featureName)
        {
            // By default every exported toggle is listed. Override to hide particular preference
            // names.
            return true;
        }
    }
}
