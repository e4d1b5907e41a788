/*
 * Runs find-bar queries against a search session that is created lazily for one window id.
 * TrySearchAsync and SearchAsync both build a Query from the text, the category and the search
 * root, switching to exact matching when the shared IFindSettings has ExactMatch set.
 * TrySearchAsync logs a SearchException and returns null, while SearchAsync lets it propagate.
 * GetSearchResults then takes one category's hits from the result holder, drops those the find
 * settings filter out, and merges duplicates with HitComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// Helps to facilitate searching content.
    /// </summary>
    public class SearchContentHelper
    {
        private ISession? _session;
        private readonly ICompositionHost _host;
        private readonly Guid _windowId;

        public ISession Session
        {
            get
            {
                // If the host is disposed, InitializeSession returns null and _session stays null,
                // so the next read tries again.
                _session ??= InitializeSession();
                return _session;
            }
        }

        public SearchContentHelper(ICompositionHost host, Guid windowId)
        {
            _host = host;
            _windowId = windowId;
        }

        /// <summary>
        /// Try search according to the query
        /// </summary>
        public Task<IHitListHolder?> TrySearchAsync(string query, string? category, IProgress<IHitListHolder>? progress, CancellationToken cancellationToken, object? searchRoot)
        {
            var sq = CreateQuery(query, category, searchRoot);

            return TrySearchWithOptionsAsync(sq, progress, cancellationToken);
        }

        /// <summary>
        /// Search according to the query
        /// </summary>
        public Task<IHitListHolder> SearchAsync(string query, string? category, IProgress<IHitListHolder> progress, CancellationToken cancellationToken, object? searchRoot)
        {
            var sq = CreateQuery(query, category, searchRoot);

            return Session.SearchAsync(sq, progress, cancellationToken);
        }

        public async Task<IHitListHolder?> TrySearchWithOptionsAsync(IQuery query, IProgress<IHitListHolder>? progress,
            CancellationToken cancellationToken)
        {
            IHitListHolder? hitsHolder = null;
            try
            {
                // Only SearchException is caught. Cancellation propagates to the caller, which is
                // where FindViewModelBase.GetSearchResultsAsync catches it.
                hitsHolder = await Session.SearchAsync(query, progress, cancellationToken);
            }
            catch (SearchException ex)
            {
                SearchEventSource.Log.SearchFailed(ex);
            }

            return hitsHolder;
        }

        public static IEnumerable<IHit> GetSearchResults(IHitListHolder? hitListHolder, string category, IFindSettings findSettings)
        {
            if (hitListHolder != null)
            {
                var hits = hitListHolder.TryGetHitList(category);
                if (hits != null)
                {
                    // Hits with the same target, title and category collapse to one. For example,
                    // two hits on the same target titled "Add" and "ADD" in one category yield a
                    // single entry.
                    return new HashSet<IHit>(
                        hits.Where(hit => !SearchUtility.HitShouldBeFiltered(hit, findSettings)),
                        new HitComparer()
                        );
                }
            }
            // A null holder, or a holder with no list for the category, gives an empty sequence.
            return Enumerable.Empty<IHit>();
        }

        private Query CreateQuery(string query, string? category, object? searchRoot)
        {
            var sq = new Query(query, category);
            // The shared settings are read for every query, so toggling ExactMatch affects the
            // next search. Otherwise the query keeps its default type.
            if (_host.GetSharedExportedValueOrDefault<IFindSettings>().ExactMatch)
            {
                sq.QueryType = QueryType.Exact;
            }

            // The root is stored under the content index plugin's option key even when it is null.
            sq.QueryOptions[ContentIndexPlugin.SearchRoot] = searchRoot;

            return sq;
        }

        private ISession? InitializeSession()
        {
            if (_host.IsDisposed)
            {
                return null;
            }
            var session = _host.GetNonSharedExportedValue<ISession>();
            // The session is tied to this helper's window id and gets null as its second argument.
            session.Initialize(_windowId, null);
            return session;
        }

        private sealed class HitComparer : IEqualityComparer<IHit>
        {
            public bool Equals(IHit? x, IHit? y)
            {
                // Targets are compared with Equals, while titles and category ids are compared
                // case-insensitively under the invariant culture.
                return x!.Target.Equals(y!.Target) &&
                       StringComparer.InvariantCultureIgnoreCase.Equals(x.Title, y.Title) &&
                       StringComparer.InvariantCultureIgnoreCase.Equals(SearchProjectHelper.GetCategoryId(x), SearchProjectHelper.GetCategoryId(y));
            }

            public int GetHashCode(IHit obj)
            {
                // Hashing uses the upper-invariant forms of title and category id, so hits that
                // are equal under the case-insensitive comparison produce the same hash.
                return HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(obj.Target.GetHashCode(), obj.Title.ToUpperInvariant().GetHashCode()),
                        SearchProjectHelper.GetCategoryId(obj).ToUpperInvariant().GetHashCode());
            }
        }
    }
}
