using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Base class for plugin primitive nodes that follow the following attempt:
    ///  - The plugin nodes have their terminal info in CommonModelPluginNodes
    ///  - Their compilation maps directly to a simple primitive (only the primitive becomes runnable SO).
    /// This allowed us to reuse the node creation, deserialization and simple typing, along with the opt-in decomposition.
    /// </summary>
    public abstract class PluginPrimitiveNode : PluginNode
    {
        /// <summary>
        /// A factory method for plugin primitive nodes.
        /// </summary>
        /// <param name="parentNode"> The node's parent diagram </param>
        /// <param name="terminalInfo">A list of any terminals to provide information about the node's terminals</param>
        protected PluginPrimitiveNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
            // The terminal list is kept on the instance; the copy constructor does not set it, so
            // it relies on the base copy for any state.
            TerminalInfo = terminalInfo;
        }

        /// <summary>
        /// Factory constructor for copying a <see cref="PluginNode"/> into a new parent node.
        /// </summary>
        /// <param name="parentNode">The parent node to contain this new copy.</param>
        /// <param name="nodeToCopy"> The node to copy. </param>
        /// <param name="nodeCopyInfo">Information and tools for performing the copy.</param>
        protected PluginPrimitiveNode(Node parentNode, PluginPrimitiveNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>Gets the primitive's resource identifier (0 when it has none).</summary>
        public virtual int ResourceId => 0;

        /// <summary>Gets the primitive's description for the runtime (null when it has none).</summary>
        public virtual TypeSpecificPrimitiveData TypeSpecificData => null;

        /// <summary>Gets the runtime's data of one terminal (null when the primitive has no description).</summary>
        /// <param name="index">The terminal's index.</param>
        public virtual TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) => null;

        /// <summary>
        /// Builds the terminal information of a primitive described by the runtime's terminal data, in the data's order.
        /// </summary>
        /// <param name="terminalData">The runtime's terminal data.</param>
        /// <returns>The terminal information, one entry a terminal.</returns>
        protected static IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo(IEnumerable<TypeSpecificTerminalData> terminalData)
        {
            return terminalData.Select(data => new CommonPluginNodeTerminalInfo
            {
                Name = data.Name,
                Direction = data.Input ? NationalInstruments.Dfir.Direction.Input : NationalInstruments.Dfir.Direction.Output,
                DataType = data.DefaultDataType,
                SideIndex = data.SideIndex,
                Usage = data.Required ? NationalInstruments.Dfir.TerminalUsage.Required
                    : data.Recommended ? NationalInstruments.Dfir.TerminalUsage.Recommended : NationalInstruments.Dfir.TerminalUsage.Optional
            }).ToList();
        }

        /// <inheritdoc />
        /// <remarks>
        /// By default we decompose all nodes that are plugin primitives since we have no native implementations of these nodes
        /// </remarks>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Every plugin primitive is lowered at compile time, because these primitives have no
            // native implementation.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Derived primitives that are decomposed must override this; the base version always
            // throws.
            throw new NotSupportedException();
        }
    }
}
