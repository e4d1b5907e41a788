using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Base class for Catalog Item metadata classes
    /// </summary>
    public class CatalogMetadataBuilder
    {
        /// <summary>
        /// Entries are kept in insertion order and duplicate keys are not rejected, so adding the
        /// same key twice yields two entries.
        /// </summary>
        private readonly List<KeyValuePair<XName, object>> _items;
        /// <summary>
        /// Once set by Build this stays true for the life of the builder; every later
        /// AddMetadataValue call throws.
        /// </summary>
        private bool _built;

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogMetadataBuilder"/> class with Published access modifier
        /// </summary>
        /// <param name="kind">The kind of the item represented by this catalog item</param>
        public CatalogMetadataBuilder(KindName kind)
            : this(kind, CatalogAccessModifier.Published)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogMetadataBuilder"/> class
        /// </summary>
        /// <param name="kind">The kind of the item represented by this catalog item</param>
        /// <param name="accessModifier">The access modifier for this catalog item</param>
        public CatalogMetadataBuilder(KindName kind, CatalogAccessModifier accessModifier)
        {
            _items = new List<KeyValuePair<XName, object>>();

            // A null kind is allowed and simply produces no Kind entry, while the access modifier
            // is always recorded.
            if (kind != null)
            {
                AddMetadataValue(CatalogMetadataKeys.Kind, kind.ToString());
            }

            AddMetadataValue(CatalogMetadataKeys.AccessModifier, accessModifier);
        }

        /// <summary>
        /// Returns the live list rather than a copy; the _built flag is what keeps it from changing
        /// afterwards.
        /// </summary>
        internal IEnumerable<KeyValuePair<XName, object>> Build()
        {
            if (!_built)
            {
                BuildMetadata();
            }

            //When the build is called (on save or load) we prevent further metadata edits.
            _built = true;

            return _items;
        }

        /// <summary>
        /// Override this method to add CatalogItem metadata in a derived class.
        /// </summary>
        protected virtual void BuildMetadata()
        {
        }

        /// <summary>
        /// Adds a metadata value (if it is not null) with specified key into the catalog item metadata collection.
        /// </summary>
        /// <typeparam name="T">Value type - must implement IConvertible</typeparam>
        /// <param name="key">Metadata key</param>
        /// <param name="value">Metadata value to be added</param>
        protected void AddMetadataValue<T>(XName key, T value) where T : System.IConvertible
        {
            AddMetadataValueInternal(key, value);
        }

        /// <summary>
        /// Adds a metadata value (if it is not null) with specified key into the catalog item metadata collection.
        /// </summary>
        /// <typeparam name="T">Value type - must implement IConvertible</typeparam>
        /// <param name="key">Metadata key</param>
        /// <param name="value">Metadata value to be added</param>
        protected void AddMetadataValue<T>(XName key, T[] value) where T : System.IConvertible
        {
            AddMetadataValueInternal(key, value);
        }

        /// <summary>
        /// Both typed overloads funnel here so the null checks and the after-build guard apply to
        /// scalars and arrays alike.
        /// </summary>
        private void AddMetadataValueInternal(XName key, object value)
        {
            Verifier.VerifyArgumentIsNotNull(key, nameof(key));
            Verifier.VerifyArgumentIsNotNull(value, nameof(value));

            // Checked after the argument checks, so a null key or value reports the argument error
            // even after Build.
            if (_built)
            {
                throw new System.InvalidOperationException("Attempting to add metadata after the catalog metadata was already built.");
            }

            _items.Add(new KeyValuePair<XName, object>(key, value));
        }
    }
}
