using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An implementation of <see cref="IProcessFactory"/> created from an <see cref="IProcessFactoryService"/>.
    /// </summary>
    internal sealed class ProcessFactory : IProcessFactory
    {
        #region Private

        private readonly IProcessFactoryService _service;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactory"/> class. <para/>
        /// Sets the <see cref="IProcessFactoryService"/> that defines the construction behavior.
        /// </summary>
        /// <param name="service"><see cref="IProcessFactoryService"/> that defines construction behavior.</param>
        public ProcessFactory(IProcessFactoryService service)
        {
            // The service is required up front so the other members can use _service without null
            // checks.
            Verifier.VerifyArgumentIsNotNull(service, nameof(service));
            _service = service;
        }
        #endregion

        #region IProcessFactory Members

        /// <inheritdoc/>
        public IEnumerable<XName> AdoptableCatalogItems(IProcess parentProcess)
        {
            // Only catalog items whose kind the service accepts are looked up. An item is yielded
            // only when no filter, from the ancestor provider or from the service, vetoes it.
            var factoryAdoptableKinds = _service.GetAdoptableKinds(parentProcess);
            var catalogItemMetadata = parentProcess.Curator.Catalog.GetMetadata(factoryAdoptableKinds);
            var filters = GetFilters(parentProcess);
            foreach (var nameMetadataPair in catalogItemMetadata)
            {
                if (!filters.Any(f => f.ShouldNotAdopt(parentProcess, nameMetadataPair.Key, nameMetadataPair.Value)))
                {
                    yield return nameMetadataPair.Key;
                }
            }
        }

        /// <inheritdoc/>
        public bool CanAdopt(IProcess parentProcess, IProcess childProcess)
        {
            // A child with no reachable facade catalog, such as a detached process, can never be
            // adopted.
            var catalog = childProcess.FindSystemModelFacade()?.Catalog;
            if (catalog is null)
            {
                return false;
            }
            var factoryAdoptableKinds = _service.GetAdoptableKinds(parentProcess);
            // The kind check comes before the cardinality check, so a child of the wrong kind is
            // rejected without touching the parent's subprocesses.
            if (!factoryAdoptableKinds.Any(k => childProcess.IsKind(k)))
            {
                return false;
            }
            if (parentProcess.CanAddChildProcess())
            {
                var childItemName = childProcess.GetCatalogItemName();
                // Uncataloged children reach the filters with a null name and null metadata, so
                // every filter must cope with both.
                var childMetadata = childItemName != null ? catalog.GetMetadata(childItemName) : null;
                return !GetFilters(parentProcess).Any(filter => filter.ShouldNotAdopt(parentProcess, childItemName, childMetadata));
            }
            return false;
        }

        private IEnumerable<IProcessFactoryFilter> GetFilters(IProcess parentProcess)
        {
            // Filters from the nearest ancestor provider are checked first, then the service's own
            // filters. A parent with no provider uses only the service filters.
            return (((Element)parentProcess).GetFirstAncestorOfType<IProcessFactoryFilterProvider>()?.Filters ?? Enumerable.Empty<IProcessFactoryFilter>())
                                                                                                               .Concat(_service.Filters);
        }

        /// <summary>
        /// Gets the <see cref="Cardinality" /> for this process factory.
        /// <para />
        /// The <see cref="Cardinality" /> indicates the number of processes of a given type to which
        /// a parent process may adopt.
        /// </summary>
        public Cardinality Cardinality => _service.Cardinality;
        #endregion
    }
}
