using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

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

    /// <summary>The hits of one category, in rank order.</summary>
    public interface IHitList
    {
        /// <summary>Gets the category the hits belong to.</summary>
        string Category { get; }

        /// <summary>Gets the index of the first hit held.</summary>
        int HeadOffset { get; }

        /// <summary>Gets the number of hits found.</summary>
        int TotalNumber { get; }

        /// <summary>Gets the hit at the given index, or null outside the list.</summary>
        IHit TryGetHit(int index);

        /// <summary>Adds a hit at the end of the list (a search plug-in filling its category's list).</summary>
        void Add(IHit hit);
    }

    /// <summary>The result of a search: one hit list per category searched.</summary>
    public interface IHitListHolder
    {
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

        /// <summary>Searches the query's category, or every category when the query names none.</summary>
        Task<IHitListHolder> SearchAsync(Query query, CancellationToken cancellationToken);

        /// <summary>Opens a hit through the hit actions of its category.</summary>
        Task OpenHitAsync(string category, IHit hit);
    }

    /// <summary>A search request.</summary>
    public class Query
    {
        /// <summary>Initializes a new instance of the <see cref="Query"/> class.</summary>
        public Query(string query, string category)
        {
            Text = query ?? string.Empty;
            Category = category;
        }

        /// <summary>Gets the text searched for.</summary>
        public string Text { get; }

        /// <summary>Gets the category searched, or null or empty for all.</summary>
        public string Category { get; }

        /// <summary>Gets the lower-case words of the query.</summary>
        public IList<string> Terms => Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(term => term.ToLower(CultureInfo.CurrentCulture)).ToList();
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

        /// <inheritdoc />
        public string Category { get; }

        /// <inheritdoc />
        public int HeadOffset => 0;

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
    }

    /// <summary>The hit lists of a search, by category.</summary>
    public class HitListHolder : IHitListHolder
    {
        private readonly Dictionary<string, IHitList> _hitLists = new Dictionary<string, IHitList>();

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
        private readonly Dictionary<string, CategoryIndex> _indexes = new Dictionary<string, CategoryIndex>();
        private readonly object _lock = new object();

        /// <summary>Gets or sets the index generators of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IndexGeneratorNonPersistent, IIndexMetadata>> IndexGenerators { get; set; } = Enumerable.Empty<Lazy<IndexGeneratorNonPersistent, IIndexMetadata>>();

        /// <summary>Gets or sets the hit actions of the composition.</summary>
        [ImportMany]
        public IEnumerable<Lazy<HitActions, IHitActionsMetadata>> HitActionPlugins { get; set; } = Enumerable.Empty<Lazy<HitActions, IHitActionsMetadata>>();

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
                CategoryInfoList = _indexes.Values
                    .Select(index => (ICategoryInfo)new CategoryInfo(index.Generator.Metadata.Category, index.Generator.Metadata.DisplayName ?? index.Generator.Metadata.Category, index.Generator.Metadata.Weight))
                    .ToList();
                IsInitialized = true;
            }
        }

        /// <inheritdoc />
        public async Task<IHitListHolder> SearchAsync(Query query, CancellationToken cancellationToken)
        {
            if (!IsInitialized)
            {
                throw new SearchException("The search session is not initialized.");
            }
            List<CategoryIndex> indexes;
            lock (_lock)
            {
                if (string.IsNullOrEmpty(query.Category))
                {
                    indexes = _indexes.Values.ToList();
                }
                else
                {
                    CategoryIndex index;
                    if (!_indexes.TryGetValue(query.Category, out index))
                    {
                        throw new SearchException(string.Format(CultureInfo.InvariantCulture, "No index searches the category '{0}'.", query.Category));
                    }
                    indexes = new List<CategoryIndex> { index };
                }
            }
            var holder = new HitListHolder();
            foreach (var index in indexes)
            {
                cancellationToken.ThrowIfCancellationRequested();
                IndexUpdateCollection update;
                try
                {
                    // Generators build their documents off the UI thread (334's plug-ins assert it).
                    update = await Task.Run(() => index.Generator.Value.GetIndexUpdateAsync(index.Options, cancellationToken), cancellationToken).ConfigureAwait(false);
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
                holder.Add(new HitList(index.Generator.Metadata.Category, index.Apply(update).Search(query.Terms)));
            }
            return holder;
        }

        /// <inheritdoc />
        public Task OpenHitAsync(string category, IHit hit)
        {
            var actions = HitActionPlugins.FirstOrDefault(action => action.Metadata.Categories != null && action.Metadata.Categories.Contains(category));
            if (actions == null)
            {
                throw new SearchException(string.Format(CultureInfo.InvariantCulture, "No hit actions open hits of the category '{0}'.", category));
            }
            return actions.Value.HitOpenAsync(hit);
        }

        private static bool NamesClient(IEnumerable<string> clientIds, Guid clientId)
        {
            Guid id;
            return clientIds != null && clientIds.Any(name => Guid.TryParse(name, out id) && id == clientId);
        }

        /// <summary>The documents of one category, kept between searches.</summary>
        private sealed class CategoryIndex
        {
            private readonly Dictionary<string, IndexDoc> _documents = new Dictionary<string, IndexDoc>();

            public CategoryIndex(Lazy<IndexGeneratorNonPersistent, IIndexMetadata> generator)
            {
                Generator = generator;
            }

            public Lazy<IndexGeneratorNonPersistent, IIndexMetadata> Generator { get; }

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
                    foreach (var document in update.Documents)
                    {
                        if (document.Policy == UpdatePolicy.Delete)
                        {
                            // A delete document names the documents to remove by the fields it holds.
                            foreach (var key in _documents.Where(entry => document.Fields.All(field => entry.Value.Fields.Any(f => f.Name == field.Name && Equals(f.Value, field.Value)))).Select(entry => entry.Key).ToList())
                            {
                                _documents.Remove(key);
                            }
                        }
                        else
                        {
                            _documents[document.Id ?? document.Title ?? string.Empty] = document;
                        }
                    }
                    return this;
                }
            }

            public IEnumerable<IHit> Search(IList<string> terms)
            {
                List<IndexDoc> matches;
                lock (_documents)
                {
                    matches = _documents.Values.Where(document => document.Matches(terms)).ToList();
                }
                var text = string.Join(" ", terms);
                return matches
                    .OrderBy(document => document.Rank(text))
                    .ThenBy(document => document.Title, StringComparer.CurrentCultureIgnoreCase)
                    .Select(document => document.ToHit())
                    .ToList();
            }
        }
    }
}
