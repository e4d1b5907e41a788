using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the index side of search. An index generator is exported with
    // [IndexMetadata] (Category, DisplayName, ClientIds, Weight: the keys 206's cache imports) and hands the session
    // the documents of its category; hit actions are exported with [HitActionsMetadata] (Categories) and open hits.

    /// <summary>Generates the documents of one category; the index lives only in memory.</summary>
    public abstract partial class IndexGeneratorNonPersistent
    {
        /// <summary>Gets the documents to add to, or remove from, the category's index.</summary>
        public abstract Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken);
    }

    /// <summary>The metadata of an index generator.</summary>
    public interface IIndexMetadata
    {
        /// <summary>Gets the category indexed.</summary>
        string Category { get; }

        /// <summary>Gets the name shown for the category.</summary>
        [DefaultValue(null)]
        string DisplayName { get; }

        /// <summary>Gets the ids of the clients whose sessions search the category.</summary>
        IEnumerable<string> ClientIds { get; }

        /// <summary>Gets the weight that orders the categories.</summary>
        [DefaultValue(1.0)]
        double Weight { get; }
    }

    /// <summary>Exports the metadata of an index generator.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IndexMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="IndexMetadataAttribute"/> class.</summary>
        public IndexMetadataAttribute(string category, string clientId)
        {
            Category = category;
            ClientIds = new[] { clientId };
            Weight = 1.0;
        }

        /// <summary>Initializes a new instance of the <see cref="IndexMetadataAttribute"/> class; the display name is
        /// the static string property <paramref name="resourceName"/> of <paramref name="resourceType"/>.</summary>
        public IndexMetadataAttribute(string category, Type resourceType, string resourceName, string clientId, double weight = 1.0)
        {
            Category = category;
            DisplayName = resourceType?.GetProperty(resourceName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null, null) as string;
            ClientIds = new[] { clientId };
            Weight = weight;
        }

        /// <summary>Gets the category indexed.</summary>
        public string Category { get; }

        /// <summary>Gets the name shown for the category.</summary>
        public string DisplayName { get; }

        /// <summary>Gets the ids of the clients whose sessions search the category.</summary>
        public string[] ClientIds { get; }

        /// <summary>Gets the weight that orders the categories.</summary>
        public double Weight { get; }
    }

    /// <summary>Opens the hits of the categories it is exported for, gives their summaries and runs their extended
    /// actions. An action overrides the forms of opening it needs; the session opens a hit through
    /// <see cref="HitOpenAsync(IHit, OpenHitOptions)"/>, which opens it without its options unless overridden.</summary>
    public abstract class HitActions
    {
        /// <summary>Gets whether the category of the actions is ready to be searched now.</summary>
        public virtual PreferredCategoryStatus PreferredCategoryStatus => PreferredCategoryStatus.Ready;

        /// <summary>Opens a hit; the actions that open hits without options override it.</summary>
        public virtual Task HitOpenAsync(IHit hit)
        {
            return Task.CompletedTask;
        }

        /// <summary>Opens a hit with the services of its caller (e.g. the document's edit site).</summary>
        public virtual Task HitOpenAsync(IHit hit, OpenHitOptions options)
        {
            return HitOpenAsync(hit);
        }

        /// <summary>Runs an extended action of a hit (e.g. <see cref="SearchActionIdentifiers.ClickSeeAllMatchesButtonId"/>);
        /// none by default.</summary>
        public virtual Task InvokeExtendedActionAsync(Guid id, IHit hit)
        {
            return Task.CompletedTask;
        }

        /// <summary>Selects a hit the user chose without opening it (a palette hit: its item is placed); nothing by
        /// default.</summary>
        public virtual void HitSelect(IHit hit)
        {
        }

        /// <summary>Starts dragging a hit from <paramref name="dragSource"/>; nothing by default.</summary>
        public virtual void HitDrag(IHit hit, PlatformVisual dragSource, OpenHitOptions options)
        {
        }

        /// <summary>Gets the summary shown beside a hit; null: no summary.</summary>
        public virtual HitSummary GetSummary(IHit hit)
        {
            return null;
        }
    }

    /// <summary>The metadata of hit actions.</summary>
    public interface IHitActionsMetadata
    {
        /// <summary>Gets the categories whose hits the actions open.</summary>
        IEnumerable<string> Categories { get; }
    }

    /// <summary>Exports the metadata of hit actions.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class HitActionsMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="HitActionsMetadataAttribute"/> class. The attribute is
        /// given once for each category; the export's Categories metadata holds them all.</summary>
        public HitActionsMetadataAttribute(string category)
        {
            Categories = category;
        }

        /// <summary>Gets the category whose hits the actions open.</summary>
        public string Categories { get; }
    }

    /// <summary>How an index update treats its documents.</summary>
    public enum UpdateStatus
    {
        /// <summary>The documents replace the whole index.</summary>
        Create,

        /// <summary>The documents are added to, or removed from, the index.</summary>
        Success,

        /// <summary>The index stays as it is.</summary>
        Unchanged,
    }

    /// <summary>What a document of an update does.</summary>
    public enum UpdatePolicy
    {
        /// <summary>The document is added, or replaces the document with its id.</summary>
        Add,

        /// <summary>The documents holding all of this document's fields are removed.</summary>
        Delete,

        /// <summary>The document of a new element is added (as <see cref="Add"/>).</summary>
        Insert,

        /// <summary>The document of a changed element replaces the documents with its id, those of the same update
        /// too.</summary>
        Modify,
    }

    /// <summary>A field of an indexed document. Fields whose name starts with "content" are searched; the others
    /// are handed on as the hit's properties.</summary>
    public class IndexField
    {
        /// <summary>The prefix of the searched fields.</summary>
        public const string ContentPrefix = "content";

        /// <summary>Initializes a new instance of the <see cref="IndexField"/> class.</summary>
        public IndexField(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>Gets the field's name.</summary>
        public string Name { get; }

        /// <summary>Gets the field's value.</summary>
        public object Value { get; }

        /// <summary>Gets whether the field is searched.</summary>
        public bool IsContent => Name != null && Name.StartsWith(ContentPrefix, StringComparison.Ordinal);

        /// <summary>Gets or sets whether a match of this searched field ranks its document above matches of the
        /// title (e.g. a palette element's quick-drop shortcut).</summary>
        public bool Boosted { get; set; }
    }

    /// <summary>A document of an index.</summary>
    public class IndexDoc
    {
        private readonly List<IndexField> _fields = new List<IndexField>();

        /// <summary>Initializes a new instance of the <see cref="IndexDoc"/> class.</summary>
        public IndexDoc()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="IndexDoc"/> class.</summary>
        public IndexDoc(string title, string id)
        {
            Title = title;
            Id = id;
        }

        /// <summary>Gets or sets the title, which is searched and becomes the hit's title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the id, which becomes the hit's target.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the path of the hit's image.</summary>
        public string ImagePath { get; set; }

        /// <summary>Gets or sets what the document does in an update.</summary>
        public UpdatePolicy Policy { get; set; }

        /// <summary>Gets or sets how the document ranks among documents that match as well: higher first (0 by
        /// default; a palette's category headers rank below its elements with a negative boost).</summary>
        public double Boost { get; set; }

        /// <summary>Gets the fields.</summary>
        public IEnumerable<IndexField> Fields => _fields;

        /// <summary>Adds a field.</summary>
        public void Add(IndexField field)
        {
            _fields.Add(field);
        }

        /// <summary>Gets whether every term is found in the title or a searched field; with
        /// <paramref name="wholeWords"/>, only as a whole word (not inside a longer word).</summary>
        public bool Matches(IList<string> terms, bool wholeWords)
        {
            var texts = SearchedTexts().Select(text => text.ToLower(CultureInfo.CurrentCulture)).ToList();
            return terms.Count > 0 && terms.All(term => texts.Any(text => wholeWords ? ContainsWord(text, term) : text.Contains(term)));
        }

        private static bool ContainsWord(string text, string word)
        {
            for (var index = text.IndexOf(word, StringComparison.Ordinal); index >= 0; index = text.IndexOf(word, index + 1, StringComparison.Ordinal))
            {
                var end = index + word.Length;
                if ((index == 0 || !char.IsLetterOrDigit(text[index - 1])) && (end == text.Length || !char.IsLetterOrDigit(text[end])))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Ranks a match: -2 when a boosted field is the query, -1 when one starts with it, 0 when the title
        /// is the query, 1 when it starts with it, 2 when it holds it, 3 otherwise.</summary>
        public int Rank(string queryText)
        {
            var boosted = _fields.Where(field => field.Boosted && field.Value != null).Select(field => Convert.ToString(field.Value, CultureInfo.CurrentCulture).ToLower(CultureInfo.CurrentCulture)).ToList();
            if (boosted.Contains(queryText))
            {
                return -2;
            }
            if (boosted.Any(text => text.StartsWith(queryText, StringComparison.Ordinal)))
            {
                return -1;
            }
            var title = (Title ?? string.Empty).ToLower(CultureInfo.CurrentCulture);
            if (title == queryText)
            {
                return 0;
            }
            if (title.StartsWith(queryText, StringComparison.Ordinal))
            {
                return 1;
            }
            return title.Contains(queryText) ? 2 : 3;
        }

        /// <summary>Makes the hit of the document.</summary>
        public IHit ToHit()
        {
            var hit = new Hit { Title = Title, ImagePath = ImagePath, Target = Id };
            foreach (var field in _fields.Where(field => !field.IsContent))
            {
                hit.Properties[field.Name] = field.Value;
            }
            return hit;
        }

        internal IEnumerable<string> SearchedTexts()
        {
            if (Title != null)
            {
                yield return Title;
            }
            foreach (var field in _fields.Where(field => field.IsContent && field.Value != null))
            {
                yield return Convert.ToString(field.Value, CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>The documents a generator hands the index.</summary>
    public class IndexUpdateCollection
    {
        /// <summary>Initializes a new instance of the <see cref="IndexUpdateCollection"/> class.</summary>
        public IndexUpdateCollection(UpdateStatus status, IEnumerable<IndexDoc> documents)
        {
            Status = status;
            Documents = documents?.ToList() ?? new List<IndexDoc>();
        }

        /// <summary>Gets how the documents are applied.</summary>
        public UpdateStatus Status { get; }

        /// <summary>Gets the documents.</summary>
        public IList<IndexDoc> Documents { get; }
    }
}
