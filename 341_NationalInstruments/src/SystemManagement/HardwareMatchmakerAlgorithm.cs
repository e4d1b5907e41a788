/*
 * Matches discovered hardware against diagram hardware. It builds one graph from the discovery
 * tree's root processes and one from the diagram tree's root processes that are of hardware kind.
 * It then passes both graphs to a generic graph matching algorithm and returns that algorithm's
 * results.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
namespace NationalInstruments.SystemManagement
{
	internal sealed class HardwareMatchmakerAlgorithm : IHardwareMatchmakerAlgorithm
	{
		private readonly ITree _discoveryTree;
		private readonly ITree _diagramTree;

		public HardwareMatchmakerAlgorithm(ITree discoveryTree, ITree diagramTree)
		{
			_discoveryTree = discoveryTree;
			_diagramTree = diagramTree;
		}

		public IEnumerable<GraphMatchingResult<ISystemModelContent>> DetectHardwareMatches()
		{
			var discoveryGraphComparer = new DiscoveredHardwareComparer();
			// Discovery roots are ordered with the discovery comparer, so the discovery graph is
			// built from roots in comparer order rather than in tree order.
			var sortedDiscoveryRoots =
				_discoveryTree.RootProcesses().OrderBy(x => (ISystemModelContent)x, discoveryGraphComparer);
			var diagramRoots = _diagramTree.RootProcesses().OfKind<HardwareKind>();
			var discoveryGraph = new HardwareGraphBuilder().Build(sortedDiscoveryRoots);
			var diagramGraph = new HardwareGraphBuilder().Build(diagramRoots);
			var graphMatchingAlgorithm = new GraphMatchingAlgorithm<ISystemModelContent>(discoveryGraph, diagramGraph);

			return graphMatchingAlgorithm.MatchGraphs();
		}
	}
}
