using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// One shared instance serves every importer, so an override or an update in progress is seen
    /// by all find bars.
    /// </summary>
    [Export(typeof(IFindSettings))]
    [Export(typeof(IOverridableFindSettings))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class FindSettings : IOverridableFindSettings
    {
        private bool _exactMatch;
        private UpdateCache _updateCache;
        private IFindSettings _overridingSettings;

        /// <summary>
        /// Services are matched by ContentName, and the first match wins if two share a name.
        /// </summary>
        private readonly IEnumerable<ISearchableSymbolContent> _services;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="host"> The Composition host.</param>
        [ImportingConstructor]
        public FindSettings(ICompositionHost host)
            : this(PropertySymbolServiceFactory<SearchableSymbolService, SearchableSymbolService>.GetServices(host).ToList())
        {
        }

        public FindSettings(IEnumerable<ISearchableSymbolContent> searchableContentSymbols)
        {
            // The sequence is enumerated again on every lookup and update, so the importing
            // constructor passes a materialized list.
            _services = searchableContentSymbols;
        }

        /// <summary>
        /// Begins an update to the settings. If the object is already updating, it will reset the update back to the initial state.
        /// </summary>
        public void BeginUpdate()
        {
            // While an override is active the whole update goes to the overriding settings, and
            // the local cache is left alone.
            if (_overridingSettings != null)
            {
                _overridingSettings.BeginUpdate();
                return;
            }
            // Calling this again replaces the snapshot, so a later cancel reverts to the state at
            // the most recent call.
            _updateCache = new UpdateCache(this);
        }

        /// <summary>
        /// Ends the in-progress update to the settings.  If the update is cancelled, it will revert all changes back to their original state.
        /// </summary>
        /// <param name="cancel">If true, cancels the update</param>
        public void EndUpdate(bool cancel)
        {
            // The check is made again at end time, so an override added or removed between begin
            // and end changes which object the end goes to.
            if (_overridingSettings != null)
            {
                _overridingSettings.EndUpdate(cancel);
                return;
            }
            if (cancel)
            {
                // Throws if no update was begun, because the cache is null then.
                _updateCache.CancelUpdate();
            }

            _updateCache = null;
        }

        /// <inherit-doc/>
        public bool IsContentFiltered(string name)
        {
            if (_overridingSettings != null)
            {
                return _overridingSettings.IsContentFiltered(name);
            }
            var service = _services.FirstOrDefault(s => s.ContentName == name);
            // Unknown content names count as not filtered, and so do enabled ones. Only a known
            // service with symbol search switched off is filtered.
            return service is not null && !service.IsSymbolSearchEnabled;
        }

        /// <summary>
        /// Overrides the find settings.
        /// </summary>
        /// <param name="settings">The overriding settings</param>
        /// <returns>Disposing the returned object will revert to the original settings.</returns>
        public IDisposable OverrideFindSettings(IFindSettings settings)
        {
            // Only one override is held, and a second call replaces the first. Disposing any
            // returned handle clears the override, even if it is no longer the current one.
            _overridingSettings = settings;
            return new DisposeAction(() => _overridingSettings = null);
        }

        /// <inherit-doc/>
        public bool ExactMatch
        {
            get
            {
                if (_overridingSettings != null)
                {
                    return _overridingSettings.ExactMatch;
                }
                return _exactMatch;
            }
            set
            {
                // With an override active, only the override is updated, and only when its value
                // differs from the new one. The local field is left as it is.
                if (_overridingSettings != null)
                {
                    if (_overridingSettings.ExactMatch != value)
                    {
                        _overridingSettings.ExactMatch = value;
                        // Listeners are told even though the local field does not change, because the
                        // value they read comes from the override.
                        NotifyPropertyChanged(nameof(ExactMatch));
                    }
                }
                else if (_exactMatch != value)
                {
                    _exactMatch = value;
                    NotifyPropertyChanged(nameof(ExactMatch));
                }
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A snapshot of exact match and each service's enabled flag, taken when the update began,
        /// used to restore them on cancel.
        /// </summary>
        private sealed class UpdateCache
        {
            private readonly FindSettings _settings;
            private readonly bool _exactMatch;

            private readonly List<Tuple<ISearchableSymbolContent, bool>> _contentSearchEnabledList = new();

            public UpdateCache(FindSettings settings)
            {
                _settings = settings;
                _exactMatch = _settings.ExactMatch;
                _settings._services.SafeForEach(s => _contentSearchEnabledList.Add(Tuple.Create(s, s.IsSymbolSearchEnabled)));
            }

            public void CancelUpdate()
            {
                // Goes through the property setter, so a revert raises PropertyChanged only if the
                // value actually differs.
                _settings.ExactMatch = _exactMatch;
                _contentSearchEnabledList.ForEach(t => t.Item1.IsSymbolSearchEnabled = t.Item2);
            }
        }
    }
}
