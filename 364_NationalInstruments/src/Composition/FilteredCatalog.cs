using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A wrapper around a composable part catalog which filters out part definitions based on
    /// a user-specified predicate function that is evaluated when the catalog is created.
    /// </summary>
    internal sealed class FilteredCatalog : ComposablePartCatalog, INotifyComposablePartCatalogChanged
    {
        private List<ComposablePartDefinition> _filteredParts;
        private IQueryable<ComposablePartDefinition> _partsBacking;
        private Func<ComposablePartDefinition, bool> _filter;
        private Core.EventChainer<ComposablePartCatalogChangeEventArgs> _catalogChangingEventChainer;
        private Core.EventChainer<ComposablePartCatalogChangeEventArgs> _catalogChangedEventChainer;
        private INotifyComposablePartCatalogChanged _notifyChanged;

        /// <summary>
        /// Initializes a new instance of the FilteredCatalog class.
        /// </summary>
        /// <param name="catalogToFilter">The composable catalog which will be filtered.</param>
        /// <param name="filter">The predicate function used to filter the catalog.</param>
        public FilteredCatalog(ComposablePartCatalog catalogToFilter, Func<ComposablePartDefinition, bool> filter)
        {
            // The chainers are created before the argument checks, so they already exist when
            // either ArgumentNullException is thrown.
            _catalogChangedEventChainer = new Core.EventChainer<ComposablePartCatalogChangeEventArgs>(this);
            _catalogChangingEventChainer = new Core.EventChainer<ComposablePartCatalogChangeEventArgs>(this);

            if (catalogToFilter == null)
            {
                throw new ArgumentNullException("catalogToFilter");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            _filter = filter;

            // Filtering runs before subscribing to Changed, so Parts is populated before any
            // change notification can arrive.
            CacheFilteredResults(catalogToFilter);

            _notifyChanged = catalogToFilter as INotifyComposablePartCatalogChanged;
            if (_notifyChanged != null)
            {
                // OnCatalogChanged is added ahead of the chainer's handler, so the cache is
                // refiltered before Changed subscribers of this catalog run and they see the
                // updated Parts.
                _notifyChanged.Changed += OnCatalogChanged;
                _notifyChanged.Changed += _catalogChangedEventChainer.SourceEventHandler;
                // Changing is forwarded with the definitions that pass the filter; during that event
                // Parts still reflects the previous filter result.
                _notifyChanged.Changing += OnCatalogChanging;
            }
        }

        /// <summary>
        /// Helper function to cache expensive filter results
        /// </summary>
        private void CacheFilteredResults(ComposablePartCatalog catalogToFilter)
        {
            // Note: type of 'filter' must be Func<ComposablePartDefinition, bool> for query parser to work.
            Func<ComposablePartDefinition, bool> filter = part => _filter(part);
            // The whole filtered list is materialized once per build, so the predicate runs once
            // per part per rebuild and never on query.
            _filteredParts = catalogToFilter.Parts.Where(p => filter(p)).ToList();
            AttachPartMetadata(_filteredParts);

            // Parts is replaced with a new queryable over a new list, so a query obtained earlier
            // keeps enumerating the old results.
            _partsBacking = new EnumerableQuery<ComposablePartDefinition>(_filteredParts).AsQueryable();

        }

        private static void AttachPartMetadata(IEnumerable<ComposablePartDefinition> parts)
        {
            // Part identity service uses a property on export definition to get back to the composable part.
            foreach (ComposablePartDefinition part in parts)
            {
                object value;
                // Only parts carrying an ExportIdentifier metadata entry get their metadata
                // attached to each export definition.
                if (part.Metadata.TryGetValue(Core.LocalizationHelpers.NotLocalized("ExportIdentifier"), out value))
                {
                    foreach (ExportDefinition exportDefinition in part.ExportDefinitions)
                    {
                        exportDefinition.SetPropertyValue(CompositionHost.PartMetadataProperty, part.Metadata);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the filtered composable part definitions.
        /// </summary>
        public override IQueryable<ComposablePartDefinition> Parts
        {
            get
            {
                return _partsBacking;
            }
        }

        /// <summary>
        /// Refilters the parts when the underlying catalog's parts have changed.
        /// </summary>
        /// <remarks>We filter the catalog after each batch of File Add/File Remove operations is completed.</remarks>
        private void OnCatalogChanged(object sender, ComposablePartCatalogChangeEventArgs eventArgs)
        {
            // This assumes the sender is the wrapped catalog; a sender that is not a
            // ComposablePartCatalog is cast to null.
            ComposablePartCatalog catalogToFilter = sender as ComposablePartCatalog;
            CacheFilteredResults(catalogToFilter);
        }

        /// <summary>
        /// Forwards a change of the underlying catalog with only the definitions that pass the filter, so that a
        /// container over this catalog recomposes with this catalog's parts alone.
        /// </summary>
        private void OnCatalogChanging(object sender, ComposablePartCatalogChangeEventArgs eventArgs)
        {
            var added = eventArgs.AddedDefinitions.Where(part => _filter(part)).ToList();
            AttachPartMetadata(added);
            _catalogChangingEventChainer.SourceEventHandler(sender, new ComposablePartCatalogChangeEventArgs(added,
                eventArgs.RemovedDefinitions.Where(part => _filter(part)).ToList(),
                eventArgs.AtomicComposition));
        }

        /// <summary>
        /// Event for signifying the filtered catalog has changed.
        /// </summary>
        public event System.EventHandler<ComposablePartCatalogChangeEventArgs> Changed
        {
            add
            {
                _catalogChangedEventChainer.ChainedEvent += value;
            }
            remove
            {
                _catalogChangedEventChainer.ChainedEvent -= value;
            }
        }

        /// <summary>
        /// Event for signifying the filtered catalog is changing.
        /// </summary>
        public event System.EventHandler<ComposablePartCatalogChangeEventArgs> Changing
        {
            add
            {
                _catalogChangingEventChainer.ChainedEvent += value;
            }
            remove
            {
                _catalogChangingEventChainer.ChainedEvent -= value;
            }
        }

        /// <summary>
        /// Called by the base class <see cref="ComposablePartCatalog"/>.<see cref="Dispose()"/> method when faced
        /// with a call to <see cref="Dispose()"/>. This method unregisters us from the change notification events
        /// of the underlying catalog.
        /// </summary>
        /// <param name="disposing">
        /// If true, release all the managed objects within this instance.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The base dispose runs first, then the three subscriptions added in the constructor
            // are removed, so the source stops holding this catalog alive.
            base.Dispose(disposing);
            if (_notifyChanged != null)
            {
                _notifyChanged.Changed -= OnCatalogChanged;
                _notifyChanged.Changed -= _catalogChangedEventChainer.SourceEventHandler;
                _notifyChanged.Changing -= OnCatalogChanging;
            }
            _notifyChanged = null;
            _filter = null;
        }
    }
}
