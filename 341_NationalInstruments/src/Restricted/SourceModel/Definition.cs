using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{

    /// <summary>
    /// Interface for a factory which will create registration strategies.
    /// </summary>
    internal interface IMetadataRegistrationStrategyFactory
    {
        /// <summary>
        /// Creates kind registration strategies.
        /// </summary>
        /// <param name="helper"><see cref="IMetadataRegistrationHelper"/> to pass to the strategies.</param>
        IEnumerable<IRegistrationStrategy> Create(IMetadataRegistrationHelper helper);
    }

    /// <summary>
    /// Helper for strategies to register new kinds.
    /// </summary>
    internal interface IMetadataRegistrationHelper
    {
        /// <summary>
        /// This function maintains a dictionary containing instances of builders. The purpose
        /// is to create a new builder based off a factory instance adding it to the dictionary
        /// and returning it or returning the builder in the dictionary.
        /// </summary>
        /// <typeparam name="T">The builder that derived from IMetadataDictionaryBuilder.</typeparam>
        /// <param name="name">Registration name.</param>
        /// <param name="builderFactory">Builder factory that can create instances of builders.</param>
        /// <returns>The builder instance.</returns>
        T GetOrCreateMetadataDictionaryBuilder<T>(XName name, Func<XName, T> builderFactory)
                    where T : IMetadataDictionaryBuilder;
    }

    /// <summary>
    /// Interface a helper which will register metadata.
    /// </summary>
    internal interface IMetadataRegistry
    {
        /// <summary>
        /// Will return all of the metadata in the project.
        /// </summary>
        /// <returns>All the metadata in the project.</returns>
        IEnumerable<KeyValuePair<XName, IMetadataDictionary>> GetMetadata();

        /// <summary>
        /// Will return all of the metadata associated to a given metadata type name in the project.
        /// </summary>
        /// <param name="name">The metadata type for which to retrieve data.</param>
        /// <returns>The metadata dictionary.</returns>
        IMetadataDictionary GetMetadata(XName name);
    }

    /// <summary>
    /// Base helper interface for creating metadata dictionary builders.
    /// </summary>
    internal interface IMetadataDictionaryBuilder : IMetadataDictionary
    {
        /// <summary>
        /// Adds a key value pair to the metadata struct.
        /// </summary>
        /// <param name="key">The key to use to identify the value.</param>
        /// <param name="value">The value to associate with the given key.</param>
        void Add(XName key, object value);

        /// <summary>
        /// Add a selection of items.
        /// </summary>
        /// <param name="items">The items to add.</param>
        void AddRange(IEnumerable<KeyValuePair<XName, object>> items);

        /// <summary>
        /// Returns all the items that have been added.
        /// </summary>
        IEnumerable<KeyValuePair<XName, object>> Items { get; }

        /// <summary>
        /// Constructs the result METADATA dictionary.
        /// </summary>
        /// <returns>The metadata dictionary.</returns>
        IMetadataDictionary ToMetadataDictionary();
    }
}
