using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Helper class for plugin node transforms.
    /// </summary>
    public static class BehavioralSimulationPluginNodes
    {
        /// <summary>
        /// Calls the BehavioralSimulationTransformAsync method of all plugin nodes that implement the
        /// IAsyncDspNodeDfirTransform interface, awaiting each in turn.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root element.</param>
        /// <param name="allNodes">Complete collection of nodes.</param>
        /// <param name="compileInfo">The compiler information.</param>
        /// <returns>An asynchronous task to be awaited.</returns>
        public static async System.Threading.Tasks.Task TransformPluginNodesAsync(
            this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> allNodes,
            DspDiagramCompileInfo compileInfo)
        {
            // Plugins run one at a time in allNodes order. The first DspDiagramCompilerException
            // stops the rest and marks the compile abandoned, while any other exception
            // propagates.
            try
            {
                // Handle plugins that implement async interface function
                foreach (var asyncDfirTransform in allNodes.OfType<IAsyncDspNodeDfirTransform>())
                {
                    // Each transform is awaited before the next starts, so a plugin sees the graph
                    // as the earlier ones left it.
                    await asyncDfirTransform.BehavioralSimulationTransformAsync(dfirRoot, compileInfo);
                }
            }
            catch (DspDiagramCompilerException)
            {
                DspDiagramCompileInfo.SetAbandonCompile(dfirRoot);
                // No more plugin nodes should run after that.
            }
        }
    }
}
