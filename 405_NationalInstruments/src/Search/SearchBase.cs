using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the search side of search, beside the index side. A search plug-in is
    // exported as SearchBase with [SearchMetadata] (Categories, DisplayNames, ClientIds, IndexManager, Weight: the keys
    // 206's cache imports) and searches its categories itself. An attached plug-in (AttachedSearchBase) searches the
    // text that an index document attaches to it (the document's FieldName.AttachedPlugin field names its category):
    // the session hands it that text and makes one hit of each match.

    /// <summary>A search request as the search plug-ins read it.</summary>
    public interface IQuery
    {
        /// <summary>Gets the text searched for.</summary>
        string FlatQuery { get; }

        /// <summary>Gets the index of the first hit asked for.</summary>
        int Offset { get; }

        /// <summary>Gets the number of hits asked for, from <see cref="Offset"/> on.</summary>
        int QuerySize { get; }

        /// <summary>Gets the options of the query (e.g. the element or project to search).</summary>
        IDictionary<string, object> QueryOptions { get; }
    }

    /// <summary>A plug-in that searches its categories itself; disposed with the composition that made it.</summary>
    public abstract class SearchBase : Disposable
    {
        /// <summary>Searches.</summary>
        /// <param name="query">The query.</param>
        /// <param name="progress">Told the interim results, or null.</param>
        /// <param name="cancellationToken">Cancels the search.</param>
        /// <returns>The hit lists of the plug-in's categories.</returns>
        public abstract Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken);
    }

    /// <summary>A plug-in that searches the text an index document attaches to it.</summary>
    public abstract class AttachedSearchBase : SearchBase
    {
        /// <summary>Gets or sets the text searched.</summary>
        public string Content { get; set; }
    }

    /// <summary>An attached plug-in that finds the query in its text: each hit locates a match.</summary>
    public abstract class TextContentSearchBase : AttachedSearchBase
    {
        /// <inheritdoc />
        public override async Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var result = await SearchCoreAsync(query).ConfigureAwait(false);
            progress?.Report(result);
            return result;
        }

        /// <summary>Finds the query in <see cref="AttachedSearchBase.Content"/>.</summary>
        /// <param name="query">The query.</param>
        /// <returns>The hit lists.</returns>
        protected abstract Task<IHitListHolder> SearchCoreAsync(IQuery query);

        /// <summary>Makes the hit of a match: titled with the match's line, targeting its position, its range kept as
        /// the hit's <see cref="FieldName.TextLocation"/>.</summary>
        /// <param name="position">The line and column of the match.</param>
        /// <param name="range">The offsets of the match in the text.</param>
        /// <returns>The hit.</returns>
        protected IHit CreateHit(TextPosition position, TextOffsetRange range)
        {
            var lines = (Content ?? string.Empty).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            var hit = new Hit
            {
                Title = position.Line >= 0 && position.Line < lines.Length ? lines[position.Line].Trim() : string.Empty,
                Target = position,
            };
            hit.Properties[FieldName.TextLocation] = range;
            return hit;
        }
    }

    /// <summary>The metadata of a search plug-in.</summary>
    public interface ISearchMetadata
    {
        /// <summary>Gets the categories searched.</summary>
        IEnumerable<string> Categories { get; }

        /// <summary>Gets the names shown for the categories.</summary>
        IEnumerable<string> DisplayNames { get; }

        /// <summary>Gets the ids of the clients whose sessions use the plug-in.</summary>
        IEnumerable<string> ClientIds { get; }

        /// <summary>Gets the index manager the plug-in works with (0: none).</summary>
        int IndexManager { get; }

        /// <summary>Gets the weight that orders the categories.</summary>
        double Weight { get; }
    }

    /// <summary>Exports the metadata of a search plug-in.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SearchMetadataAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="SearchMetadataAttribute"/> class for one category
        /// (no index manager); its display name is the static string property <paramref name="resourceName"/> of
        /// <paramref name="resourceType"/>.</summary>
        public SearchMetadataAttribute(string category, Type resourceType, string resourceName, string clientId, double weight)
            : this(new[] { category }, new[] { resourceType?.GetProperty(resourceName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null, null) as string ?? category }, new[] { clientId }, 0, weight)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SearchMetadataAttribute"/> class with the priority of
        /// its search window (no index manager).</summary>
        public SearchMetadataAttribute(string[] categories, string[] displayNames, string[] clientIds, SearchWindowPriority priority, double weight)
            : this(categories, displayNames, clientIds, 0, weight)
        {
            Priority = priority;
        }

        /// <summary>Initializes a new instance of the <see cref="SearchMetadataAttribute"/> class.</summary>
        public SearchMetadataAttribute(string[] categories, string[] displayNames, string[] clientIds, int indexManager, double weight)
        {
            Categories = categories;
            DisplayNames = displayNames;
            ClientIds = clientIds;
            IndexManager = indexManager;
            Weight = weight;
        }

        /// <summary>Gets the categories searched.</summary>
        public string[] Categories { get; }

        /// <summary>Gets the names shown for the categories.</summary>
        public string[] DisplayNames { get; }

        /// <summary>Gets the ids of the clients whose sessions use the plug-in.</summary>
        public string[] ClientIds { get; }

        /// <summary>Gets the index manager the plug-in works with (0: none).</summary>
        public int IndexManager { get; }

        /// <summary>Gets the weight that orders the categories.</summary>
        public double Weight { get; }

        /// <summary>Gets the priority of the plug-in's search window.</summary>
        public SearchWindowPriority Priority { get; }
    }

    /// <summary>The priority of a search plug-in's window (written new: 267's text-code plug-in gives its default).</summary>
    public enum SearchWindowPriority
    {
        /// <summary>The default priority.</summary>
        Default = 0,
    }
}
