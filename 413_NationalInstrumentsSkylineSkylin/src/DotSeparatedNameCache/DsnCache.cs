using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <summary>
    /// Stores an in-memory dot separated name cache.
    /// This cache is primarily intended to cache qualified names.  Other dot separated
    /// names can be cached using this class.
    /// </summary>
    public abstract class DsnCache
    {
        /// <summary>
        /// Stores characters that cannot be stored in names. 
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly")]
        protected static readonly char[] Wildcards = { '*', '?', '=' };

        /// <summary>
        /// Value used to indicate no restriction on maximum child depth.
        /// </summary>
        public const int AllChildren = -1;
        
        /// <summary>
        /// Not skipping any entries when querying
        /// </summary>
        public const int SkipNone = 0;

        /// <summary>
        /// Take all entries when querying
        /// </summary>
        public const int TakeAll = 0;
    }
        
    /// <summary>
    /// Stores an in-memory dot separated name cache.
    /// This cache is primarily intended to cache qualified names.  Other dot separated
    /// names can be cached using this class.
    /// </summary>
    /// <typeparam name="T">
    /// This is the type of the data that can be saved for dot separated names.
    /// </typeparam>
    public class DsnCache<T> : DsnCache
    {
        /// <summary>
        /// Contains the list of stored names. The name and the node representing the name.  
        /// This list includes all 'internal' names, i.e. names that are not stored but
        /// appear as part of a parent-child name.  For example, if 'one.two.three' is 
        /// the only stored name, the list contains the three names that make up the
        /// hierarchy.  In this example, the list contains the string names, one, one.two,
        /// and one.two.three.
        /// </summary>
        private readonly Dictionary<string, InternalNameNode<T>> _names;

        /// <summary>
        /// Contains list of cached name queries.
        /// </summary>
        private readonly Dictionary<string, QueryResponse<List<string>>> _cachedNameQueries;
        
        /// <summary>
        /// Contains list of cached node queries.
        /// </summary>
        private readonly Dictionary<string, QueryResponse<QueryNodeResponse<T>>> _cachedNodeQueries;

        /// <summary>
        /// Reference to the internal cache root node.
        /// </summary>
        private readonly InternalNameNode<T> _rootNode;

        /// <summary>
        /// Entry count.
        /// </summary>
        /// <remarks>This value only counts the number of stored names.  Since the in-memory cache also
        /// contains internal names to represent the full hierarchy, these internal names are not included
        /// in this count.</remarks>
        public int Count
        {
            // The root node is always kept in _names under the empty key, so it is subtracted
            // here. An empty cache reports 0.
            get { return _names.Count - 1; } // count isn't 0 indexed, but we want a root node, so subtract one.
        }

        /// <summary>
        /// Initializes a DsnCache.
        /// </summary>
        public DsnCache()
        {
            _names = new Dictionary<string, InternalNameNode<T>>();
            _cachedNameQueries = new Dictionary<string, QueryResponse<List<string>>>();
            _cachedNodeQueries = new Dictionary<string, QueryResponse<QueryNodeResponse<T>>>();
            _rootNode = InternalNameNode<T>.MakeRootNode();
            // The root is registered so that Count stays consistent. Clear re-adds it for the same
            // reason.
            _names.Add(_rootNode.Name, _rootNode);
        }


        /// <summary>
        /// Adds the supplied name without associated data to the B-Tree structure with each '.'
        /// representing a child node.
        /// </summary>
        /// <param name="name">The name that is to be stored</param>
        /// <exception cref="ArgumentException">Thrown when the supplied name contains a null, whitespace-only, or empty string.</exception>
        public void StoreName(string name)
        {
            // Overwrite is false, so storing a name that already holds data throws
            // ExistingDataException.
            StoreNameWithData(name, default(T), false);
        }

        /// <summary>
        /// Adds the supplied names without associated data to the B-Tree structure with each '.'
        /// representing a child node.
        /// </summary>
        /// <param name="names">The names that are to be stored</param>
        /// <exception cref="ArgumentException">Thrown when the supplied names contains a null, whitespace-only, or empty string.</exception>
        public void StoreNames(IEnumerable<string> names)
        {
            // Names are stored one at a time. If one fails, the names stored before it remain in
            // the cache.
            foreach(var name in names)
            {
                StoreNameWithData(name, default(T), false);
            }
        }

        /// <summary>
        /// Adds the supplied name-value pairs without associated data to the B-Tree structure with each '.'
        /// representing a child node.
        /// </summary>
        /// <param name="pairs">The name-value pairs that are to be stored</param>
        /// <exception cref="ArgumentException">Thrown when the supplied names contains a null, whitespace-only, or empty string.</exception>
        public void StoreNamesWithData(IEnumerable<KeyValuePair<string, T>> pairs)
        {
            StoreNamesWithData(pairs, false);
        }

        /// <summary>
        /// Adds the supplied name-value pairs without associated data to the B-Tree structure with each '.'
        /// representing a child node.
        /// </summary>
        /// <param name="pairs">The name-value pairs that are to be stored</param>
        /// <param name="overwriteExistingData">set to true to overwrite existing stored data, false otherwise</param>
        /// <exception cref="ArgumentException">Thrown when the supplied names contains a null, whitespace-only, or empty string.</exception>
        public void StoreNamesWithData(IEnumerable<KeyValuePair<string, T>> pairs, bool overwriteExistingData)
        {
            foreach (var pair in pairs)
            {
                StoreNameWithData(pair.Key, pair.Value, overwriteExistingData);
            }
        }

        /// <summary>
        /// Adds the supplied name with associated data to the B-Tree structure with each '.'
        /// representing a child node. This method is a shorthand for storing data without overwrite permission.
        /// </summary>
        /// <param name="name">The name to be stored.</param>
        /// <param name="data">The associated data to be stored.</param>
        /// <exception cref="ArgumentException">Thrown if the supplied name contains a null, whitespace-only, or empty string.</exception>
        public void StoreNameWithData(string name, T data)
        {
            StoreNameWithData(name, data, false);
        }

        /// <summary>
        /// Adds the supplied name with associated data to the B-Tree structure with each '.'
        /// representing a child node.
        /// </summary>
        /// <param name="name">The name to be stored.</param>
        /// <param name="data">The associated data to be stored.</param>
        /// <param name="overwriteExistingData">set to true to overwrite existing stored data, false otherwise</param>
        /// <exception cref="ArgumentException">Thrown if the supplied name contains a null, whitespace-only, or empty string.</exception>
        /// <exception cref="ExistingDataException">Thrown if the supplied name already exists and has attached data, and overwriteExistingData is false.</exception>
        public void StoreNameWithData(string name, T data, bool overwriteExistingData)
        {
            // '*', '?' and '=' are rejected so that stored names never collide with query syntax.
            // A null name throws NullReferenceException here.
            if (name.IndexOfAny(Wildcards) != -1)
            {
                throw new ArgumentException(string.Format("Name to be stored cannot contain wildcards. Name: {0}", name));
            }
            InternalNameNode<T> node;
            // Only full names added through Link go into _names, and Link always sets data. So a
            // repeated name without the overwrite flag always throws.
            if (_names.TryGetValue(name, out node))
            {
                if (node.HasData && !overwriteExistingData)
                {
                    throw new ExistingDataException(string.Format(
                        "Node for name '{0}' contains attached data.  StoreFullyQualifiedNameAndData contains data for this name and node, but overwriteExistingData flag is false",
                        name));
                }
                // Replaces the data in place. The node keeps its children.
                node.SetData(data);
            }
            else
            {
                // Link creates any missing intermediate nodes in the tree. Only the full name is
                // added to _names.
                var newEntry = _rootNode.Link(name,data);
                _names.Add(name, newEntry);
            }
            // Any store clears both query caches, so that neither stale results nor their GUIDs
            // are served afterwards.
            InvalidateQueryCache();
        }

        /// <summary>
        /// Clears all entries from both the primary list and the internal cache list.  
        /// </summary>
        public void Clear()
        {
            // The caches are emptied and the root is reset, then re-added, so that Count returns
            // 0.
            _names.Clear();
            _cachedNameQueries.Clear();
            _cachedNodeQueries.Clear();
            _rootNode.Clear();
            _names.Add(_rootNode.Name, _rootNode);
        }

        /// <summary>
        /// Returns true if the primary list of name contains any entries, false otherwise.
        /// </summary>
        /// <returns>
        /// True if the list contains any entries, false otherwise.
        /// </returns>
        public bool Any()
        {
            return Count > 0;
        }

        /// <summary>
        /// Retrieves all the names from the cache.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <returns>
        /// The result set of full names.
        /// </returns>
        public QueryResponse<List<string>> AllNames()
        {
            return AllNames(null);
        }

        /// <summary>
        /// Retrieves all the names from the cache.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If a GUID is supplied, the method will return the result from the cache for that GUID if the cache contains a value for the GUID.
        /// If no GUID is supplied, the results will be cached using a system generated GUID.
        /// In both cases the cache GUID will be returned as part of the results.
        /// </summary>
        /// <param name="guid">
        /// If the GUID is specified, the results will be cached using the GUID and returned.  GUIDs must be unique.
        /// </param>
        /// <returns>
        /// The result set of full names along with the GUID value.
        /// </returns>
        public QueryResponse<List<string>> AllNames(string guid)
        {
            // "=" becomes ".*" and matches every key, including the root's empty key. The
            // single-filter query drops that key from its result.
            return QueryNames(guid, "=");
        }

        /// <summary>
        /// Searches the DSN cache for entries containing the specified names up to and including all children.
        /// Wildcard searching is supported in name.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <param name="nameFilters">
        /// An Array of cache entry search name to search for
        /// </param>
        /// <returns>
        /// The result set of matching full names.
        /// </returns>
        public QueryResponse<List<string>> QueryNames(string[] nameFilters)
        {
            return QueryNames(null, nameFilters, AllChildren, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries containing the specified names up to and including maxChildDepth number of children.
        /// -1 for maxChildDepth yeilds the maximum results.
        /// Zero for maxChildDepth   yeilds only the results that match exactly, nothing optional.
        /// One for maxChildDepth yeilds one optional layer ex. "*.*.a"  returns  X.Y.a, Y.Z.a, Hello.World.a 
        /// maxChildDepth MUST be zero or greater.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <param name="nameFilters">
        /// An Array of cache entry search name to search for
        /// </param>
        /// <param name="maxChildDepth">
        /// A maximum number of child names to return within bounds [-1 ... 0] with -1 and 0 being special case values.
        /// </param>
        /// <returns>
        /// The result set of matching full names.
        /// </returns>
        public QueryResponse<List<string>> QueryNames(string[] nameFilters, int maxChildDepth)
        {
            return QueryNames(null, nameFilters, maxChildDepth, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries containing the specified names up to and including all children.
        /// If a GUID is supplied, the method will return empty response if the cache contains a value for the GUID.
        /// If no GUID is supplied, the results will be cached using a system generated GUID.
        /// In both cases the cache GUID will be returned as part of the results.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <param name="guid">
        /// This value is a guid of results the user has already been sent. If it is specified and the guid value matches guid of a cached response, an empty response will be returned.
        /// </param>
        /// <param name="nameFilters">
        /// An Array of cache entry search name to search for
        /// </param>
        /// <returns>
        /// The result set of matching full names.
        /// </returns>
        public QueryResponse<List<string>> QueryNames(string guid, string[] nameFilters)
        {
            return QueryNames(guid, nameFilters, AllChildren, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries containing the specified names up to and including maxChildDepth number of children.
        /// -1 for maxChildDepth yeilds the maximum results.
        /// Zero for maxChildDepth   yeilds only the results that match exactly, nothing optional.
        /// One for maxChildDepth yeilds one optional layer ex. "*.*.a"  returns  X.Y.a, Y.Z.a, Hello.World.a 
        /// maxChildDepth MUST be zero or greater.
        /// If a GUID is supplied, the method will return empty response if the cache contains a value for the GUID.
        /// If no GUID is supplied, the results will be cached using a system generated GUID.
        /// In both cases the cache GUID will be returned as part of the results.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <param name="guid">
        /// This value is a guid of results the user has already been sent. If it is specified and the guid value matches guid of a cached response, an empty response will be returned.
        /// </param>
        /// <param name="nameFilters">
        /// An Array of cache entry search name to search for
        /// </param>
        /// <param name="maxChildDepth">
        /// A maximum number of child names to return within bounds [-1 ... 0] with -1 and 0 being special case values.
        /// </param>
        /// <returns>
        /// The result set of matching full names.
        /// </returns>
        public QueryResponse<List<string>> QueryNames(string guid, string[] nameFilters, int maxChildDepth)
        {
            return QueryNames(guid, nameFilters, maxChildDepth, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries containing the specified names up to and including maxChildDepth number of children.
        /// -1 for maxChildDepth yeilds the maximum results.
        /// Zero for maxChildDepth   yeilds only the results that match exactly, nothing optional.
        /// One for maxChildDepth yeilds one optional layer ex. "*.*.a"  returns  X.Y.a, Y.Z.a, Hello.World.a 
        /// maxChildDepth MUST be zero or greater.
        /// If a GUID is supplied, the method will return empty response if the cache contains a value for the GUID.
        /// If no GUID is supplied, the results will be cached using a system generated GUID.
        /// In both cases the cache GUID will be returned as part of the results.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// If FullyQualifiedName is null or an empty string, the query will return an empty list. To return all names in the cache, use the method overload that accepts a GUID.
        /// </summary>
        /// <param name="guid">
        /// This value is a guid of results the user has already been sent. If it is specified and the guid value matches guid of a cached response, an empty response will be returned.
        /// </param>
        /// <param name="nameFilters">
        /// An Array of cache entry search name to search for
        /// </param>
        /// <param name="maxChildDepth">
        /// A maximum number of child names to return within bounds [-1 ... 0] with -1 and 0 being special case values.
        /// </param>
        /// <param name="skip">
        /// Tells the query to skip this many results before returning the result set.  This is done after name sorting.
        /// </param>
        /// <param name="take">
        /// Tells the query to return this many results in the result set.  This is done after name sorting and skipping.
        /// </param>
        /// <returns>
        /// The result set of matching full names.
        /// </returns>
        public QueryResponse<List<string>> QueryNames(string guid, string[] nameFilters, int maxChildDepth, int skip, int take)
        {
            // A GUID that is already cached means the caller holds these results. The caller gets
            // an empty list under the same GUID.
            if (!String.IsNullOrEmpty(guid))
            {
                QueryResponse<List<string>> value;
                if (_cachedNameQueries.TryGetValue(guid, out value))
                {
                    return new QueryResponse<List<string>>(guid, new List<string>());
                }
            }

            // The cache key is the JSON of all parameters, with filters joined by '|'. For
            // example, ["a.*","b"] with depth -1 gives {"N":"a.*|b","M":-1,"S":0,"T":0}.
            var queryString = new QueryParametersForCaching(string.Join("|", nameFilters), maxChildDepth, skip, take).ToJson();
            QueryResponse<List<string>> response;
            if (_cachedNameQueries.TryGetValue(queryString, out response))
            {
                return response;
            }
            var names = new List<string>();
            // Each filter runs the single-filter query with the given depth, which caches its own
            // result as well. A filter without wildcards throws unless depth is -1.
            foreach (var queryResult in nameFilters.Select(name => QueryNames(name, maxChildDepth)))
            {
                names.AddRange(queryResult.Data);
            }
            // Distinct drops names matched by more than one filter and keeps first-seen order.
            // Paging applies to the merged list.
            var refinedResponse = names.Distinct();
            if (skip != TakeAll)
            {
                refinedResponse = refinedResponse.Skip(skip);
            }
            if (take != TakeAll)
            {
                refinedResponse = refinedResponse.Take(take);
            }
            names = refinedResponse.ToList();
            if (_cachedNameQueries.TryGetValue(queryString, out response))
            {
                return response;
            }
            // The merged result is cached under both the parameter key and a freshly generated
            // GUID.
            return BuildAndCacheNameResponse(queryString, names.Any() ? names : new List<string>());
        }

        public QueryResponse<List<string>> QueryNames(string nameFilter)
        {
            return QueryNames(null, nameFilter, AllChildren, SkipNone, TakeAll);
        }

        public QueryResponse<List<string>> QueryNames(string nameFilter, int maxChildDepth)
        {
            return QueryNames(null, nameFilter, maxChildDepth, SkipNone, TakeAll);
        }

        public QueryResponse<List<string>> QueryNames(string nameFilter, int maxChildDepth, int skip, int take)
        {
            return QueryNames(null, nameFilter, maxChildDepth, skip, take);
        }

        public QueryResponse<List<string>> QueryNames(string guid, string nameFilter)
        {
            return QueryNames(guid, nameFilter, AllChildren, SkipNone, TakeAll);
        }

        public QueryResponse<List<string>> QueryNames(string guid, string nameFilter, int maxChildDepth)
        {
            return QueryNames(guid, nameFilter, maxChildDepth, SkipNone, TakeAll);
        }

        public QueryResponse<List<string>> QueryNames(string guid, string nameFilter, int maxChildDepth, int skip, int take)
        {
            if (!String.IsNullOrEmpty(guid))
            {
                QueryResponse<List<string>> value;
                if (_cachedNameQueries.TryGetValue(guid, out value))
                {
                    return new QueryResponse<List<string>>(guid, new List<string>());
                }
            }

            var queryString = new QueryParametersForCaching(nameFilter, maxChildDepth, skip, take).ToJson();
            QueryResponse<List<string>> response;
            if (_cachedNameQueries.TryGetValue(queryString, out response))
            {
                return response;
            }
            // Without wildcards this is an exact lookup, so depth and paging are not allowed.
            if (nameFilter.IndexOfAny(Wildcards) == -1)
            {
                if (maxChildDepth != AllChildren || skip != SkipNone || take != TakeAll)
                {
                    throw new ArgumentException("For non-wildcard search, maxChildDepth must be -1, skip and take must both be 0.");
                }
                return BuildAndCacheNameResponse(queryString, !string.IsNullOrEmpty(nameFilter) && _names.ContainsKey(nameFilter)
                    ? (new List<string> { nameFilter })
                    : new List<string>());
            }

            // Depth is the number of dots. For example, "a.*" has depth 1.
            var filterDepth = nameFilter.Count(c => c == '.');

            var regex = DsnCache<T>.WildcardToRegex(nameFilter);
            var regexSearch = new Regex(regex, RegexOptions.IgnoreCase);
            // Results follow dictionary enumeration order, not sorted order, so skip and take page
            // through that order.
            var entries = _names.Where(entry => regexSearch.IsMatch(entry.Key));
            if (maxChildDepth != AllChildren)
            {
                entries = entries.Where(entry =>
                                        {
                                            var count = entry.Key.Count(c => c == '.');
                                            // Keeps names at the filter's level and at most
                                            // maxChildDepth levels deeper. For example, "a.*"
                                            // with depth 1 keeps names with 1 or 2 dots.
                                            // Depth 0 keeps same-level matches only.
                                            return count >= filterDepth && count <= filterDepth + maxChildDepth;
                                        });
            }
            var refinedList = entries.Where(entry => !string.IsNullOrEmpty(entry.Key));
            if (skip != TakeAll)
            {
                refinedList = refinedList.Skip(skip);
            }
            if (take != TakeAll)
            {
                refinedList = refinedList.Take(take);
            }
            // The root's empty key, which "=" and similar patterns can match, is removed before paging.
            var listVal = refinedList.Select(entry => entry.Key).ToList();
            return BuildAndCacheNameResponse(queryString, listVal);
        }

        /// <summary>
        /// Utility function to build a QueryResponse<List<String>>> to avoid code duplication.
        /// </summary>
        /// <param name="queryString">Cache key</param>
        /// <param name="listVal">Data to create response with</param>
        /// <returns>Built response object</returns>
        private QueryResponse<List<string>> BuildAndCacheNameResponse(string queryString, List<string> listVal)
        {
            var cachedResponse = new QueryResponse<List<string>>(null, listVal);
            // Dictionary.Add throws on a duplicate key. Both keys are new here, because the
            // parameter key missed above and the GUID was just generated.
            _cachedNameQueries.Add(queryString, cachedResponse);
            _cachedNameQueries.Add(cachedResponse.CacheGuid, cachedResponse);
            return cachedResponse;
        }

        /// <summary>
        /// Retrieves all the names from the cache along with the node data for each entry.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// </summary>
        /// <returns>
        /// The result set of matching full names and the associated node data for each entry.
        /// </returns>
        public QueryResponse<QueryNodeResponse<T>> AllNodes()
        {
            return QueryNodes(null, "=", AllChildren, SkipNone, TakeAll);
        }

        /// <summary>
        /// Retrieves all the names from the cache along with the node data for each entry.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// </summary>
        /// <param name="guid">
        /// If the GUID is specified, the results will be cached using the GUID and returned.  GUIDs must be unique.
        /// </param>
        /// <returns>
        /// The result set of matching full names and the associated node data for each entry.
        /// </returns>
        public QueryResponse<QueryNodeResponse<T>> AllNodes(string guid)
        {
            return QueryNodes(guid, "=", AllChildren, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries matching the supplied name and returns the data for the matching
        /// entries.  Wildcard characters may be used to match a pattern.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// </summary>
        /// <param name="nameFilter">
        /// The full name that the cache is to be searched on.
        /// </param>
        /// <returns>
        /// All data in child heirarchy that match the supplied nameFilter.  Data is a composite of
        /// names and node data in the "NameNode" structure.
        /// </returns>
        public QueryResponse<QueryNodeResponse<T>> QueryNodes(string nameFilter)
        {
            return QueryNodes(null, nameFilter, AllChildren, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries matching the supplied name and returns the data for the matching
        /// entries.  Wildcard characters may be used to match a pattern.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// </summary>
        /// <param name="nameFilter">
        /// The full name that the cache is to be searched on.
        /// </param>
        /// <param name="maxChildDepth">
        /// A value of -1 will do a complete search based on the nameFilter.
        /// For any non-negative value for maxChildDepth, the successful searches in the cache will be returned along wth matches as dictated by maxChildDepth.
        /// As an example, say you search for "my.".  Generally you would want the data of my.root.name so maxChildDepth should be 1.
        /// </param>
        /// <returns>
        /// All data in child heirarchy that match the supplied nameFilter.  Data is a composite of
        /// names and node data in the "NameNode" structure.
        /// </returns>
        public QueryResponse<QueryNodeResponse<T>> QueryNodes(string nameFilter, int maxChildDepth)
        {
            return QueryNodes(null, nameFilter, maxChildDepth, SkipNone, TakeAll);
        }

        /// <summary>
        /// Searches the DSN cache for entries matching the supplied name and returns the data for the matching
        /// entries.  Wildcard characters may be used to match a pattern.
        /// If a GUID is supplied, the method will return empty response if the cache contains a value for the GUID.
        /// If no GUID is supplied, the results will be cached using a system generated GUID.
        /// In both cases the cache GUID will be returned as part of the results.
        /// Wildcard searching is supported in FullyQualifiedName.
        /// * represents any number of characters.
        /// ? represents one character.
        /// </summary>
        /// <param name="guid">
        /// This value is a guid of results the user has already been sent. If it is specified and the guid value matches guid of a cached response, an empty response will be returned.
        /// </param>
        /// <param name="nameFilter">
        /// The full name that the cache is to be searched on.
        /// </param>
        /// <param name="maxChildDepth">
        /// A value of -1 will do a complete search based on the nameFilter.
        /// For any non-negative value for maxChildDepth, the successful searches in the cache will be returned along wth matches as dictated by maxChildDepth.
        /// As an example, say you search for "my.".  Generally you would want the data of my.root.name so maxChildDepth should be 1.
        /// </param>
        /// <param name="skip">
        /// Tells the query to skip this many results before returning the result set.  This is done after name
        /// sorting.
        /// </param>
        /// <param name="take">
        /// Tells the query to return this many results in the result set.  This is done after name sorting and
        /// skipping.
        /// </param>
        /// <returns>
        /// All data in child heirarchy that match the supplied nameFilter.  Data is a composite of
        /// names and node data in the "NameNode" structure.
        /// </returns>
        public QueryResponse<QueryNodeResponse<T>> QueryNodes(string guid, string nameFilter, int maxChildDepth, int skip, int take)
        {
            if (!String.IsNullOrEmpty(guid))
            {
                QueryResponse<QueryNodeResponse<T>> value;
                if (_cachedNodeQueries.TryGetValue(guid, out value))
                {
                    // The node variant returns null data for a GUID it has already issued.
                    return new QueryResponse<QueryNodeResponse<T>>(guid, null);
                }
            }

            var queryString = new QueryParametersForCaching(nameFilter, maxChildDepth, skip, take).ToJson();
            QueryResponse<QueryNodeResponse<T>> response;
            if (_cachedNodeQueries.TryGetValue(queryString, out response))
            {
                return response;
            }

            if (nameFilter.IndexOfAny(Wildcards) == -1)
            {
                InternalNameNode<T> node;
                if (_names.TryGetValue(nameFilter, out node))
                {
                    // Passed as depth + 1 because ToNameNode counts the node's own level. With
                    // depth 0 this returns the node plus its direct children, each without
                    // children.
                    var data = new QueryNodeResponse<T>(new List<string> {node.Name},node.ToNameNode(maxChildDepth == -1 ? -1 : maxChildDepth+1));
                    return BuildAndCacheNodeResponse(queryString, data);
                }
                // An exact name that is not stored is cached with null data.
                return BuildAndCacheNodeResponse(queryString, null);
            }

            var filterDepth = nameFilter.Count(c => c == '.');

            var regex = DsnCache<T>.WildcardToRegex(nameFilter);
            var regexSearch = new Regex(regex, RegexOptions.IgnoreCase);
            // The root's empty key, which "=" matches, is left out: it cannot be linked again.
            var entries = _names.Where(entry => !string.IsNullOrEmpty(entry.Key) && regexSearch.IsMatch(entry.Key)).Select(entry => entry.Value);
            if (maxChildDepth != AllChildren)
            {
                // Converts the depth from relative to the filter into absolute from the root. For
                // example, "a.*" with depth 0 becomes 1.
                maxChildDepth += filterDepth;
            }
            var refinedList = entries;
            if (skip != TakeAll)
            {
                refinedList = refinedList.Skip(skip);
            }
            if (take != TakeAll)
            {
                refinedList = refinedList.Take(take);
            }
            var list = refinedList.ToList();
            if (!list.Any())
            {
                return BuildAndCacheNodeResponse(queryString, new QueryNodeResponse<T>(new List<string>(), null));
            }

            // Matched nodes are relinked into a fresh tree. This rebuilds their parent chain and
            // gives each match its data.
            var root = InternalNameNode<T>.MakeRootNode();
            foreach (var node in list)
            {
                root.Link(node.FullyQualifiedName, node.Data);
            }
            // Continuing the example, ToNameNode(2) keeps the root, "a" and "a.x" levels, and
            // drops anything below them.
            var rootNameNode = root.ToNameNode(maxChildDepth == -1 ? -1 : maxChildDepth + 1);

            // Names are listed depth-first, starting with the new root's empty name.
            var names = DsnCache<T>.NamesInTree(rootNameNode, null);
            return BuildAndCacheNodeResponse(queryString, new QueryNodeResponse<T>(names, rootNameNode));
        }
        
        /// <summary>
        /// Utility function to build a QueryResponse<QueryNode<T>> to avoid code duplication.
        /// </summary>
        /// <param name="queryString">Cache key</param>
        /// <param name="responseData">Data to create response with</param>
        /// <returns>Built response object</returns>
        private QueryResponse<QueryNodeResponse<T>> BuildAndCacheNodeResponse(string queryString, QueryNodeResponse<T> responseData)
        {
            var cachedResponse = new QueryResponse<QueryNodeResponse<T>>(null, responseData);
            _cachedNodeQueries.Add(queryString, cachedResponse);
            _cachedNodeQueries.Add(cachedResponse.CacheGuid, cachedResponse);
            return cachedResponse;
        }

        /// <summary>
        /// Clears all cached queries after an operation that modifies the cache.
        /// </summary>
        private void InvalidateQueryCache()
        {
            // Only result caches are cleared. GUIDs issued earlier are no longer recognised
            // afterwards.
            _cachedNameQueries.Clear();
            _cachedNodeQueries.Clear();
        }

        /// <summary>
        /// Creates a regex string from a wildcard string.
        /// </summary>
        /// <param name="pattern">The pattern to convert.</param>
        /// <returns>A string pattern that regex can use to match a wildcard string.</returns>
        private static string WildcardToRegex(string pattern)
        {
            // '*' becomes any number of non-dots, '?' becomes any one character,
            // and '=' becomes anything. For example, "a*" matches "a" and "ab", but not "a.b" or
            // "a.b.c". Matching is case-insensitive.
            return "^" +
                   Regex.Escape(pattern).Replace("\\*", @"[^\.]*").Replace("\\?", ".").Replace("=", @".*") +
                   "$";
        }

        /// <summary>
        /// Finds all names in a hierarchical set of NameNodes.
        /// </summary>
        /// <param name="node">Root node.</param>
        /// <param name="names">Ignored and should be initialized to null.</param>
        /// <returns>List of all names contained in the supplied heirarchy.</returns>
        private static List<string> NamesInTree(NameNode<T> node, List<string> names)
        {
            // Recursive accumulator. The first call passes null, and later calls append to the
            // same list.
            var retVal = names ?? new List<string>();
            retVal.Add(node.FullyQualifiedName);
            node.Children.ForEach(child =>
                                  {
                                      NamesInTree(child, retVal);
                                  });
            return retVal;
        }
    }
}
