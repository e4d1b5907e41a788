using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

// Written new: the older generation's Manhattan wiring behavior, which no part holds (050's, 077's and 300's
// behaviors derive from it). It holds only what the parts in the build call so far: the routing algorithm a
// router asks its behavior for (001's HightowerRouter). Its IWiringBehavior side waits for the parts that call it.
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The wiring behavior of diagrams whose wires run in horizontal and vertical segments.
    /// </summary>
    public class ManhattanWiringBehavior
    {
        /// <summary>
        /// Gets or sets the routing algorithms the composition offers (exported with <see cref="WiringMetadataAttribute"/>).
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IWireRoutingAlgorithm, IWiringMetadata>> RoutingAlgorithms { get; set; }

        /// <summary>
        /// Gets the algorithm a router routes this behavior's wires with: of the algorithms offered, the one of the
        /// highest component order (a plug-in's algorithm is ordered above the platform's); null when none is offered.
        /// </summary>
        /// <param name="router">The router that will drive the algorithm.</param>
        public virtual IWireRoutingAlgorithm GetRoutingAlgorithm(IWireAutoRouter router)
        {
            var algorithm = (RoutingAlgorithms ?? Enumerable.Empty<Lazy<IWireRoutingAlgorithm, IWiringMetadata>>())
                .OrderByDescending(a => a.Metadata.ComponentOrder)
                .FirstOrDefault();
            return algorithm == null ? null : algorithm.Value;
        }

        /// <summary>Applies this behavior's settings to the given tunnels (Manhattan wiring sets none).</summary>
        public virtual void ConfigureTunnels(IEnumerable<Tunnel> tunnels)
        {
        }

        /// <summary>Applies this behavior's settings to the given wires (Manhattan wiring sets none).</summary>
        public virtual void ConfigureWires(IEnumerable<Wire> wires)
        {
        }
    }
}
