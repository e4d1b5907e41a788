using System;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node representing the "Waveform Decrement" Math node.
    /// </summary>
    public class WaveformDecrementPluginNode : WaveformUnaryPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Used only by Create, so terminals always come from CreateTerminalData.
        /// </summary>
        private WaveformDecrementPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path used by CopyNodeInto; the base constructor carries the copied node's state.
        /// </summary>
        private WaveformDecrementPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the node
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <returns>New instance of this node.</returns>
        public static WaveformDecrementPluginNode Create(Diagram diagram)
        {
            // Terminal names "x" and "x-1" follow the decrement primitive's labels; for example
            // 1.5 gives 0.5.
            var terminalInfo = CreateTerminalData("x", "x-1");
            return new WaveformDecrementPluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copy a node of unknown type into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy into.</param>
        /// <param name="copyInfo">Information tracked during the copy of this node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Must construct this exact type so the copy keeps its scripted primitive and overload
            // group.
            return new WaveformDecrementPluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Script to build the curve out of the Decrement primitive
        /// </summary>
        /// <param name="diagram">The diagram to add nodes to.</param>
        /// <param name="inputTerminal">The input terminal of this node.</param>
        /// <param name="outputTerminal">The output/return terminal of this node.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // No CheckInputType override here, so unsigned inputs, zero included, reach the
            // primitive as they are.
            DecrementPrimitive decPrimitive = DecrementPrimitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, decPrimitive.XTerminal);

            // Result terminal handed back for the caller to wire onward.
            outputTerminal = decPrimitive.XMinus1Terminal;
        }

        /// <summary>
        /// Gets the overload group to which this node belongs.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group.</value>
        public string OverloadGroup => "NI:Decrement".NotLocalized();

        /// <summary>
        /// Gets the overload group sub id.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId => typeof(WaveformDecrementPluginNode).ToString();

        /// <summary>
        /// Gets or sets the original node.
        /// </summary>
        /// <value>The original node.</value>
        public Node OriginalNode { get; set; }
    }
}
