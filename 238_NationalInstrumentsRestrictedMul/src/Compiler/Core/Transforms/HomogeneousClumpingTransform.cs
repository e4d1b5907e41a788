using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Groups the homogeneous regions that the analysis finds (<see cref="HierarchicalVertexType.DSPDHomogeneous"/>)
    /// into <see cref="HomogenousClumpNode"/>s, with the region's schedule as the clump's timing and its channel
    /// hints as the buffer properties of the wires into the clump. The behavioral-simulation counterpart of
    /// <see cref="HLSClumpingTransform"/>.
    /// </summary>
    public class HomogeneousClumpingTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var analysisTuple = Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(
                dfirRoot,
                ImplementationOptions.FixedCredit(DspDiagramDfirUtilities.GetDiagramAttributes(dfirRoot).OptimizationLevel, true));
            foreach (var region in HomogeneousClumping.Run(analysisTuple, HierarchicalVertexType.DSPDHomogeneous).ToList())
            {
                if (!region.Actors.Any())
                {
                    continue;
                }

                var clumpNode = region.CreateAnalysisClump(HomogenousClumpNode.Create, "HomogeneousClumpActor");
                ClumpingUtilities.MoveNodesToUnparameterizedClump(dfirRoot, (Frame)clumpNode, region, new List<Node>(region.Actors));
                foreach (var channel in region.ChannelHints)
                {
                    DSPDHelpers.SetBufferProperties(channel.Key, channel.Value.Size, channel.Value.Delay);
                }
            }

            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After HomogeneousClumpingTransform");
        }

        /// <summary>
        /// Whether a node stays out of homogeneous clumps whatever its rates: ports, method calls, subdiagrams,
        /// algorithm nodes, feedback nodes and clumps are scheduled on their own.
        /// </summary>
        public static bool IsBlacklistedForHomogeneousClumping(Node node)
        {
            return node is DataAccessor
                   || node is MethodCall
                   || node is SubdiagramNode
                   || node is AlvinNode
                   || node is FeedbackOutputNode
                   || node is ClumpNode;
        }
    }
}
