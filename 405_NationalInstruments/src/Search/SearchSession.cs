using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the search session the launcher and the search plug-ins (334) call. A session
    // is initialized for one client id; it takes the index generators whose ClientIds name that client, keeps one
    // in-memory index per category, refreshes it from the generator on each search, and opens a hit through the hit
    // actions exported for the hit's category.

    /// <summary>A search result.</summary>
    public interface IHit : IComparable<IHit>
    {
        /// <summary>Gets the title shown for the hit.</summary>
        string Title { get; }

        /// <summary>Gets the path of the hit's image.</summary>
        string ImagePath { get; }

        /// <summary>Gets the object the hit stands for (the indexed document's identifier).</summary>
        object Target { get; }

        /// <summary>Gets the indexed fields of the hit that are not searched.</summary>
        IDictionary<string, object> Properties { get; }
    }

    /// <summary>The hits of one category, in rank order; enumerating it gives the hits held.</summary>
    public interface IHitList : IEnumerable<IHit>
    {
        /// <summary>Gets the category the hits belong to.</summary>
        string Category { get; }

        /// <summary>Gets the index of the first hit held.</summary>
        int HeadOffset { get; }

        /// <summary>Gets the number of hits found.</summary>
        int TotalNumber { get; }

        /// <summary>Gets the hit at the given index, or null outside the list.</summary>
        IHit TryGetHit(int index);

        /// <summary>Gets the number of hits held.</summary>
        int Count { get; }

        /// <summary>Adds a hit at the end of the list (a search plug-in filling its category's list).</summary>
        void Add(IHit hit);
    }

    /// <summary>The result of a search: one hit list per category searched.</summary>
    public interface IHitListHolder : IEnumerable<IHitList>
    {
        /// <summary>Gets the text searched for.</summary>
        string FlatQuery { get; }

        /// <summary>Takes the hit lists of another holder of the same search, each in place of the list of its category.</summary>
        void MergeHitListHolder(IHitListHolder other);

        /// <summary>Gets the hit list of a category, or null when the category was not searched.</summary>
        IHitList TryGetHitList(string category);
    }

    /// <summary>Describes a category that a session can search.</summary>
    public interface ICategoryInfo
    {
        /// <summary>Gets the category id.</summary>
        string Id { get; }

        /// <summary>Gets the name shown for the category.</summary>
        string DisplayName { get; }

        /// <summary>Gets the weight that orders the categories.</summary>
        double Weight { get; }
    }

    /// <summary>A search session.</summary>
    public interface ISession
    {
        /// <summary>Gets whether <see cref="Initialize"/> has run.</summary>
        bool IsInitialized { get; }

        /// <summary>Gets the categories of the client the session was initialized for, by weight.</summary>
        IList<ICategoryInfo> CategoryInfoList { get; }

        /// <summary>Takes the indexes whose ClientIds name <paramref name="clientId"/>.</summary>
        void Initialize(Guid clientId);

        /// <summary>Takes the indexes whose ClientIds name <paramref name="clientId"/>, of the given categories only
        /// (null: all of them).</summary>
        void Initialize(Guid clientId, IEnumerable<string> categories);

        /// <summary>Searches the query's category, or every category when the query names none.</summary>
        Task<IHitListHolder> SearchAsync(Query query, CancellationToken cancellationToken);

        /// <summary>Searches the query's category (every category when it names none, or is no <see cref="Query"/>),
        /// telling <paramref name="progress"/> the hit lists found so far after each category.</summary>
        Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>Opens a hit through the hit actions of its category.</summary>
        Task OpenHitAsync(string category, IHit hit);

        /// <summary>Opens a hit through the hit actions of its category, with the caller's services.</summary>
        Task OpenHitAsync(string category, IHit hit, OpenHitOptions options);

        /// <summary>Runs an extended action of a hit through the hit actions of its category.</summary>
        Task InvokeHitExtendedActionAsync(string category, IHit hit, Guid id);

        /// <summary>Gets the summary of a hit from the hit actions of its category.</summary>
        HitSummary GetHitSummary(string category, IHit hit);

        /// <summary>Gets whether a category is ready to be searched now (its hit actions say; ready when it has none).</summary>
        PreferredCategoryStatus PreferredCategoryStatus(string category);

        /// <summary>Selects a hit through the hit actions of its category (a palette hit: its item is placed).</summary>
        void SelectHit(string category, IHit hit);

        /// <summary>Starts dragging a hit from <paramref name="dragSource"/> through the hit actions of its category.</summary>
        void DragHit(string category, IHit hit, PlatformVisual dragSource, OpenHitOptions options);

        /// <summary>Gets the texts of the query's category (of its groups only, when it names some) that are spelled
        /// most like the query's text, the closest first, at most the query's number of suggestions.</summary>
        string[] GetSimilarSuggestion(SpellcheckQuery query);
    }

    /// <summary>The keys of the index options that the index plug-ins read (given as query options).</summary>
    public static class SearchIndexQueryOptions
    {
        /// <summary>The palettes whose elements the palette index holds (the palettes of the active editor).</summary>
        public const string PalettesToSearch = "PalettesToSearch";
    }

    /// <summary>The keys of the query options that the search plug-ins read.</summary>
    public static class QueryOptionKey
    {
        /// <summary>The edit site whose commands are searched (a DocumentEditSite).</summary>
        public const string SearchEditSite = "SearchEditSite";

        /// <summary>The project whose items are searched.</summary>
        public const string ProjectToSearch = "ProjectToSearch";
    }

    /// <summary>How the words of a query are matched.</summary>
    public enum QueryType
    {
        /// <summary>A word of the query matches any text that holds it.</summary>
        Words,

        /// <summary>A word of the query matches only a whole word of a text (find's "exact match").</summary>
        Exact,
    }

    /// <summary>A search request.</summary>
    public class Query : IQuery
    {
        /// <summary>Initializes a new instance of the <see cref="Query"/> class.</summary>
        public Query(string query, string category)
        {
            Text = query ?? string.Empty;
            Category = category;
        }

        /// <summary>Initializes a new instance of the <see cref="Query"/> class that searches several categories at once
        /// (each hit list under its category).</summary>
        public Query(string query, SuggestOption suggestOption, int querySize, IEnumerable<string> categories, QueryType queryType)
            : this(query, (string)null)
        {
            QuerySize = querySize;
            Categories = categories?.ToList();
            QueryType = queryType;
        }

        /// <summary>Initializes a new instance of the <see cref="Query"/> class that asks for a page of the hits of a
        /// category: <paramref name="querySize"/> hits from the hit <paramref name="offset"/> on.</summary>
        public Query(string query, int offset, int querySize, string category)
            : this(query, category)
        {
            Offset = offset;
            QuerySize = querySize;
        }

        /// <summary>Gets the text searched for.</summary>
        public string Text { get; }

        /// <summary>Gets the category searched, or null or empty for all.</summary>
        public string Category { get; }

        /// <summary>Gets the categories searched when the query names several, else null.</summary>
        public IList<string> Categories { get; }

        /// <inheritdoc />
        public string FlatQuery => Text;

        /// <summary>Gets or sets the index of the first hit asked for.</summary>
        public int Offset { get; set; }

        /// <summary>Gets or sets the number of hits asked for (all, unless set).</summary>
        public int QuerySize { get; set; } = int.MaxValue;

        /// <summary>Gets the options of the query (e.g. the element or project to search), handed to the index
        /// generators with their index options.</summary>
        public IDictionary<string, object> QueryOptions { get; } = new Dictionary<string, object>();

        /// <summary>Gets or sets how the words of the query are matched.</summary>
        public QueryType QueryType { get; set; }

        /// <summary>Gets or sets the groups whose documents are searched (a palette index: the ids of the palettes), or
        /// null for all.</summary>
        public IEnumerable<string> Groups { get; set; }

        /// <summary>Gets the lower-case words of the query.</summary>
        public IList<string> Terms => Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(term => term.ToLower(CultureInfo.CurrentCulture)).ToList();
    }

    /// <summary>A request for the texts of a category spelled like a text that found nothing.</summary>
    public class SpellcheckQuery
    {
        /// <summary>Initializes a new instance of the <see cref="SpellcheckQuery"/> class.</summary>
        public SpellcheckQuery(string text, string category, IEnumerable<string> groups, int suggestionNumber)
        {
            Text = text ?? string.Empty;
            Category = category;
            Groups = groups;
            SuggestionNumber = suggestionNumber;
        }

        /// <summary>Gets the text that found nothing.</summary>
        public string Text { get; }

        /// <summary>Gets the category whose texts are suggested.</summary>
        public string Category { get; }

        /// <summary>Gets the groups whose texts are suggested, or null for all.</summary>
        public IEnumerable<string> Groups { get; }

        /// <summary>Gets the number of suggestions asked for at most.</summary>
        public int SuggestionNumber { get; }
    }

    /// <summary>An error of a search.</summary>
    [Serializable]
    public class SearchException : Exception
    {
        /// <summary>Initializes a new instance of the <see cref="SearchException"/> class.</summary>
        public SearchException()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SearchException"/> class.</summary>
        public SearchException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SearchException"/> class.</summary>
        public SearchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SearchException"/> class.</summary>
        protected SearchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Gets or sets the category whose search failed, or null.</summary>
        public string Category { get; set; }

        /// <summary>Gets the error of one category of a search whose categories failed (held by the
        /// <see cref="SearchExceptionHolder"/> inside this error), or null.</summary>
        public SearchException TryGetSearchException(string category)
        {
            return category == null ? null : (InnerException as SearchExceptionHolder)?.TryGetSearchException(category) as SearchException;
        }
    }

    /// <summary>The hits of one category.</summary>
    public class HitList : IHitList
    {
        private readonly List<IHit> _hits;
        private int? _totalNumber;

        /// <summary>Initializes a new instance of the <see cref="HitList"/> class.</summary>
        public HitList(string category, IEnumerable<IHit> hits)
        {
            Category = category;
            _hits = hits.ToList();
        }

        /// <summary>Initializes a new, empty instance of the <see cref="HitList"/> class.</summary>
        public HitList(string category)
            : this(category, Enumerable.Empty<IHit>())
        {
        }

        /// <summary>Initializes a new, empty instance of the <see cref="HitList"/> class whose first hit is the hit
        /// <paramref name="offset"/> of the search (a search plug-in filling a page of its results).</summary>
        public HitList(string category, int offset)
            : this(category, Enumerable.Empty<IHit>())
        {
            HeadOffset = offset;
        }

        /// <summary>Gets the number of hits held.</summary>
        public int Count => _hits.Count;

        /// <summary>Adds hits at the end of the list.</summary>
        public void AddRange(IEnumerable<IHit> hits)
        {
            _hits.AddRange(hits);
        }

        /// <inheritdoc />
        public string Category { get; }

        /// <inheritdoc />
        public int HeadOffset { get; }

        /// <summary>Gets or sets the number of hits found; until a plug-in sets it (an online search that holds
        /// only the first page of a larger result), the number of hits held.</summary>
        public int TotalNumber
        {
            get { return _totalNumber ?? _hits.Count; }
            set { _totalNumber = value; }
        }

        /// <inheritdoc />
        public IHit TryGetHit(int index)
        {
            return index >= 0 && index < _hits.Count ? _hits[index] : null;
        }

        /// <inheritdoc />
        public void Add(IHit hit)
        {
            _hits.Add(hit);
        }

        /// <inheritdoc />
        public IEnumerator<IHit> GetEnumerator()
        {
            return _hits.GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The hit lists of a search, by category; a plug-in fills it with a collection initializer.</summary>
    public class HitListHolder : IHitListHolder, IEnumerable<IHitList>
    {
        private readonly Dictionary<string, IHitList> _hitLists = new Dictionary<string, IHitList>();

        /// <summary>Initializes a new instance of the <see cref="HitListHolder"/> class.</summary>
        public HitListHolder()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="HitListHolder"/> class for the results of a query.</summary>
        public HitListHolder(string query)
        {
            Query = query;
        }

        /// <summary>Gets the text searched for, when the holder was made for a query.</summary>
        public string Query { get; }

        /// <inheritdoc />
        string IHitListHolder.FlatQuery => Query;

        /// <inheritdoc />
        public void MergeHitListHolder(IHitListHolder other)
        {
            if (other == null || ReferenceEquals(other, this))
            {
                return;
            }
            foreach (var hitList in other.ToList())
            {
                Add(hitList);
            }
        }

        /// <summary>Adds or replaces the hit list of its category.</summary>
        public void Add(IHitList hitList)
        {
            _hitLists[hitList.Category] = hitList;
        }

        /// <inheritdoc />
        public IHitList TryGetHitList(string category)
        {
            IHitList hitList;
            return category != null && _hitLists.TryGetValue(category, out hitList) ? hitList : null;
        }

        /// <inheritdoc />
        public IEnumerator<IHitList> GetEnumerator()
        {
            return _hitLists.Values.GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A category of a session.</summary>
    public class CategoryInfo : ICategoryInfo
    {
        /// <summary>Initializes a new instance of the <see cref="CategoryInfo"/> class.</summary>
        public CategoryInfo(string id, string displayName, double weight)
        {
            Id = id;
            DisplayName = displayName;
            Weight = weight;
        }

        /// <summary>Initializes a new instance of the <see cref="CategoryInfo"/> class for the plug-in that searches it.</summary>
        public CategoryInfo(string id, string displayName, double weight, Lazy<object> categoryPlugin)
            : this(id, displayName, weight)
        {
            CategoryPlugin = categoryPlugin;
        }

        /// <summary>Gets the plug-in that searches the category (its index generator or search plug-in), or null.</summary>
        public Lazy<object> CategoryPlugin { get; }

        /// <inheritdoc />
        public string Id { get; }

        /// <inheritdoc />
        public string DisplayName { get; }

        /// <inheritdoc />
        public double Weight { get; }
    }

    /// <summary>The search session: the index generators and hit actions of the composition.</summary>
    [Export(typeof(ISession))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class Session : ISession
    {
        /// <summary>The field of an index document holding the text attached to its attached plug-in.</summary>
        private const string AttachedContentField = "contentsymbol_content";

        private readonly Dictionary<string, CategoryIndex> _indexes = new Dictionary<string, CategoryIndex>();
        private readonly Dictionary<string, Lazy<SearchBase, ISearchMetadata>> _searchPlugins = new Dictionary<string, Lazy<SearchBase, ISearchMetadata>>();
        private readonly Dictionary<string, Lazy<AttachedSearchBase, ISearchMetadata>> _attachedPlugins = new Dictionary<string, Lazy<AttachedSearchBase, ISearchMetadata>>();
        private readonly object _lock = new object();

        /// <summary>Gets or sets the index generators of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IndexGeneratorNonPersistent, IIndexMetadata>> IndexGenerators { get; set; } = Enumerable.Empty<Lazy<IndexGeneratorNonPersistent, IIndexMetadata>>();

        /// <summary>Gets or sets the hit actions of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<HitActions, IHitActionsMetadata>> HitActionPlugins { get; set; } = Enumerable.Empty<Lazy<HitActions, IHitActionsMetadata>>();

        /// <summary>Gets or sets the search plug-ins of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<SearchBase, ISearchMetadata>> SearchPlugins { get; set; } = Enumerable.Empty<Lazy<SearchBase, ISearchMetadata>>();

        /// <summary>Gets or sets the attached search plug-ins of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<AttachedSearchBase, ISearchMetadata>> AttachedSearchPlugins { get; set; } = Enumerable.Empty<Lazy<AttachedSearchBase, ISearchMetadata>>();

        /// <inheritdoc />
        public bool IsInitialized { get; private set; }

        /// <inheritdoc />
        public IList<ICategoryInfo> CategoryInfoList { get; private set; } = new List<ICategoryInfo>();

        /// <inheritdoc />
        public void Initialize(Guid clientId)
        {
            lock (_lock)
            {
                _indexes.Clear();
                foreach (var generator in IndexGenerators.Where(g => NamesClient(g.Metadata.ClientIds, clientId)).OrderBy(g => g.Metadata.Weight))
                {
                    // The first generator of a category wins; a category is one index.
                    if (!_indexes.ContainsKey(generator.Metadata.Category))
                    {
                        _indexes.Add(generator.Metadata.Category, new CategoryIndex(generator));
                    }
                }
                _searchPlugins.Clear();
                _attachedPlugins.Clear();
                foreach (var plugin in SearchPlugins.Where(p => NamesClient(p.Metadata.ClientIds, clientId)).OrderBy(p => p.Metadata.Weight))
                {
                    foreach (var category in plugin.Metadata.Categories ?? Enumerable.Empty<string>())
                    {
                        if (!_indexes.ContainsKey(category) && !_searchPlugins.ContainsKey(category))
                        {
                            _searchPlugins.Add(category, plugin);
                        }
                    }
                }
                foreach (var plugin in AttachedSearchPlugins.Where(p => NamesClient(p.Metadata.ClientIds, clientId)))
                {
                    foreach (var category in plugin.Metadata.Categories ?? Enumerable.Empty<string>())
                    {
                        if (!_attachedPlugins.ContainsKey(category))
                        {
                            _attachedPlugins.Add(category, plugin);
                        }
                    }
                }
                CategoryInfoList = _indexes.Values
                    .Select(index => (ICategoryInfo)new CategoryInfo(index.Generator.Metadata.Category, index.Generator.Metadata.DisplayName ?? index.Generator.Metadata.Category, index.Generator.Metadata.Weight, PluginOf(index.Generator)))
                    .Concat(_searchPlugins.Select(entry => (ICategoryInfo)new CategoryInfo(entry.Key, DisplayNameOf(entry.Value.Metadata, entry.Key), entry.Value.Metadata.Weight, PluginOf(entry.Value))))
                    .OrderBy(category => category.Weight)
                    .ToList();
                IsInitialized = true;
            }
        }

        /// <inheritdoc />
        public void Initialize(Guid clientId, IEnumerable<string> categories)
        {
            Initialize(clientId);
            if (categories == null)
            {
                return;
            }
            lock (_lock)
            {
                var kept = new HashSet<string>(categories);
                foreach (var category in _indexes.Keys.Concat(_searchPlugins.Keys).Where(category => !kept.Contains(category)).ToList())
                {
                    _indexes.Remove(category);
                    _searchPlugins.Remove(category);
                }
                CategoryInfoList = CategoryInfoList.Where(category => kept.Contains(category.Id)).ToList();
            }
        }

        /// <inheritdoc />
        public Task<IHitListHolder> SearchAsync(Query query, CancellationToken cancellationToken)
        {
            return SearchAsync((IQuery)query, null, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<IHitListHolder> SearchAsync(IQuery searchQuery, IProgress<IHitListHolder> progress = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = searchQuery as Query ?? CopyOf(searchQuery);
            if (!IsInitialized)
            {
                throw new SearchException("The search session is not initialized.");
            }
            List<CategoryIndex> indexes;
            List<KeyValuePair<string, Lazy<SearchBase, ISearchMetadata>>> plugins;
            lock (_lock)
            {
                if (string.IsNullOrEmpty(query.Category) && query.Categories == null)
                {
                    indexes = _indexes.Values.ToList();
                    plugins = _searchPlugins.ToList();
                }
                else
                {
                    indexes = new List<CategoryIndex>();
                    plugins = new List<KeyValuePair<string, Lazy<SearchBase, ISearchMetadata>>>();
                    foreach (var category in query.Categories ?? new[] { query.Category })
                    {
                        CategoryIndex index;
                        Lazy<SearchBase, ISearchMetadata> plugin;
                        if (_indexes.TryGetValue(category, out index))
                        {
                            indexes.Add(index);
                        }
                        else if (_searchPlugins.TryGetValue(category, out plugin))
                        {
                            plugins.Add(new KeyValuePair<string, Lazy<SearchBase, ISearchMetadata>>(category, plugin));
                        }
                        else
                        {
                            throw new SearchException(string.Format(CultureInfo.InvariantCulture, "No index searches the category '{0}'.", category));
                        }
                    }
                }
            }
            var holder = new HitListHolder(query.FlatQuery);
            foreach (var index in indexes)
            {
                cancellationToken.ThrowIfCancellationRequested();
                IndexUpdateCollection update;
                try
                {
                    // Generators build their documents off the UI thread (334's plug-ins assert it).
                    var options = new Dictionary<string, object>(index.Options);
                    foreach (var option in query.QueryOptions)
                    {
                        options[option.Key] = option.Value;
                    }
                    update = await Task.Run(() => index.InitializedGenerator(options).GetIndexUpdateAsync(options, cancellationToken), cancellationToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e) when (!(e is SearchException))
                {
                    throw new SearchException(string.Format(CultureInfo.InvariantCulture, "The index of the category '{0}' failed to update.", index.Generator.Metadata.Category), e);
                }
                cancellationToken.ThrowIfCancellationRequested();
                var hits = new List<IHit>();
                foreach (var document in index.Apply(update).Search(query.Terms, query.QueryType == QueryType.Exact).Where(document => IsInGroups(document, query.Groups)))
                {
                    hits.AddRange(await ExpandAttachedAsync(document, query, cancellationToken).ConfigureAwait(false));
                }
                holder.Add(new HitList(index.Generator.Metadata.Category, hits));
                progress?.Report(holder);
            }
            // A plug-in searching several categories is asked once and gives the lists of all of them.
            foreach (var plugin in plugins.GroupBy(entry => entry.Value).Select(group => group.Key))
            {
                cancellationToken.ThrowIfCancellationRequested();
                var result = await plugin.Value.SearchAsync(query, null, cancellationToken).ConfigureAwait(false);
                foreach (var category in plugins.Where(entry => entry.Value == plugin).Select(entry => entry.Key))
                {
                    var hitList = result?.TryGetHitList(category);
                    if (hitList != null)
                    {
                        holder.Add(hitList);
                    }
                }
                progress?.Report(holder);
            }
            return holder;
        }

        private static Query CopyOf(IQuery query)
        {
            var copy = new Query(query.FlatQuery, null) { Offset = query.Offset, QuerySize = query.QuerySize };
            foreach (var option in query.QueryOptions ?? new Dictionary<string, object>())
            {
                copy.QueryOptions[option.Key] = option.Value;
            }
            return copy;
        }

        /// <summary>
        /// Makes the hits of a document found: the document's hit, or, when the document attaches its text to an attached
        /// plug-in (its <see cref="FieldName.AttachedPlugin"/> field) and the plug-in finds matches in that text, one hit
        /// for each match, each carrying the document's fields and the match's own (e.g. its text location).
        /// </summary>
        private async Task<IEnumerable<IHit>> ExpandAttachedAsync(IndexDoc document, IQuery query, CancellationToken cancellationToken)
        {
            var hit = document.ToHit();
            var pluginName = document.Fields.FirstOrDefault(field => field.Name == FieldName.AttachedPlugin)?.Value as string;
            Lazy<AttachedSearchBase, ISearchMetadata> plugin;
            if (pluginName == null || !_attachedPlugins.TryGetValue(pluginName, out plugin))
            {
                return new[] { hit };
            }
            var hits = new List<IHit>();
            foreach (var text in document.Fields.Where(field => field.Name == AttachedContentField).Select(field => field.Value as string).Where(text => !string.IsNullOrEmpty(text)))
            {
                plugin.Value.Content = text;
                var result = await plugin.Value.SearchAsync(query, null, cancellationToken).ConfigureAwait(false);
                var matches = result?.TryGetHitList(pluginName);
                for (var i = 0; matches != null && i < matches.TotalNumber; i++)
                {
                    var match = matches.TryGetHit(i);
                    if (match == null)
                    {
                        continue;
                    }
                    var matchHit = new Hit { Title = hit.Title, ImagePath = hit.ImagePath, Target = hit.Target };
                    foreach (var property in hit.Properties.Concat(match.Properties))
                    {
                        matchHit.Properties[property.Key] = property.Value;
                    }
                    hits.Add(matchHit);
                }
            }
            // A document found by its other texts, whose attached text holds no match, keeps its own hit.
            return hits.Count > 0 ? hits : new List<IHit> { hit };
        }

        private static Lazy<object> PluginOf<T>(Lazy<T> plugin)
        {
            return new Lazy<object>(() => plugin.Value);
        }

        private static string DisplayNameOf(ISearchMetadata metadata, string category)
        {
            var index = (metadata.Categories ?? Enumerable.Empty<string>()).ToList().IndexOf(category);
            var displayName = (metadata.DisplayNames ?? Enumerable.Empty<string>()).ElementAtOrDefault(index);
            return string.IsNullOrEmpty(displayName) ? category : displayName;
        }

        /// <inheritdoc />
        public Task OpenHitAsync(string category, IHit hit)
        {
            return OpenHitAsync(category, hit, new OpenHitOptions());
        }

        /// <inheritdoc />
        public Task OpenHitAsync(string category, IHit hit, OpenHitOptions options)
        {
            return ActionsOf(category, true).HitOpenAsync(hit, options ?? new OpenHitOptions());
        }

        /// <inheritdoc />
        public Task InvokeHitExtendedActionAsync(string category, IHit hit, Guid id)
        {
            return ActionsOf(category, true).InvokeExtendedActionAsync(id, hit);
        }

        /// <inheritdoc />
        public HitSummary GetHitSummary(string category, IHit hit)
        {
            return ActionsOf(category, false)?.GetSummary(hit);
        }

        /// <inheritdoc />
        public PreferredCategoryStatus PreferredCategoryStatus(string category)
        {
            return ActionsOf(category, false)?.PreferredCategoryStatus ?? Search.PreferredCategoryStatus.Ready;
        }

        /// <inheritdoc />
        public void SelectHit(string category, IHit hit)
        {
            ActionsOf(category, true).HitSelect(hit);
        }

        /// <inheritdoc />
        public void DragHit(string category, IHit hit, PlatformVisual dragSource, OpenHitOptions options)
        {
            ActionsOf(category, true).HitDrag(hit, dragSource, options ?? new OpenHitOptions());
        }

        /// <inheritdoc />
        public string[] GetSimilarSuggestion(SpellcheckQuery query)
        {
            CategoryIndex index;
            lock (_lock)
            {
                if (query?.Category == null || !_indexes.TryGetValue(query.Category, out index))
                {
                    return new string[0];
                }
            }
            var text = query.Text.Trim().ToLower(CultureInfo.CurrentCulture);
            if (text.Length == 0)
            {
                return new string[0];
            }
            // A text a third of the query's letters (at least one) away is close enough to be suggested.
            var maxDistance = Math.Max(1, text.Length / 3);
            return index.Texts(document => IsInGroups(document, query.Groups))
                .Select(candidate => new { Text = candidate, Distance = EditDistance(text, candidate) })
                .Where(candidate => candidate.Distance > 0 && candidate.Distance <= maxDistance)
                .OrderBy(candidate => candidate.Distance)
                .ThenBy(candidate => candidate.Text, StringComparer.CurrentCulture)
                .Take(Math.Max(0, query.SuggestionNumber))
                .Select(candidate => candidate.Text)
                .ToArray();
        }

        /// <summary>The field in which an index names the group of a document (the palette index: its palette's id).</summary>
        private const string GroupIdField = "groupId";

        private static bool IsInGroups(IndexDoc document, IEnumerable<string> groups)
        {
            return groups == null || document.Fields.Any(field => field.Name == GroupIdField && groups.Contains(field.Value as string));
        }

        /// <summary>The number of letters to insert, delete or replace to make one text the other.</summary>
        private static int EditDistance(string first, string second)
        {
            var previous = Enumerable.Range(0, second.Length + 1).ToArray();
            for (var i = 1; i <= first.Length; i++)
            {
                var current = new int[second.Length + 1];
                current[0] = i;
                for (var j = 1; j <= second.Length; j++)
                {
                    var replace = previous[j - 1] + (first[i - 1] == second[j - 1] ? 0 : 1);
                    current[j] = Math.Min(replace, Math.Min(previous[j], current[j - 1]) + 1);
                }
                previous = current;
            }
            return previous[second.Length];
        }

        private HitActions ActionsOf(string category, bool required)
        {
            var actions = HitActionPlugins.FirstOrDefault(action => action.Metadata.Categories != null && action.Metadata.Categories.Contains(category));
            if (actions == null && required)
            {
                throw new SearchException(string.Format(CultureInfo.InvariantCulture, "No hit actions open hits of the category '{0}'.", category)) { Category = category };
            }
            return actions?.Value;
        }

        private static bool NamesClient(IEnumerable<string> clientIds, Guid clientId)
        {
            Guid id;
            return clientIds != null && clientIds.Any(name => Guid.TryParse(name, out id) && id == clientId);
        }

        /// <summary>The documents of one category, kept between searches.</summary>
        private sealed class CategoryIndex
        {
            // The documents by id: one element may give several documents (e.g. one a search filter).
            private readonly Dictionary<string, List<IndexDoc>> _documents = new Dictionary<string, List<IndexDoc>>();

            public CategoryIndex(Lazy<IndexGeneratorNonPersistent, IIndexMetadata> generator)
            {
                Generator = generator;
            }

            public Lazy<IndexGeneratorNonPersistent, IIndexMetadata> Generator { get; }

            private bool _initialized;

            // The generator, initialized with the options of its first update.
            public IndexGeneratorNonPersistent InitializedGenerator(IDictionary<string, object> options)
            {
                lock (_documents)
                {
                    if (!_initialized)
                    {
                        _initialized = true;
                        Generator.Value.Initialize(options);
                    }
                }
                return Generator.Value;
            }

            public IDictionary<string, object> Options { get; } = new Dictionary<string, object>();

            public CategoryIndex Apply(IndexUpdateCollection update)
            {
                lock (_documents)
                {
                    if (update == null || update.Status == UpdateStatus.Unchanged)
                    {
                        return this;
                    }
                    if (update.Status == UpdateStatus.Create)
                    {
                        _documents.Clear();
                    }
                    // The documents an update adds under an id replace those of earlier updates, and join each other.
                    var added = new HashSet<string>();
                    foreach (var document in update.Documents)
                    {
                        if (document.Policy == UpdatePolicy.Delete)
                        {
                            // A delete document names the documents to remove by the fields it holds.
                            foreach (var documents in _documents.Values)
                            {
                                documents.RemoveAll(entry => document.Fields.All(field => entry.Fields.Any(f => f.Name == field.Name && Equals(f.Value, field.Value))));
                            }
                        }
                        else
                        {
                            var id = document.Id ?? document.Title ?? string.Empty;
                            List<IndexDoc> documents;
                            // A modified document replaces the documents of its id, even those added by the same update.
                            if (added.Add(id) || document.Policy == UpdatePolicy.Modify || !_documents.TryGetValue(id, out documents))
                            {
                                documents = new List<IndexDoc>();
                                _documents[id] = documents;
                            }
                            documents.Add(document);
                        }
                    }
                    return this;
                }
            }

            public IEnumerable<string> Texts(Func<IndexDoc, bool> include)
            {
                lock (_documents)
                {
                    return _documents.Values.SelectMany(documents => documents).Where(include)
                        .SelectMany(document => document.SearchedTexts())
                        .Where(text => !string.IsNullOrEmpty(text))
                        .Select(text => text.ToLower(CultureInfo.CurrentCulture))
                        .Distinct()
                        .ToList();
                }
            }

            public IEnumerable<IndexDoc> Search(IList<string> terms, bool wholeWords)
            {
                List<IndexDoc> matches;
                lock (_documents)
                {
                    matches = _documents.Values.SelectMany(documents => documents).Where(document => document.Matches(terms, wholeWords)).ToList();
                }
                var text = string.Join(" ", terms);
                return matches
                    .OrderBy(document => document.Rank(text))
                    .ThenByDescending(document => document.Boost)
                    .ThenBy(document => document.Title, StringComparer.CurrentCultureIgnoreCase)
                    .ToList();
            }
        }
    }
}
