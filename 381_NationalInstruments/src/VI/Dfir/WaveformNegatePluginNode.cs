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
    /// Plugin node representing the "Waveform Negate" Math node.
    /// </summary>
    public class WaveformNegatePluginNode : WaveformUnaryPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Used only by Create, so terminals always come from CreateTerminalData.
        /// </summary>
        private WaveformNegatePluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path used by CopyNodeInto; the base constructor carries the copied node's state.
        /// </summary>
        private WaveformNegatePluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the node
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <returns>New instance of this node.</returns>
        public static WaveformNegatePluginNode Create(Diagram diagram)
        {
            // Terminal names "x" and "-x" should match the negate primitive's terminals wired
            // below.
            var terminalInfo = CreateTerminalData("x", "-x");
            return new WaveformNegatePluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copy a node of unknown type into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy into.</param>
        /// <param name="copyInfo">Information tracked during the copy of this node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Must construct this exact type so the copy keeps the unsigned-waveform rejection and
            // its overload group.
            return new WaveformNegatePluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Check whether the given input type is a valid data type for this primitive.
        /// If the input type is mismatched, report a DFIR message about the mismatch and
        /// make the terminal into an erroneous data type.
        /// </summary>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // Unsigned-integer waveforms are rejected, also when they are array elements.
            if (inputType.GetElementTypeIfArray().IsUIntAnalogWaveform())
            {
                var unaryNodeErrorInfo = new WaveformUnaryErrorInfo(InputTerminal.DataType, InputTerminal.Name);
                // Tags the error with Negate so the message names this operation.
                unaryNodeErrorInfo.WaveformUnaryNodeUnsupportedUIntWaveform = WaveformUnaryErrorInfo.WaveformUnaryNodeUnsupported.Negate;
                // WireBreaking severity breaks the incoming wire instead of letting the diagram
                // compile.
                var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, VIUserMessage.WaveformUnaryNodeUnsupportedInput);
                message.AddAttribute(string.Empty, unaryNodeErrorInfo.GetErrorString());
                DfirMessageHelper.SetDfirMessage(InputTerminal, message);
                // An out value is still required on failure; double waveform lets propagation go
                // on with a concrete type.
                outputType = PFTypes.DoubleAnalogWaveform;
                return false;
            }
            else
            {
                // All other inputs use the base class rules.
                return base.CheckInputType(inputType, out outputType);
            }
        }

        /// <summary>
        /// Script to build the curve out of the negate primitive
        /// </summary>
        /// <param name="diagram">The diagram to add nodes to.</param>
        /// <param name="inputTerminal">The input terminal of this node.</param>
        /// <param name="outputTerminal">The output/return terminal of this node.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Lowered to the scalar negate primitive, applied to the waveform's values by the base
            // class.
            NegatePrimitive negatePrimitive = NegatePrimitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, negatePrimitive.XTerminal);

            // Result terminal handed back for the caller to wire onward.
            outputTerminal = negatePrimitive.MinusXTerminal;
        }

        /// <summary>
        /// Gets the overload group to which this node belongs.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group.</value>
        public string OverloadGroup => "NI:Negate".NotLocalized();

        /// <summary>
        /// Gets the overload group sub id.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId => typeof(WaveformNegatePluginNode).ToString();

        /// <summary>
        /// Gets or sets the original node.
        /// </summary>
        /// <value>The original node.</value>
        public Node OriginalNode { get; set; }
    }
}
