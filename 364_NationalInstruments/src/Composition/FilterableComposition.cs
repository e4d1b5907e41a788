/*
 * Wraps each export a composition container hands out, so that its metadata is a filtered copy and
 * its value cannot be read after the container is disposed. HostedCompositionContainer overrides
 * GetExportsCore to wrap each base export in a FilteringExport, skipping exports that are already
 * wrapped. FilteringExport builds its metadata once, at construction: it copies the definition's
 * metadata, adds manifest entries, and then hands the result to the filter. Reading the value
 * first checks the owning container's disposed flag and then raises an export-created event.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Container for filtering composition metadata.
    /// </summary>
    internal sealed class HostedCompositionContainer : CompositionContainer
    {
        /// <summary>
        /// May be null; it is passed to each FilteringExport, where null leaves the copied metadata
        /// unfiltered.
        /// </summary>
        ICompositionFilter _filter;
        private bool _disposed;

        public HostedCompositionContainer(ICompositionFilter filter, ComposablePartCatalog catalog) 
            : base(catalog, true) // Pass isThreadSafe = true to CompositionContainer for thread safety
        {
            _filter = filter;
        }

        public HostedCompositionContainer(ICompositionFilter filter, ComposablePartCatalog catalog, params ExportProvider[] providers) 
            : base(catalog, true, providers) // Pass isThreadSafe = true to CompositionContainer for thread safety
        {
            _filter = filter;
        }

        /// <summary>
        /// Disposes the container and marks it as disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Set after base disposal, so from then on any wrapped export whose value has not yet
            // been read throws ShutdownException.
            _disposed = true;
        }

        public void DoDisposedCheck()
        {
            if (_disposed)
                throw new ShutdownException();
        }

        protected override IEnumerable<Export> GetExportsCore(ImportDefinition definition, AtomicComposition atomicComposition)
        {
            // Select is lazy, so exports are wrapped as the caller enumerates the result, and
            // enumerating it twice creates new wrappers.
            return base.GetExportsCore(definition, atomicComposition).Select(e => CreateFilteringExport(e));
        }

        private Export CreateFilteringExport(Export export)
        {
            // Exports that are already wrapped are returned unchanged, so their metadata is
            // filtered only once and they keep their original container's disposed check.
            if (export is FilteringExport)
                return export;

            return new FilteringExport(this, _filter, export);
        }
    }

    /// <summary>
    /// Export that filters composition metadata.
    /// </summary>
    internal sealed class FilteringExport : Export
    {
        private readonly Export _wrapped;
        readonly HostedCompositionContainer _container;

        public FilteringExport(HostedCompositionContainer container, ICompositionFilter filter, Export wrapped)
            : base(wrapped.Definition.ContractName, MakeCompositionFilterWrappedDictionary(wrapped, filter), () => wrapped.Value)
        {
            _container = container;
            _wrapped = wrapped;
        }

        public FilteringExport(HostedCompositionContainer container, MetadataFilter filter, Export wrapped)
            : base(wrapped.Definition.ContractName, MakeFilterWrappedDictionary(wrapped, filter), () => wrapped.Value)
        {
            _container = container;
            _wrapped = wrapped;
        }

        private static IDictionary<string, object> MakeCompositionFilterWrappedDictionary(Export wrapped, ICompositionFilter filter)
        {
            // The copy lets the filter edit this dictionary and leaves the wrapped definition's
            // own metadata untouched.
            Dictionary<string, object> result = new Dictionary<string, object>(wrapped.Definition.Metadata);
            // Manifest entries go in before filtering, so the filter sees them and may change
            // them.
            AddManifestMetadata(wrapped, result);

            if (filter != null)
            {
                // The filter runs only when the part metadata is a dictionary holding a non-empty
                // string under ExportIdentifier; otherwise the copy plus manifest entries is
                // returned unfiltered.
                IDictionary<string, object> propValue = wrapped.Definition.GetPropertyValue(CompositionHost.PartMetadataProperty) as IDictionary<string, object>;

                object propValueObj;
                if (propValue != null && propValue.TryGetValue(LocalizationHelpers.NotLocalized("ExportIdentifier"), out propValueObj))
                {
                    string idString = propValueObj as string;
                    if (!string.IsNullOrEmpty(idString))
                    {
                        filter.FilterExportMetadata(idString, result);
                        return result;
                    }
                }
            }

            return result;
        }

        private static void AddManifestMetadata(Export wrapped, IDictionary<string, object> result)
        {
            NIManifest manifest = wrapped.Definition.GetPropertyValue(CompositionHost.NIManifestProperty) as NIManifest;

            // An export with no NIManifest property keeps only its definition metadata.
            if (manifest != null)
                manifest.AddToMetadata(result);
        }

        private static IDictionary<string, object> MakeFilterWrappedDictionary(Export wrapped, MetadataFilter filter)
        {
            Dictionary<string, object> result = new Dictionary<string, object>(wrapped.Definition.Metadata);
            AddManifestMetadata(wrapped, result);
            // Unlike the ICompositionFilter path, this delegate is called for every export, with
            // no identifier check.
            filter(result);
            return result;
        }

        protected override object GetExportedValueCore()
        {
            // Export.Value caches its first result, so this check runs only on the first read of
            // this wrapper's value.
            _container.DoDisposedCheck();
            object value = _wrapped.Value;
            CoreEventSourceHelpers.ExportValueCreated(this, value);
            return value;
        }
    }
}
