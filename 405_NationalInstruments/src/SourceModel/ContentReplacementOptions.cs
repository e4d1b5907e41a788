using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the options of replacing a content by a merge script
    // (Content.ReplaceWithoutDeleting): where the replacement is inserted, and services the replaced and replacing
    // models read while their properties are transferred (309's LiteralReplacementOptions, 318's
    // IUIModelReplacementOptions).

    /// <summary>
    /// The options of replacing a content.
    /// </summary>
    public class ContentReplacementOptions : IQueryService
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>Gets or sets where the replacement is inserted in the owner; null puts it after the replaced content.</summary>
        public IMergeItemInsertionIndexer Indexer { get; set; }

        /// <summary>Sets the service of a type (a later one of the type replaces it).</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="service">The service.</param>
        public void SetService<T>(T service)
            where T : class
        {
            _services[typeof(T)] = service;
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            return new QueryResult<T>(_services.Values.OfType<T>().Cast<object>().ToList());
        }
    }
}
