/*
 * Shared MEF export that gathers metadata dictionaries from every imported registration strategy
 * factory and serves them by name. The underlying GenericRegistry is created lazily on the first
 * query. At that point each factory is resolved and asked for its strategies, using a
 * RegistrationHelper bound to this registry, and the strategies are combined into one
 * AggregateRegistrationStrategy. While registering, strategies call back through the helper to
 * reuse or add builders, and queries turn each builder into its IMetadataDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Registry of metadata.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IMetadataRegistry))]
    internal class MetadataRegistry : IMetadataRegistry
    {
        private class RegistrationHelper : IMetadataRegistrationHelper
        {
            private readonly MetadataRegistry _registry;

            public RegistrationHelper(MetadataRegistry registry)
            {
                _registry = registry;
            }

            /// <summary>
            /// If a builder is already registered under the name and is still open for merging, it
            /// is returned so several strategies can add to one dictionary; the cast throws if that
            /// builder is a different type. Otherwise the factory makes a new builder, which is
            /// then added to the registry.
            /// </summary>
            public T GetOrCreateMetadataDictionaryBuilder<T>(XName name, Func<XName, T> builderFactory) where T : IMetadataDictionaryBuilder
            {
                var registry = _registry._registry.Value;
                if (registry.TryGetValueForMerge(name, out var item))
                {
                    return (T)item;
                }

                var value = builderFactory.Invoke(name);
                registry.AddValue(name, value);
                return value;
            }
        }

        private readonly Lazy<GenericRegistry<IMetadataDictionaryBuilder>> _registry;

        /// <summary>
        /// Metadata registry constructor
        /// </summary>
        /// <param name="factories">Metadata registration strategy factories</param>
        [ImportingConstructor]
        public MetadataRegistry(
            [ImportMany] IEnumerable<Lazy<IMetadataRegistrationStrategyFactory>> factories)
        {
            _registry = new Lazy<GenericRegistry<IMetadataDictionaryBuilder>>(
                () => CreateRegistry(factories.Select(x => x.Value)));
        }

        /// <summary>
        /// Get an enumeration of all metadata
        /// </summary>
        public IEnumerable<KeyValuePair<XName, IMetadataDictionary>> GetMetadata()
        {
            _registry.Value.RegisterAll();
            // RegisterAll runs first so that every strategy has contributed before enumeration.
            // Each key's Item1 becomes the name, and entries whose dictionary is null are dropped.
            return _registry.Value.GetRegisteredItems().Select(ConvertItem).Where(x => x.Value != null);
        }

        /// <summary>
        /// Get the metadata dictionary
        /// </summary>
        /// <param name="name">Item to request metadata for.</param>
        /// <returns>A metadata dictionary</returns>
        public IMetadataDictionary GetMetadata(XName name)
        {
            if (!_registry.Value.TryGetValue(name, out var builder))
            {
                // An unknown name yields null rather than an exception.
                return null;
            }

            return GetMetadataDictionary(name, builder);
        }

        private GenericRegistry<IMetadataDictionaryBuilder> CreateRegistry(IEnumerable<IMetadataRegistrationStrategyFactory> factories)
        {
            var helper = new RegistrationHelper(this);
            // ToArray makes every factory create its strategies now, while the registry is being
            // lazily created, rather than each time the aggregate enumerates them.
            return new GenericRegistry<IMetadataDictionaryBuilder>(
                new AggregateRegistrationStrategy(
                    factories.SelectMany(x => x.Create(helper)).ToArray()));
        }

        private static IMetadataDictionary GetMetadataDictionary(XName name, IMetadataDictionaryBuilder builder) =>
            builder.ToMetadataDictionary();

        private static KeyValuePair<XName, IMetadataDictionary> ConvertItem(
            KeyValuePair<Tuple<XName, XName>, IMetadataDictionaryBuilder> item)
        {
            return new KeyValuePair<XName, IMetadataDictionary>(
                item.Key.Item1,
                GetMetadataDictionary(item.Key.Item1, item.Value));
        }
    }
}
