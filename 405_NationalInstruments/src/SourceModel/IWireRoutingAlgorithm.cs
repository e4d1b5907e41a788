using System.Collections.Generic;
using NationalInstruments.Core;

// Written new: the router a wiring behavior lays a wire's route with.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Finds the route of a wire between two terminals.
    /// </summary>
    public interface IWireRoutingAlgorithm
    {
        /// <summary>Gets the points of a route from one terminal's hotspot to another's, both included.</summary>
        /// <param name="wire">The wire the route is for.</param>
        /// <param name="source">The terminal the route starts at.</param>
        /// <param name="destination">The terminal the route ends at.</param>
        IList<SMPoint> RouteWire(Wire wire, WireableTerminal source, WireableTerminal destination);
    }
}
