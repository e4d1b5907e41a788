using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposition step that utilizes the <see cref="IDecomposeImplementation"/> interface.
    /// </summary>
    public sealed class PluginNodeDecompositionStep : IDecompositionStep
    {
        private readonly ISemanticAnalysisTargetInfo _targetInfo;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="targetInfo">Target semantic analysis information</param>
        public PluginNodeDecompositionStep(ISemanticAnalysisTargetInfo targetInfo)
            : this(OverloadedPluginNodesBehavior.DoNotDecompose,
                  targetInfo)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="overloadedPluginNodesBehavior">Behavior of PluginNode decomposition related to OverloadGroup nodes.</param>
        /// <param name="targetInfo">Target semantic analysis information</param>
        public PluginNodeDecompositionStep(OverloadedPluginNodesBehavior overloadedPluginNodesBehavior, ISemanticAnalysisTargetInfo targetInfo)
            : this (overloadedPluginNodesBehavior, null, targetInfo)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="overloadedPluginNodesBehavior">Behavior of PluginNode decomposition related to OverloadGroup nodes.</param>
        /// <param name="pluginNodeTerminalAssociators">Contains the terminal associator used to decompose each plugin node.</param>
        /// <param name="targetInfo">Target semantic analysis information</param>
        public PluginNodeDecompositionStep(OverloadedPluginNodesBehavior overloadedPluginNodesBehavior, IMapPluginNodeTerminalAssociators pluginNodeTerminalAssociators, ISemanticAnalysisTargetInfo targetInfo)
        {
            Verifier.VerifyArgumentIsNotNull(targetInfo, "targetInfo");

            OverloadedPluginNodesBehavior = overloadedPluginNodesBehavior;
            PluginNodeTerminalAssociators = pluginNodeTerminalAssociators;
            _targetInfo = targetInfo;
        }

        /// <summary>
        /// Gets the PluginNode decomposition behavior for OverloadGroup nodes.
        /// </summary>
        public OverloadedPluginNodesBehavior OverloadedPluginNodesBehavior
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the mapping of plugin nodes to their associators.
        /// </summary>
        public IMapPluginNodeTerminalAssociators PluginNodeTerminalAssociators
        {
            get;
            private set;
        }

        /// <inheritdoc />
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is IDecomposeImplementation decomposer)
            {
                // A plugin decomposes only once the compile has reached the stage it asks for;
                // overload groups also need the Decompose setting.
                if (decomposer.DecomposeWhen(_targetInfo) <= caller.CurrentStage)
                {
                    if (!(node is IOverloadGroup) || this.OverloadedPluginNodesBehavior == OverloadedPluginNodesBehavior.Decompose)
                    {
                        return await DecomposePluginNodeAsync(node,
                                                               decomposer,
                                                               cancellationToken);
                    }
                }
            }
            return DecompositionTransformResult.DidNotDecompose;
        }

        private async Task<DecompositionTransformResult> DecomposePluginNodeAsync(Node node, IDecomposeImplementation decomposer, CompileCancellationToken cancellationToken)
        {
            DecompositionTerminalAssociator associator = new DecompositionTerminalAssociator(node.Terminals);
            // The plugin writes its graph into a new placeholder root, which the inliner then
            // empties and removes.
            DfirRoot placeholderDfirRoot = CompoundDecomposition.CreatePlaceholderDfirRoot(node.DfirRoot);
            await decomposer.DecomposeAsync(placeholderDfirRoot.BlockDiagram, associator, _targetInfo, cancellationToken);
            InliningHelper.ReplaceNodeWithInlinedVI(node, placeholderDfirRoot, associator, decomposer.SynchronizeAtNodeBoundaries);
            //
            // To keep track of the IDs of inlined nodes set by this plugin decomposition
            //
            if (PluginNodeTerminalAssociators != null)
            {
                PluginNodeTerminalAssociators.MapPluginNodeToTerminalAssociator(node, associator);
            }

            // A decomposition that syncs at node boundaries is wrapped in a frame, which is
            // reported as a subgraph loop.
            return decomposer.SynchronizeAtNodeBoundaries ? DecompositionTransformResult.DecomposedIntoNewStructure : DecompositionTransformResult.DecomposedIntoSameDiagram;
        }
    }
}
