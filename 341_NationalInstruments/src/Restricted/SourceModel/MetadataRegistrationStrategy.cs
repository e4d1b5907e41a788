using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Registration strategy which is aware of metadata.
    /// </summary>
    /// <typeparam name="TExportValue">The type of export.</typeparam>
    /// <typeparam name="TExportMetadataView">The type of the export metadata.</typeparam>
    internal abstract class MetadataRegistrationStrategy<TExportValue, TExportMetadataView> : IRegistrationStrategy
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="MetadataRegistrationStrategy{TExportValue, TExportMetadataView}"/>
        /// class.
        /// </summary>
        /// <param name="host">The host from which exports are discovered.</param>
        /// <param name="helper">Use the helper passed in to create the metadata.</param>
        protected MetadataRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper)
        {
            // Registration is deferred until the first RegisterAll or Namespaces call; Lazy caches
            // the result, so exports are registered at most once per instance. If the factory
            // throws, Lazy in its default mode caches that exception and rethrows it on every
            // later access.
            _metadataViews = new Lazy<IEnumerable<TExportMetadataView>>(() => RegisterAllAndGetMetadataViews(host, helper));
        }

        /// <summary>
        /// Registers all exports; the names passed in are not used.
        /// </summary>
        /// <param name="name1">The name.</param>
        /// <param name="name2">The scope of the name.</param>
        public void Register(XName name1, XName name2)
        {
            // Both names are ignored: any single registration request registers every export, so
            // callers cannot register one name selectively.
            RegisterAll();
        }

        /// <summary>
        /// Registers all exports.
        /// </summary>
        public void RegisterAll()
        {
            // Reading Value forces the lazy registration; the discard keeps the access without
            // storing a result.
            _ = _metadataViews.Value;
        }

        /// <summary>
        /// Gets the namespaces present in the metadata.
        /// </summary>
        public IEnumerable<XNamespace> Namespaces => _metadataViews.Value.Select(GetNamespace).Distinct();

        /// <summary>
        /// Each export is validated, registered and then recorded in discovery order. An export
        /// with an error stops the whole pass, so no later export is registered.
        /// </summary>
        private IEnumerable<TExportMetadataView> RegisterAllAndGetMetadataViews(ICompositionHost host, IMetadataRegistrationHelper helper)
        {
            var exports = host.GetExports<TExportValue, TExportMetadataView>();
            var metadataViews = new List<TExportMetadataView>();
            foreach (var export in exports)
            {
                // Validation comes before RegisterExport so a faulty export never reaches the
                // helper.
                ThrowIfExportHasErrors(export.Metadata);
                RegisterExport(helper, export);
                metadataViews.Add(export.Metadata);
            }

            // Returned as a materialized list so that Namespaces can enumerate the views
            // repeatedly without querying the host again.
            return metadataViews;
        }

        private void ThrowIfExportHasErrors(TExportMetadataView metadataView)
        {
            if (TryGetErrorMessage(metadataView, out var errorMessage))
            {
                throw new InvalidExportException(errorMessage);
            }
        }

        /// <summary>
        /// Gets a namespace associated with the metadata view.
        /// </summary>
        /// <param name="metadataView">View of the metadata.</param>
        /// <returns>Namespace associated with the metadataview.</returns>
        protected abstract XNamespace GetNamespace(TExportMetadataView metadataView);

        /// <summary>
        /// Gets a value indicated if there was a error message associated with the metadata view.
        /// </summary>
        /// <param name="metadataView">View of the metadata.</param>
        /// <param name="errorMessage">Error message associated with the metadata view.</param>
        /// <returns>True if an error message is associated, otherwise false.</returns>
        protected abstract bool TryGetErrorMessage(TExportMetadataView metadataView, out string errorMessage);

        /// <summary>
        /// Registers an export.
        /// </summary>
        /// <param name="helper">An <seealso cref="IMetadataRegistrationHelper"/> instance used for registration purposes.</param>
        /// <param name="export">The export to register.</param>
        protected abstract void RegisterExport(IMetadataRegistrationHelper helper, Lazy<TExportValue, TExportMetadataView> export);

        private readonly Lazy<IEnumerable<TExportMetadataView>> _metadataViews;
    }
}
