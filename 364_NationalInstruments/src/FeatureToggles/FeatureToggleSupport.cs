using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using System.Reflection;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provides methods and constants related to feature toggles.
    /// </summary>
    public static class FeatureToggleSupport
    {
        /// <summary>
        /// The preference key name for the required feature toggle.
        /// </summary>
        public const string RequiredFeatureToggleKey = "RequiredFeatureToggle";

        /// <summary>
        /// The preference key name for the excluded feature toggle.
        /// </summary>
        public const string ExcludedIfFeatureToggleKey = "ExcludedIfFeatureToggle";

        /// <summary>
        /// The diagnostics category preference key name.
        /// </summary>
        public const string DiagnosticsCategory = "Diagnostics";

        #region Plugin Surface

        /// <summary>
        /// Gets a sequence of the names of all features defined in the current composition
        /// which are user-visible.
        /// </summary>
        public static IEnumerable<string> AllUserVisibleFeatures => _featureToggleInfo.Keys.Where(t => IsUserVisible(t));

        #endregion Plugin Surface

        /// <summary>
        /// Guards only _userVisibleOverrides. The other collections here are concurrent types.
        /// </summary>
        private static readonly object _lock = new Object();
        /// <summary>
        /// Maps a toggle name to the number of active temporary overrides. A key is present only
        /// while its count is above zero.
        /// </summary>
        private static readonly Dictionary<string, int> _userVisibleOverrides = new Dictionary<string, int>();
        private static readonly ConcurrentQueue<FeatureToggleValueCache> _valueCaches = new ConcurrentQueue<FeatureToggleValueCache>();
        /// <summary>
        /// Keyed by preference name. The first metadata added for a name wins, because AddMetadata
        /// uses TryAdd.
        /// </summary>
        private static readonly ConcurrentDictionary<string, FeatureToggleMetadata> _featureToggleInfo =
            new ConcurrentDictionary<string, FeatureToggleMetadata>();
        private static readonly string _featureToggleProviderContractName = typeof(IFeatureTogglesProvider).FullName;

        #region Non-Plugin Surface

        /// <summary>
        /// Toggles count as user visible everywhere once readiness at this level is allowed.
        /// </summary>
        internal static CodeReadiness DefaultUserVisibleReadiness => CodeReadiness.Incomplete;

        /// <summary>
        /// Determines if the given toggle is enabled by querying the PreferencesHelper.  No attribute is required.
        /// </summary>
        public static bool TryGetIsFeatureEnabled(string featureToggleName, out bool isFeatureEnabled) =>
            TryGetIsFeatureEnabled(featureToggleName, null, logIfNotFoundInMetadata: false, out isFeatureEnabled);


        /// <summary>
        /// Returns true only when a definite answer exists, either from metadata or from a
        /// persisted preference. A toggle with no metadata and no stored preference gives false
        /// with isFeatureEnabled false.
        /// </summary>
        private static bool TryGetIsFeatureEnabled(string featureToggleName,
            Func<string, ExposeFeatureToggleAttribute> getToggleAttribute,
            bool logIfNotFoundInMetadata, out bool isFeatureEnabled)
        {
            FeatureToggleMetadata metadata =
                GetFeatureMetadataOrLog(featureToggleName, getToggleAttribute, logIfNotFoundInMetadata);
            // If any required toggle has no metadata, this falls through to the persisted value of
            // this toggle alone.
            if (metadata != null &&
                TryGetRequiredFeaturesMetadata(metadata, getToggleAttribute, logIfNotFoundInMetadata,
                    out IEnumerable<FeatureToggleMetadata> requiredFeatureMetadata))
            {
                // A toggle is on only if it and every toggle it requires, directly or
                // transitively, are on.
                isFeatureEnabled = IsSingleFeatureEnabled(metadata) &&
                    requiredFeatureMetadata.All(IsSingleFeatureEnabled);
                return true;
            }

            return TryGetIsFeatureEnabledFromPersistence(featureToggleName, out isFeatureEnabled);
        }

        #endregion

        /// <summary>
        /// Determines whether the feature toggles a member requires, through its <see cref="ExportMetadataAttribute"/>s
        /// named <see cref="RequiredFeatureToggleKey"/> (as parts require them), are all enabled; true when it requires none.
        /// </summary>
        /// <param name="member">The member (a property or method) to check.</param>
        public static bool HasRequiredFeatureToggle(MemberInfo member) =>
            member.GetCustomAttributes<ExportMetadataAttribute>()
                .Where(metadata => metadata.Name == RequiredFeatureToggleKey)
                .All(metadata => IsFeatureEnabled((string)metadata.Value));

        /// <summary>
        /// Determines if the given feature toggle is enabled, including the toggles it requires.
        /// </summary>
        /// <param name="featureToggleName">Name of the feature toggle to check</param>
        public static bool IsFeatureEnabled(string featureToggleName) =>
            IsFeatureEnabled(featureToggleName, null, null);

        /// <summary>
        /// Enables the specified feature toggle
        /// </summary>
        /// <param name="featureToggleName">Name of the feature toggle to enable</param>
        public static void EnableFeature(string featureToggleName) => SetToggleValue(featureToggleName, true);

        /// <summary>
        /// Disables the specified feature toggle
        /// </summary>
        /// <param name="featureToggleName">Name of the feature toggle to disable</param>
        public static void DisableFeature(string featureToggleName) => SetToggleValue(featureToggleName, false);

        /// <summary>
        /// Gets the feature toggles which are required to be enabled
        /// </summary>
        /// <param name="featureToggleName">Name of the feature toggle</param>
        public static IEnumerable<string> GetRequiredFeatureToggles(string featureToggleName)
        {
            IEnumerable<string> requiredFeatureToggles = Enumerable.Empty<string>();
            FeatureToggleMetadata metadata = GetFeatureMetadataOrLog(featureToggleName, null, false);
            // Returns the direct requirements only, not the transitive ones. An unknown name gives
            // an empty sequence.
            if (metadata != null && metadata.RequiredFeatureToggles.Any())
            {
                requiredFeatureToggles = metadata.RequiredFeatureToggles;
            }
            return requiredFeatureToggles;
        }

        /// <summary>
        /// Builds the of all feature toggle items exported by the given provider
        /// </summary>
        /// <param name="provider">Provider of feature toggles</param>
        /// <returns>Collection of toggle items</returns>
        public static IReadOnlyList<FeatureToggleItem> BuildToggleItems(IFeatureTogglesProvider provider) =>
            BuildToggleItems(provider, null);

        /// <summary>
        /// Builds the of all feature toggle items exported by the given provider
        /// </summary>
        /// <param name="provider">Provider of feature toggles</param>
        /// <param name="exposeItemForFeature"> Allows consumers to exclude certain feature toggle items based on their name </param>
        /// <returns>Collection of toggle items</returns>
        public static IReadOnlyList<FeatureToggleItem> BuildToggleItems(
            IFeatureTogglesProvider provider,
            Predicate<string> exposeItemForFeature)
        {
            // Reads the export metadata from the attributed part definition of the provider's
            // type, not from a live container. The type must therefore carry the provider export.
            ExportDefinition contractDefinition = AttributedModelServices.CreatePartDefinition(provider.GetType(), null)
                .ExportDefinitions.FirstOrDefault(d => d.ContractName == _featureToggleProviderContractName);
            if (contractDefinition == null)
            {
                throw new ArgumentException(
                    "The IFeatureTogglesProvider must be exported with the ExportFeatureTogglesAttribute in order to use this API",
                    nameof(provider));
            }

            var toggleItems = new List<FeatureToggleItem>();
            var metadataView = AttributedModelServices.GetMetadataView<IExportedFeatureTogglesMetadata>(contractDefinition.Metadata);
            // The metadata arrays are parallel: index i describes the same toggle in each array.
            // The loop is bounded by the count of preference names.
            for (int i = 0; i < metadataView.FeatureTogglePreferenceName.Count; i++)
            {
                string featureCategory = metadataView.FeatureCategory[i];
                string featureName = metadataView.FeatureName[i];
                string featureTogglePreferenceName = metadataView.FeatureTogglePreferenceName[i];
                Uri learnMore = metadataView.LearnMoreLink[i];

                // A null readiness makes IsReadinessAllowed false, so the item is listed as not
                // user visible.
                CodeReadiness? readiness = metadataView.EnabledAtReadiness[i];
                bool hasRequiredData = !String.IsNullOrEmpty(featureCategory) && !String.IsNullOrEmpty(featureName) &&
                    !String.IsNullOrEmpty(featureTogglePreferenceName);
                bool isExposed = exposeItemForFeature?.Invoke(featureTogglePreferenceName) ?? true;
                // Exclude items that didn't fill in necessary data or that are not exposed
                if (!hasRequiredData || !isExposed)
                {
                    continue;
                }

                // Despite the name, this uses the enabled readiness rather than the user-visible
                // readiness.
                bool toggleIsUserVisible = IsReadinessAllowed(readiness);
                var toggleItem = new FeatureToggleItem(featureCategory, featureName, featureTogglePreferenceName, toggleIsUserVisible, learnMore);
                toggleItems.Add(toggleItem);
            }

            return toggleItems;
        }

        /// <summary>
        /// Returns true if this feature is "user visible", i.e. generally accessible to end users.
        /// </summary>
        /// <param name="toggleItem"> The feature toggle item to evaluate. </param>
        public static bool IsUserVisible(FeatureToggleItem toggleItem) => IsUserVisible(toggleItem.PreferenceName);


        /// <summary>
        /// Registers for a notification that the toggle has been enabled or disabled
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle</param>
        /// <param name="handler">Handler to register</param>
        public static void RegisterEnabledChangedHandler(string featureToggleName, Action<string> handler) =>
            FeatureToggleValueCache.RegisterEnabledChangedHandler(featureToggleName, handler);

        /// <summary>
        /// Unregisters for a notification that the toggle has been enabled or disabled
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle</param>
        /// <param name="handler">Handler to unregister</param>
        public static void UnregisterEnabledChangedHandler(string featureToggleName, Action<string> handler) =>
            FeatureToggleValueCache.UnregisterEnabledChangedHandler(featureToggleName, handler);

        /// <summary>
        /// Temporarily enables a feature toggle until the returned disposable object is disposed of.  The
        /// disposable returned will restore the toggle to its original state or remove the temporary value set.
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle feature</param>
        /// <returns>A disposable object which will restore the value of the toggle on dispose</returns>
        /// <remarks>
        /// Since the result of this toggle need to be effective during object creation prior to this method being
        /// called, this method will temporarily make the given feature toggle name be considered non user-visible
        /// so that regardless of the preference name's user-visibility it will be persisted and return the given new
        /// overriden value.
        /// </remarks>
        public static IDisposable TemporarilyEnableFeature(string featureToggleName) =>
            TemporarilySetFeatureToggle(featureToggleName, true);

        /// <summary>
        /// Temporarily disables a feature toggle until the returned disposable object is disposed of.  The
        /// disposable returned will restore the toggle to its original state or remove the temporary value set.
        /// </summary>
        /// <param name="featureToggleName">Name of the toggle feature</param>
        /// <returns>A disposable object which will restore the value of the toggle on dispose</returns>
        /// <remarks>
        /// Since the result of this toggle need to be effective during object creation prior to this method being
        /// called, this method will temporarily make the given feature toggle name be considered non user-visible
        /// so that regardless of the preference name's user-visibility it will be persisted and return the given new
        /// overriden value.
        /// </remarks>
        public static IDisposable TemporarilyDisableFeature(string featureToggleName) =>
            TemporarilySetFeatureToggle(featureToggleName, false);
        #region Non-Plugin Surface
        /// <summary>
        /// Clears the value of the given feature toggle by removing the underlying preference
        /// </summary>
        internal static void ClearFeature(string featureToggleName) =>
            PreferencesHelper.Instance.ClearPreference(featureToggleName);

        internal static void ClearAllState(bool clearFeatureToggleInfo = false)
        {
            // This clear is not taken under _lock, unlike the other uses of the overrides map.
            _userVisibleOverrides.Clear();
            // Invalidating every registered cache makes each one re-evaluate on its next IsEnabled
            // read.
            foreach (FeatureToggleValueCache valueCache in _valueCaches)
            {
                valueCache.Invalidate();
            }
            if (clearFeatureToggleInfo)
            {
                // Clearing this map lets later lookups or composition updates repopulate the
                // metadata. Until then, unknown names fall back to persisted preferences.
                _featureToggleInfo.Clear();
            }
        }

        internal static bool IsFeatureEnabled(string featureToggleName, bool defaultValue) =>
            IsFeatureEnabled(featureToggleName, null, defaultValue);

        internal static bool IsFeatureEnabled(string featureToggleName, Func<string, ExposeFeatureToggleAttribute> getToggleAttribute, bool? defaultValue)
        {
            // Passing a default value means a missing toggle is expected, so it is not logged.
            bool logIfNotFoundInMetadata = !defaultValue.HasValue;
            FeatureToggleMetadata metadata = GetFeatureMetadataOrLog(featureToggleName, getToggleAttribute, logIfNotFoundInMetadata);
            if (metadata == null)
            {
                // With no metadata, the stored preference decides. Failing that, the default
                // decides, and a null default gives false.
                if (TryGetIsFeatureEnabledFromPersistence(featureToggleName, out bool isFeatureEnabled))
                {
                    return isFeatureEnabled;
                }
                return defaultValue.GetValueOrDefault();
            }
            // Required-toggle lookups always log when missing, whatever logIfNotFoundInMetadata
            // is.
            if (TryGetRequiredFeaturesMetadata(metadata, getToggleAttribute, logIfNotFound: true, out IEnumerable<FeatureToggleMetadata> requiredFeatureMetadata))
            {
                return IsSingleFeatureEnabled(metadata) && requiredFeatureMetadata.All(IsSingleFeatureEnabled);
            }

            // A requirement without metadata forces the toggle off, even if its own preference is
            // set.
            return false;
        }

        /// <summary>
        /// Caches all the information stored in a type which is tagged with ExposeFeatureToggleAttribute 
        /// for the current application session.
        /// </summary>
        /// <param name="type"> The type to evaluate for exported toggles </param>
        public static void UpdateFromType(Type type)
        {
            // iterate over every attribute on the object
            foreach (ExposeFeatureToggleAttribute toggle in type.GetCustomAttributes<ExposeFeatureToggleAttribute>())
            {
                UpdateFromAttribute(toggle);
            }
        }

        /// <summary>
        /// Iterates through the given composable part and adds the metadata of any exported toggles
        /// </summary>
        /// <param name="part"> The part to evaluate for exported toggles </param>
        /// <param name="filter"> Optional filter which may be used to filter the current readiness levels for the given toggles </param>
        internal static void UpdateFromPart(ComposablePartDefinition part, ICompositionFilter filter)
        {
            // An empty filter leaves the readiness values from the metadata unchanged.
            filter = filter ?? CompositionFilter.Empty;
            // iterate over every export on the part to look for FeatureToggle exports
            foreach (var export in part.ExportDefinitions)
            {
                if (export.ContractName != _featureToggleProviderContractName)
                {
                    continue;
                }
                IDictionary<string, object> metadata = export.Metadata;
                // All four keys must be present, or the export is skipped silently.
                if (metadata.TryGetValue("FeatureTogglePreferenceName", out object featureNameObject) &&
                    metadata.TryGetValue("UserVisibleAtReadiness", out object readinessesObject) &&
                    metadata.TryGetValue("EnabledAtReadiness", out object enabledReadinessesObject) &&
                    metadata.TryGetValue("RequiredFeatureToggles", out object requireFeaturesObject))
                {
                    var featureTogglePreferenceNames = (IEnumerable<string>)featureNameObject;
                    var userVisibleReadiness = (IEnumerable<int>)readinessesObject;
                    var enabledReadiness = (IEnumerable<int>)enabledReadinessesObject;
                    var requiredToggles = (IEnumerable<IEnumerable<string>>)requireFeaturesObject;
                    var enumedFeatureTogglePreferenceNames = featureTogglePreferenceNames.GetEnumerator();
                    var enumedUserVisibleReadiness = userVisibleReadiness.GetEnumerator();
                    var enumedEnabledReadiness = enabledReadiness.GetEnumerator();
                    var enumedRequiredToggles = requiredToggles.GetEnumerator();
                    // The count check runs only under sanity checks. Without it, the zipped loop
                    // below stops at the shortest sequence.
                    if (GlobalTestingState.AllSanityChecksEnabled)
                    {
                        int expectedCount = featureTogglePreferenceNames.Count();
                        if (expectedCount != userVisibleReadiness.Count() ||
                            expectedCount != enabledReadiness.Count() ||
                            expectedCount != requiredToggles.Count())
                        {
                            Log.ReportErrorInternal(2259289078,
                                "metadata should always contain same information count");
                        }
                    }
                    // One instance is reused and re-initialized for each toggle. Only its values
                    // are copied into the new FeatureToggleMetadata.
                    var ftMetadata = new FilterableFeatureToggleMetadata();
                    while (enumedFeatureTogglePreferenceNames.MoveNext()
                        && enumedUserVisibleReadiness.MoveNext()
                        && enumedEnabledReadiness.MoveNext()
                        && enumedRequiredToggles.MoveNext())
                    {
                        string featureTogglePreferenceName = enumedFeatureTogglePreferenceNames.Current;
                        CodeReadiness? initialEnabledReadiness = ExposeFeatureToggleAttribute.ToCodeReadiness(enumedEnabledReadiness.Current);
                        // .Value throws if the user-visible readiness cannot be converted. This
                        // value is required, while the enabled readiness may be null.
                        CodeReadiness initialUserVisibleAtReadiness = ExposeFeatureToggleAttribute.ToCodeReadiness(enumedUserVisibleReadiness.Current).Value;
                        IEnumerable<string> toggleRequirements = enumedRequiredToggles.Current;
                        ftMetadata.Initialize(featureTogglePreferenceName, initialEnabledReadiness, initialUserVisibleAtReadiness);
                        // The filter may change the enabled readiness or raise the user-visible
                        // readiness before the values are stored.
                        filter.FilterFeatureToggleMetadata(ftMetadata);
                        AddMetadata(new FeatureToggleMetadata(featureTogglePreferenceName, ftMetadata.EnabledAtReadiness, ftMetadata.UserVisibleAtReadiness, toggleRequirements));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A stored preference, when persistence is allowed, overrides the readiness default. A
        /// null readiness means the toggle is off unless a preference is set.
        /// </summary>
        private static bool IsSingleFeatureEnabled(FeatureToggleMetadata metadata)
        {
            // Note that you must always check if the preference is set first or else it will be set to the default.
            if (!TryGetIsFeatureEnabledFromPersistence(metadata.FeaturePreferenceName, out bool isEnabled))
            {
                isEnabled = IsReadinessAllowed(metadata.EnabledAtReadiness);
            }
            return isEnabled;
        }

        private static bool IsPersistenceSupported(string featureToggleName)
        {
            _featureToggleInfo.TryGetValue(featureToggleName, out FeatureToggleMetadata metadata);
            return IsPersistenceSupported(metadata, featureToggleName);
        }

        /// <summary>
        /// Toggles that are not user visible are read from and written to preferences only while a
        /// temporary override holds them. A null metadata counts as not visible.
        /// </summary>
        private static bool IsPersistenceSupported(FeatureToggleMetadata metadata, string featureToggleName = null)
        {
            if (IsUserVisible(metadata))
            {
                return true;
            }

            // Prefers the name held in the metadata. The argument covers the case where the
            // metadata is null.
            featureToggleName = metadata?.FeaturePreferenceName ?? featureToggleName;
            return IsPersistenceSupportOverrideEnabled(featureToggleName);
        }

        internal static bool IsReadinessAllowed(CodeReadiness? toggleReadiness) =>
            toggleReadiness != null && CodeReadinessSupport.AllowReadiness(toggleReadiness.Value);

        internal static void RegisterValueCache(FeatureToggleValueCache valueCache)
        {
            _valueCaches.Enqueue(valueCache);
        }


        /// <summary>
        /// Gets a boolean indicating whether every available feature toggle will be exposed in FeatureToggles
        /// items regardless of code readiness
        /// </summary>
        public static bool AllTogglesAreUserVisible => CodeReadinessSupport.AllowReadiness(DefaultUserVisibleReadiness) || CodeReadinessSupport.EnableDiagnostics;

        /// <summary>
        /// An unknown name resolves to null metadata, which is not visible unless all toggles are
        /// visible.
        /// </summary>
        private static bool IsUserVisible(string featureToggleName)
        {
            _featureToggleInfo.TryGetValue(featureToggleName, out FeatureToggleMetadata metadata);
            return IsUserVisible(metadata);
        }

        /// <summary>
        /// Returns true if this feature is "user visible", i.e. generally accessible to end users.
        /// </summary>
        /// <param name="metadata"> The metadata to evaluate.  Null values resolve to false. </param>
        private static bool IsUserVisible(FeatureToggleMetadata metadata)
        {
            // When readiness allows the default level or diagnostics are enabled, every toggle is
            // visible, including unknown ones.
            if (AllTogglesAreUserVisible)
            {
                return true;
            }
            return IsReadinessAllowed(metadata?.UserVisibleAtReadiness);
        }

        private static bool TryGetRequiredFeaturesMetadata(FeatureToggleMetadata featureMetadata,
            Func<string, ExposeFeatureToggleAttribute> getToggleAttribute,
            bool logIfNotFound, out IEnumerable<FeatureToggleMetadata> requiredFeaturesMetadata)
        {
            // The set removes duplicates when several requirements share a toggle. Toggles that
            // require each other in a cycle would recurse without end.
            HashSet<FeatureToggleMetadata> requiredMetadataSet = new HashSet<FeatureToggleMetadata>();
            requiredFeaturesMetadata = requiredMetadataSet;
            if (!featureMetadata.HasRequiredFeatureToggles)
            {
                // An empty requirement list succeeds with an empty set.
                return true;
            }

            foreach (string requirementName in featureMetadata.RequiredFeatureToggles)
            {
                FeatureToggleMetadata metadata = GetFeatureMetadataOrLog(requirementName, getToggleAttribute, logIfNotFound);
                if (metadata == null ||
                    !TryGetRequiredFeaturesMetadata(metadata, getToggleAttribute, logIfNotFound, out IEnumerable<FeatureToggleMetadata> requirements))
                {
                    // One unresolved requirement anywhere in the chain fails the whole lookup.
                    return false;
                }

                requiredMetadataSet.Add(metadata);
                requiredMetadataSet.AddRange(requirements);
            }
            return true;
        }

        private static void SetToggleValue(string featureToggleName, bool enabled)
        {
            // Writes to toggles that are not user visible and not overridden are dropped without
            // notice.
            if (IsPersistenceSupported(featureToggleName))
            {
                PreferencesHelper.Instance.SetPreference(featureToggleName, enabled);
            }
        }

        private static void OverridePersistenceSupport(string featureToggleName)
        {
            lock (_lock)
            {
                _userVisibleOverrides.TryGetValue(featureToggleName, out int count);
                ++count;
                _userVisibleOverrides[featureToggleName] = count;
            }
        }

        private static void RestorePersistenceSupport(string featureToggleName)
        {
            lock (_lock)
            {
                // Throws KeyNotFoundException if there is no matching OverridePersistenceSupport
                // call.
                int count = _userVisibleOverrides[featureToggleName];
                --count;
                // The key is removed at zero so that IsPersistenceSupportOverrideEnabled, which
                // checks only for the key, turns false.
                if (count == 0)
                {
                    _userVisibleOverrides.Remove(featureToggleName);
                }
                else
                {
                    _userVisibleOverrides[featureToggleName] = count;
                }
            }
        }

        private static bool IsPersistenceSupportOverrideEnabled(string featureToggleName)
        {
            lock (_lock)
            {
                return _userVisibleOverrides.ContainsKey(featureToggleName);
            }
        }

        private static IDisposable TemporarilySetFeatureToggle(string featureToggleName, bool enabled)
        {
            bool isSet;            
            bool resetValue = false;
            // The override must come first, or SetToggleValue would drop the write for toggles
            // that are not user visible.
            OverridePersistenceSupport(featureToggleName);
            try
            {
                // Records whether a preference existed, so disposal either restores the old value
                // or removes the preference.
                isSet = PreferencesHelper.Instance.IsSet(featureToggleName);
                if (isSet)
                {
                    // Captures the effective value, including required toggles, which can differ
                    // from the raw stored preference.
                    resetValue = IsFeatureEnabled(featureToggleName);
                }

                SetToggleValue(featureToggleName, enabled);
            }
            catch
            {
                // Undoes the override count if setting fails, since no disposable will be returned
                // to undo it.
                RestorePersistenceSupport(featureToggleName);
                throw;
            }
            return new RestoreFeatureToggleDisposable(isSet, resetValue, featureToggleName);
        }

        [Serializable]
        private sealed class RestoreFeatureToggleDisposable : Disposable
        {
            private readonly bool _isSet;
            private readonly bool _resetValue;
            private readonly string _featureToggleName;

            public RestoreFeatureToggleDisposable(bool isSet, bool resetValue, string featureToggleName)
            {
                _isSet = isSet;
                _resetValue = resetValue;
                _featureToggleName = featureToggleName;
            }

            protected override void DisposeManagedResources()
            {
                try
                {
                    // This runs while the override is still active, so the write or clear reaches
                    // toggles that are not user visible.
                    if (_isSet)
                    {
                        SetToggleValue(_featureToggleName, _resetValue);
                    }
                    else
                    {
                        ClearFeature(_featureToggleName);
                    }
                }
                finally
                {
                    // Decremented even if restoring throws, so the override count cannot leak.
                    RestorePersistenceSupport(_featureToggleName);
                }
                base.DisposeManagedResources();
            }
        }

        private static bool TryGetIsFeatureEnabledFromPersistence(string featureToggleName, out bool isFeatureEnabled)
        {
            // IsSet is checked before reading so that a missing preference is not created with the
            // fallback value.
            if (IsPersistenceSupported(featureToggleName) &&
                PreferencesHelper.Instance.IsSet(featureToggleName))
            {
                isFeatureEnabled = PreferencesHelper.Instance.GetPreference(featureToggleName, false);
                return true;
            }
            isFeatureEnabled = false;
            return false;
        }

        private static FeatureToggleMetadata GetFeatureMetadataOrLog(string featureToggleName,
            Func<string, ExposeFeatureToggleAttribute> getToggleAttribute, bool logIfNotFound)
        {
            // Metadata is added from the attribute only when the composition did not supply it and
            // a lookup function was given.
            if (!_featureToggleInfo.TryGetValue(featureToggleName, out FeatureToggleMetadata metadata)
                && getToggleAttribute != null)
            {
                ExposeFeatureToggleAttribute attribute = getToggleAttribute(featureToggleName);
                if (attribute != null)
                {
                    UpdateFromAttribute(attribute);
                    if(!_featureToggleInfo.TryGetValue(featureToggleName, out metadata))
                    {
                        // Fails when the attribute's preference name differs from the requested
                        // name, because the metadata was stored under the other name.
                        throw new InvalidOperationException(
                            "getToggleAttribute did not return an attribute matching the toggle name " +
                            featureToggleName);
                    }
                }
            }

            // only in certain cases do we actually want to log
            if (metadata == null && logIfNotFound && GlobalTestingState.AllSanityChecksEnabled &&
                !PreferencesHelper.Instance.IsSet(featureToggleName))
            {
                Log.ReportErrorInternal(3702850365,
                    $"Feature toggle with name {featureToggleName} is not available in the " +
                    "current composition.  You must expose the toggle with the " +
                    "[ExposeFeatureToggle] attribute, and you must ensure the assembly containing " +
                    "the toggle is included in the current composition.  Alternatively, you can explicitly " +
                    $"set the enabled state of the feature toggle using the {nameof(EnableFeature)} or " +
                    $"{nameof(DisableFeature)} APIs.");
            }
            return metadata;
        }

        private static void UpdateFromAttribute(ExposeFeatureToggleAttribute attribute)
        {
            string name = attribute.FeatureTogglePreferenceName;
            CodeReadiness? enabledReadiness = ExposeFeatureToggleAttribute.ToCodeReadiness(attribute.EnabledAtReadiness);
            // .Value throws if the user-visible readiness cannot be converted.
            CodeReadiness userVisibleAtReadiness = ExposeFeatureToggleAttribute.ToCodeReadiness(attribute.UserVisibleAtReadiness).Value;
            IEnumerable<string> requiredToggles = attribute.RequiredFeatureToggles;
            AddMetadata(new FeatureToggleMetadata(name, enabledReadiness, userVisibleAtReadiness, requiredToggles));
        }

        private static void AddMetadata(FeatureToggleMetadata metadata)
        {
            // A later registration of the same name never replaces the existing metadata.
            _featureToggleInfo.TryAdd(metadata.FeaturePreferenceName, metadata);
        }
    }
}
