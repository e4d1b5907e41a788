using System;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A dataflow decomposition step that deals with plugin nodes.
    /// </summary>
    /// <remarks>Only to be used until all usages of <see cref="PluginNode"/> are removed.</remarks>
    public sealed class PluginNodeObsoleteDecompositionStep : IDecompositionStep
    {
        private readonly NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo _targetInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginNodeObsoleteDecompositionStep"/> classs.
        /// </summary>
        /// <param name="targetInfo">The <see cref="ISemanticAnalysisTargetInfo"/>.</param>
        public PluginNodeObsoleteDecompositionStep(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
            : this(null, targetInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginNodeObsoleteDecompositionStep"/> classs.
        /// </summary>
        /// <param name="pluginNodeTerminalAssociators">The mapping of plugin nodes to decomposition terminal associators.</param>
        /// <param name="targetInfo">The <see cref="ISemanticAnalysisTargetInfo"/>.</param>
        public PluginNodeObsoleteDecompositionStep(IMapPluginNodeTerminalAssociators pluginNodeTerminalAssociators, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            Verifier.VerifyArgumentIsNotNull(targetInfo, "targetInfo");

            PluginNodeTerminalAssociators = pluginNodeTerminalAssociators;
            _targetInfo = targetInfo;
        }

        /// <summary>
        /// Gets the mapping of plugin nodes to decomposition terminal associators that correspond to their decompositions.
        /// </summary>
        public IMapPluginNodeTerminalAssociators PluginNodeTerminalAssociators { get; private set; }

        /// <inheritdoc />
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
#pragma warning disable 612, 618
            // Any node that is not a PluginNodeObsolete falls through to DidNotDecompose.
            PluginNodeObsolete pluginNode = node as PluginNodeObsolete;
#pragma warning restore 612, 618
			if (pluginNode != null)
            {
                // Nodes with no type-propagation implementation are expanded before semantic
                // analysis. All plugin nodes are expanded after semantic analysis, so a node with
                // an implementation waits for type propagation first.
                if ((caller.CurrentStage == DecomposeStrategy.BeforeSemanticAnalysis && pluginNode.TypePropagationImplementation == null) ||
                    caller.CurrentStage == DecomposeStrategy.AfterSemanticAnalysis)
                {
                    return await DecomposePluginNodeObsoleteAsync(pluginNode, cancellationToken);
                }
            }
            return DecompositionTransformResult.DidNotDecompose;
        }

        private async Task<DecompositionTransformResult> DecomposePluginNodeObsoleteAsync(NationalInstruments.Dfir.Plugin.PluginNodeObsolete node, CompileCancellationToken cancellationToken)
        {
            var associator = node.GetTerminalAssociator();
            var decomposer = node.DecomposeImplementation;

            // The plugin builds its expansion in an empty placeholder root. That root is then
            // inlined in place of the node, using the associator to connect the plugin's terminal
            // names to the outer wires.
            var placeHolderVI = CompoundDecomposition.CreatePlaceholderDfirRoot(node.DfirRoot);
            await decomposer.DecomposeAsync(placeHolderVI.BlockDiagram, associator, _targetInfo, cancellationToken);
            InliningHelper.ReplaceNodeWithInlinedVI(node, placeHolderVI, associator, decomposer.SynchronizeAtNodeBoundaries);

            // The mapping is recorded only when a map was supplied. The single-argument
            // constructor passes null, which skips this step.
            if (PluginNodeTerminalAssociators != null)
            {
                PluginNodeTerminalAssociators.MapPluginNodeToTerminalAssociator(node, associator);
            }

            // The result tells the caller whether the inlined expansion keeps synchronization at
            // the node boundaries.
            return decomposer.SynchronizeAtNodeBoundaries ? DecompositionTransformResult.DecomposedAndInlinedWithSynchronizeAtNodeBoundaries : DecompositionTransformResult.DecomposedAndInlined;
        }
    }
}
