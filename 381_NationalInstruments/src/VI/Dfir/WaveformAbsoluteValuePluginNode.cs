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
    /// Plugin node representing the "Waveform Absolute Value" Math node.
    /// </summary>
    public class WaveformAbsoluteValuePluginNode : WaveformUnaryPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Used only by Create, so every new node gets its terminals from CreateTerminalData rather
        /// than from the caller.
        /// </summary>
        private WaveformAbsoluteValuePluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path used by CopyNodeInto; the base constructor carries the copied node's state
        /// into the new parent.
        /// </summary>
        private WaveformAbsoluteValuePluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the node
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <returns>New instance of this node.</returns>
        public static WaveformAbsoluteValuePluginNode Create(Diagram diagram)
        {
            // The two strings become the input and output terminal names, so they must stay in
            // step with the primitive's terminals wired in ScriptPrimitiveCode.
            var terminalInfo = CreateTerminalData("x", "abs(x)");
            return new WaveformAbsoluteValuePluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copy a node of unknown type into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy into.</param>
        /// <param name="copyInfo">Information tracked during the copy of this node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Must construct this exact type, or a copied node would lose its unsigned-waveform
            // check and its overload group.
            return new WaveformAbsoluteValuePluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Check whether the given input type is a valid data type for this primitive.
        /// If the input type is mismatched, report a DFIR message about the mismatch and
        /// make the terminal into an erroneous data type.
        /// </summary>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // Arrays of waveforms are checked by element type, so an array of unsigned-integer
            // waveforms is rejected the same way as a single one.
            if (inputType.GetElementTypeIfArray().IsUIntAnalogWaveform())
            {
                var unaryNodeErrorInfo = new WaveformUnaryErrorInfo(InputTerminal.DataType, InputTerminal.Name);
                // Marks the error as coming from absolute value so the message text names this
                // operation rather than negate.
                unaryNodeErrorInfo.WaveformUnaryNodeUnsupportedUIntWaveform = WaveformUnaryErrorInfo.WaveformUnaryNodeUnsupported.AbsoluteValue;
                // WireBreaking severity makes the wire into this node show as broken instead of
                // compiling with a wrong type.
                var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, VIUserMessage.WaveformUnaryNodeUnsupportedInput);
                message.AddAttribute(string.Empty, unaryNodeErrorInfo.GetErrorString());
                DfirMessageHelper.SetDfirMessage(InputTerminal, message);
                // An out value is still required on failure; a double waveform gives later type
                // propagation a concrete type to continue with.
                outputType = PFTypes.DoubleAnalogWaveform;
                return false;
            }
            else
            {
                // All other inputs fall back to the shared rules in the base class.
                return base.CheckInputType(inputType, out outputType);
            }
        }

        /// <summary>
        /// Script to build the curve out of the absolute value primitive
        /// </summary>
        /// <param name="diagram">The diagram to add nodes to.</param>
        /// <param name="inputTerminal">The input terminal of this node.</param>
        /// <param name="outputTerminal">The output/return terminal of this node.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // The waveform node is lowered to the scalar absolute value primitive, which the base
            // class applies to the waveform's values.
            AbsoluteValuePrimitive absValuePrimitive = AbsoluteValuePrimitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, absValuePrimitive.XTerminal);

            // The caller wires this terminal onward, so it must be the primitive's result, not its
            // input.
            outputTerminal = absValuePrimitive.AbsOfXTerminal;
        }

        /// <summary>
        /// Gets the overload group to which this node belongs.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group.</value>
        public string OverloadGroup => "NI:AbsoluteValue".NotLocalized();

        /// <summary>
        /// Gets the overload group sub id.
        /// <para>
        /// Refer to <see cref="NationalInstruments.Dfir.IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId => typeof(WaveformAbsoluteValuePluginNode).ToString();

        /// <summary>
        /// Gets or sets the original node.
        /// </summary>
        /// <value>The original node.</value>
        public Node OriginalNode { get; set; }
    }
}
