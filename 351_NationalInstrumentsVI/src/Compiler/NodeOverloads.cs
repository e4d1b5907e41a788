using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.SCT;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides an API for getting all PMs that could technically be inlined into a node (ones with compatible inputs / outputs).
    /// </summary>
    public static class NodeOverloads
    {
        /// <summary>
        /// Gets the overload set of the given node asynchronously.
        /// </summary>
        /// <param name="host">The composition host to grab the export from.</param>
        /// <param name="node">The node to gather an overload set for.</param>
        /// <returns>An instance of the overload set.</returns>
        public static Task<HashSet<IOverloadInstanceInfo>> GetOverloadSetAsync(ICompositionHost host, Node node)
        {
            // Uses a new, never-cancelled token, so the lookup cannot be cancelled by the caller.
            return host.GetSharedExportedValue<NodeOverloadsCache>().GetOverloadSet(node.NodeOverloadGroup, node, new CompileCancellationToken()).Task;
        }
    }

    /// <summary>
    /// Pairs a source-model node with an optional dfir node; the dfir node is null when built with
    /// the two-argument constructor.
    /// </summary>
    internal struct NodeAndOverloadInstanceInfo
    {
        public Node SourceModelNode { get; }

        public NationalInstruments.Dfir.Node Node { get; }

        public IOverloadInstanceInfo OverloadInstanceInfo { get; }

        public NodeAndOverloadInstanceInfo(Node sourceModelNode, NationalInstruments.Dfir.Node node, IOverloadInstanceInfo overloadInstanceInfo)
        {
            SourceModelNode = sourceModelNode;
            Node = node;
            OverloadInstanceInfo = overloadInstanceInfo;
        }

        /// <summary>
        /// Use this constructor when there is no dfir node yet; Node is then null.
        /// </summary>
        public NodeAndOverloadInstanceInfo(Node sourceModelNode, IOverloadInstanceInfo overloadInstanceInfo)
            : this(sourceModelNode, null, overloadInstanceInfo)
        {
        }
    }
}
