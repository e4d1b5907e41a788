/*
 * Typed list of diagram networks, the shape that ViewModelToNetworksConverter returns.
 */
using System.Collections.Generic;

namespace NationalInstruments.Config.cDAQSync
{
    public class NetworkList : List<DiagramNetwork>
    {
    }
}
