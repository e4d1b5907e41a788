using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using Foundation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a registry of metadata.
    /// </summary>
    [Export(typeof(IMetadataRegistry)), PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal class MetadataRegistry : IMetadataRegistry
    {
        private readonly Lazy<GenericRegistry<IMetadataDictionaryBuilder>> _registry;

        /// <summary>
        /// Constructs a metadata registry using factories as metadata strategy sources.
        /// </summary>
        /// <param name="factories">The strategy factories.</param>
        [ImportingConstructor]
        public MetadataRegistry([ImportMany] IEnumerable<Lazy<IMetadataRegistrationStrategyFactory>> factories)
        {
            // The registry and the strategy factories are created on first use, not when the part
            // is composed.
            _registry = new Lazy<GenericRegistry<IMetadataDictionaryBuilder>>(
                () => CreateRegistry(factories.Select(x => x.Value)));
        }

        /// <summary>
        /// Gets the metadata that has been registered in the registry.
        /// </summary>
        /// <returns>A collection of key-value pairs that contain model kind ids and metadata dictionaries.</returns>
        public IEnumerable<KeyValuePair<XName, IMetadataDictionary>> GetMetadata()
        {
            // Registration has to finish before the items are listed, or some kinds would be
            // missing.
            _registry.Value.RegisterAll();

            return _registry.Value
                .GetRegisteredItems()
                .Select(x => ConvertItem(x))
                .Where(x => (x.Value != null));    // Exclude null entities
        }

        /// <summary>
        /// Gets the registered metadata dictionary for the specified kind.
        /// </summary>
        /// <param name="name">The expanded name of the kind.</param>
        /// <returns>The registered metadata dictionary or null if there is no entry for that kind.</returns>
        public IMetadataDictionary GetMetadata(XName name)
        {
            IMetadataDictionaryBuilder builder;

            // This lookup does not call RegisterAll first, so unless something has already
            // registered, nothing is found.
            if (!_registry.Value.TryGetValue(name, out builder))
            {
                return null;
            }

            return GetMetadataDictionary(name, builder);
        }

        private GenericRegistry<IMetadataDictionaryBuilder> CreateRegistry(IEnumerable<IMetadataRegistrationStrategyFactory> factories)
        {
            // The helper points back to this registry, so strategies add their builders into this
            // same lazy registry while it is being created.
            var helper = new RegistrationHelper(this);

            return new GenericRegistry<IMetadataDictionaryBuilder>(
                new AggregateRegistrationStrategy(
                    factories.SelectMany(x => x.Create(helper)).ToArray()));
        }

        private static IMetadataDictionary GetMetadataDictionary(XName name, IMetadataDictionaryBuilder builder)
        {
            return builder.ToMetadataDictionary();
        }

        private static KeyValuePair<XName, IMetadataDictionary> ConvertItem(KeyValuePair<Tuple<XName, XName>, IMetadataDictionaryBuilder> item)
        {
            // Only the first name of the key tuple is kept as the kind name.
            return new KeyValuePair<XName, IMetadataDictionary>(item.Key.Item1, GetMetadataDictionary(item.Key.Item1, item.Value));
        }

        #region RegistrationHelper

        private sealed class RegistrationHelper : IMetadataRegistrationHelper
        {
            private readonly MetadataRegistry _registry;

            public RegistrationHelper(MetadataRegistry registry)
            {
                _registry = registry;
            }

            public T GetOrCreateMetadataDictionaryBuilder<T>(XName name, Func<XName, T> builderFactory)
                where T : IMetadataDictionaryBuilder
            {
                var registry = _registry._registry.Value;
                T value;
                IMetadataDictionaryBuilder existingValue;
                // Builders are shared per name, so several strategies for one kind write into the
                // same builder; the cast throws if an existing builder is of another type.
                if (registry.TryGetValueForMerge(name, out existingValue))
                {
                    value = (T)existingValue;
                }
                else
                {
                    value = builderFactory(name);
                    registry.AddValue(name, value);
                }

                return value;
            }
        }

        #endregion RegistrationHelper
    }
}
