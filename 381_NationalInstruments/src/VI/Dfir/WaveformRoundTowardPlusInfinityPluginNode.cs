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
    /// Plugin node representing the "Waveform Round Toward +Infinity" Math node.
    /// </summary>
    public class WaveformRoundTowardPlusInfinityPluginNode : WaveformUnaryPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Used only by Create, so terminals always come from CreateTerminalData.
        /// </summary>
        private WaveformRoundTowardPlusInfinityPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path used by CopyNodeInto; the base constructor carries the copied node's state.
        /// </summary>
        private WaveformRoundTowardPlusInfinityPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the node
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <returns>New instance of this node.</returns>
        public static WaveformRoundTowardPlusInfinityPluginNode Create(Diagram diagram)
        {
            // The output label states the rule: for example 2.1 gives 3 and -2.9 gives -2.
            var terminalInfo = CreateTerminalData("x", "ceil(x): smallest int >= x");
            return new WaveformRoundTowardPlusInfinityPluginNode(diagram, terminalInfo);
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
            return new WaveformRoundTowardPlusInfinityPluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Script to build the curve out of the round toward +infinity primitive
        /// </summary>
        /// <param name="diagram">The diagram to add nodes to.</param>
        /// <param name="inputTerminal">The input terminal of this node.</param>
        /// <param name="outputTerminal">The output/return terminal of this node.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // No CheckInputType override here, so every input type the base class accepts is
            // allowed.
            RoundTowardPlusInfinityPrimitive roundPosInfPrimitive = RoundTowardPlusInfinityPrimitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, roundPosInfPrimitive.XTerminal);

            // Ceiling result terminal handed back for the caller to wire onward.
            outputTerminal = roundPosInfPrimitive.CeilOfXSmallestIntGreaterThanEqualToXTerminal;
        }

        /// <summary>
        /// Gets the overload group to which this node belongs.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group.</value>
        public string OverloadGroup => "NI:RoundTowardPositiveInfinity".NotLocalized();

        /// <summary>
        /// Gets the overload group sub id.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId => typeof(WaveformRoundTowardPlusInfinityPluginNode).ToString();

        /// <summary>
        /// Gets or sets the original node.
        /// </summary>
        /// <value>The original node.</value>
        public Node OriginalNode { get; set; }
    }
}
