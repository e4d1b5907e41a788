using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents the service by which a program's ports may be managed.
    /// </summary>
    /// <seealso cref="NationalInstruments.SystemModel.PotentialPortsConnectionFacilitatorService" />
    public abstract class PortManagementService : PotentialPortsConnectionFacilitatorService
    {
        /// <summary>
        /// Adds the command context menu contents for this <see cref="IProcess"/>
        /// </summary>
        /// <param name="context">The context in which commands will be added.</param>
        /// <param name="ownerProcess">The process to get context menu items for.</param>
        public virtual void AddCommandContent(ICommandPresentationContext context, IProcess ownerProcess)
        {
            // Nothing to add by default
        }

        /// <summary>
        /// Gets whether or not the "Manage Ports" button should be shown.
        /// </summary>
        /// <param name="ownerProcess">The process that contains this port manager</param>
        /// <returns><c>True</c> if a button should be displayed for the port manager</returns>
        public virtual bool ShouldShowManagePortsButton(IProcess ownerProcess)
        {
            return true;
        }

        /// <summary>
        /// Orders the connectors.
        /// </summary>
        /// <param name="unsortedConnectors">The unsorted connectors.</param>
        /// <returns>Sorted connectors</returns>
        public IEnumerable<ISystemDiagramContent> OrderConnectors(IEnumerable<ISystemDiagramContent> unsortedConnectors)
        {
            // OrderBy is stable, so connectors that compare equal keep their input order.
            var comparer = Comparer<ISystemModelContent>.Create(CompareConnectors);
            // Sorted by the underlying model content, so diagram and model lists give the same
            // order.
            return unsortedConnectors.OrderBy(x => x.SystemModelContent, comparer);
        }

        /// <summary>
        /// Orders the connectors.
        /// </summary>
        /// <param name="unsortedConnectors">The unsorted connectors.</param>
        /// <returns>Sorted connectors</returns>
        public IEnumerable<ISystemModelContent> OrderConnectors(IEnumerable<ISystemModelContent> unsortedConnectors)
        {
            var comparer = Comparer<ISystemModelContent>.Create(CompareConnectors);
            return unsortedConnectors.OrderBy(x => x, comparer);
        }

        /// <summary>
        /// Get the order for a pair of connectors.
        /// </summary>
        /// <param name="a">Connector 1</param>
        /// <param name="b">Connector 2</param>
        /// <returns>An integer </returns>
        protected virtual int CompareConnectors(ISystemModelContent a, ISystemModelContent b)
        {
            // When the direction is not set, the provided symbol default is used, so unset
            // connectors sort consistently.
            var aIsUpstream = a.GetValueOrProvidedSymbolDefault(Symbols.ConnectorDirection) == ConnectorDirection.Upstream;
            var bIsUpstream = b.GetValueOrProvidedSymbolDefault(Symbols.ConnectorDirection) == ConnectorDirection.Upstream;
            if (aIsUpstream != bIsUpstream)
            {
                // Upstream connectors come before every other direction, and the rest of the order
                // is unchanged.
                return aIsUpstream ? -1 : 1;
            }
            // Subclasses that override this may add a tie-break and still keep upstream first.
            return 0;
        }

        /// <summary>
        /// Gets the facilitator endpoints for the given program's ports.
        /// </summary>
        /// <param name="content">The program to use to get the endpoints</param>
        /// <returns>Endpoints for the given program</returns>
        public override IEnumerable<ConnectionFacilitatorEndpoint> GetFacilitatorEndpointsForPotentialPorts(ISystemModelContent content)
        {
            // By default no potential port endpoints are offered.
            return Enumerable.Empty<ConnectionFacilitatorEndpoint>();
        }
    }
}
