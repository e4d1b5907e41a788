using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a metadata registration strategy that registers metadata by looking up a set of exports.
    /// </summary>
    /// <typeparam name="TExportValue">The type of the export.</typeparam>
    /// <typeparam name="TExportMetadataView">The type of the export metadata.</typeparam>
    internal abstract class MetadataRegistrationStrategy<TExportValue, TExportMetadataView> :
        IRegistrationStrategy
    {
        private readonly Lazy<IEnumerable<TExportMetadataView>> _metadataViews;

        /// <summary>
        /// When overridden in a derived class, returns the namespace under which the tag will be registered.
        /// </summary>
        /// <param name="metadataView">The export filter information metadata view.</param>
        /// <returns>The namespace under which the tag will be registered.</returns>
        protected abstract XNamespace GetNamespace(TExportMetadataView metadataView);

        /// <summary>
        /// Returns a value indicating whether an error occurred and outputs a potential error message.
        /// </summary>
        /// <param name="metadataView">The export filter information metadata view.</param>
        /// <param name="errorMessage">
        /// When this method returns, contains the error message if an error occurred.
        /// </param>
        /// <returns>True if an error occurred, otherwise false.</returns>
        protected abstract bool TryGetErrorMessage(TExportMetadataView metadataView, out string errorMessage);

        /// <summary>
        /// Registers the export into the registration helper.
        /// </summary>
        /// <param name="helper">The metadata registration helper.</param>
        /// <param name="export">The export with a metadata view that should be registered.</param>
        protected abstract void RegisterExport(IMetadataRegistrationHelper helper, Lazy<TExportValue, TExportMetadataView> export);

        /// <summary>
        /// Constructs a strategy based upon the specified host.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="helper">The metadata registration helper.</param>
        protected MetadataRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper)
        {
            // Every export is registered at most once, on the first access to the views; Lazy
            // caches the result and any exception it throws.
            _metadataViews = new Lazy<IEnumerable<TExportMetadataView>>(() =>
                RegisterAllAndGetMetadataViews(host, helper));
        }

        /// <summary>
        /// Performs an export filter information registration for items with the given names.
        /// </summary>
        /// <param name="name1">The first name defined by name.</param>
        /// <param name="name2">The second name defined by name.</param>
        public void Register(XName name1, XName name2)
        {
            // The names are ignored, so any call registers every export.
            RegisterAll();
        }

        /// <summary>
        /// Performs an export filter information registration.
        /// </summary>
        public void RegisterAll()
        {
            // discard this, we are only triggering the lazy export evaluation and registration.
            _ = _metadataViews.Value;
        }

        /// <summary>
        /// Gets the namespaces registered in this strategy.
        /// </summary>
        public IEnumerable<XNamespace> Namespaces => _metadataViews.Value.Select(GetNamespace).Distinct();

        private IEnumerable<TExportMetadataView> RegisterAllAndGetMetadataViews(
            ICompositionHost host,
            IMetadataRegistrationHelper helper)
        {
            var exports = host.GetExports<TExportValue, TExportMetadataView>();
            var metadataViews = new List<TExportMetadataView>();
            foreach (var export in exports)
            {
                // An export that reports an error stops the whole registration, and exports after
                // it are not registered.
                ThrowIfExportHasErrors(export.Metadata);

                RegisterExport(helper, export);
                metadataViews.Add(export.Metadata);
            }

            return metadataViews;
        }

        private void ThrowIfExportHasErrors(TExportMetadataView metadataView)
        {
            string errorMessage;
            if (TryGetErrorMessage(metadataView, out errorMessage))
            {
                throw new InvalidExportException(errorMessage);
            }
        }
    }
}
