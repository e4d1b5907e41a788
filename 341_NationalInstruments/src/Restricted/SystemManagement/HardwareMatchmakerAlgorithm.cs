using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Algorithm class to detect and create batches of match and unmatch notifications for discovered hardware.
    /// </summary>
    internal class HardwareMatchmakerAlgorithm : IHardwareMatchmakerAlgorithm
    {
        private readonly ITree _discoveryTree;
        private readonly ITree _diagramTree;

        public HardwareMatchmakerAlgorithm(ITree discoveryTree, ITree diagramTree)
        {
            _discoveryTree = discoveryTree;
            _diagramTree = diagramTree;
        }

        /// <summary>
        /// Gets the set of hardware graph matches (i.e. groups of hardware elements that match between the given
        /// discovery and diagram <see cref="ITree"/>s).
        /// </summary>
        /// <returns>An <see cref="IEnumerable{GraphMatchingResult{ISystemModelContent}}"/> of hardware matches</returns>
        public IEnumerable<GraphMatchingResult<ISystemModelContent>> DetectHardwareMatches()
        {
            var comparer = new DiscoveredHardwareComparer();
            // Discovered root processes are sorted with the discovery comparer so the graph is
            // built in a stable order, independent of enumeration order of the discovery tree.
            var rootProcesses = _discoveryTree.RootProcesses().OrderBy<IProcess, ISystemModelContent>(x => x, comparer);
            // Only hardware-kind roots from the diagram take part; other diagram processes are
            // never matched.
            var wrappedDiagramHardware = _diagramTree.RootProcesses().OfKind<HardwareKind>();

            var firstHardwareGraph = new HardwareGraphBuilder().Build(rootProcesses);
            var secondHardwareGraph = new HardwareGraphBuilder().Build(wrappedDiagramHardware);

            // The discovery graph is the first argument and the diagram graph the second, so each
            // result's sides follow that order.
            var graphMatching = new GraphMatchingAlgorithm<ISystemModelContent>(firstHardwareGraph, secondHardwareGraph);
            return graphMatching.MatchGraphs();
        }
    }
}
