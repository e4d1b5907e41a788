using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.VI.Dfir
{
    /// <summary> A dfir node for waveform absolute value.</summary>
    public sealed class WaveformAbsoluteValueNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformAbsoluteValueNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) :
            base(parentNode, terminalInfo)
        {
        }

        private WaveformAbsoluteValueNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Creates a new instance of the <see cref="WaveformAbsoluteValueNode"/>.</summary>
        public static WaveformAbsoluteValueNode Create(Diagram diagram)
        {
            var terminalInfo = CreateTerminalData("x", "abs(x)");
            return new WaveformAbsoluteValueNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformAbsoluteValueNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // An array of waveforms is checked by its element type, so a single waveform and an
            // array of them follow the same rule.
            ValriTor elementType = inputType.GetElementTypeIfArray();
            if (elementType.IsUIntAnalogWaveform())
            {
                // Unsigned integer waveforms are rejected here rather than in the base check, so
                // they get their own specific error text instead of a generic type conflict.
                WaveformUnaryErrorInfo waveformUnaryErrorInfo = new WaveformUnaryErrorInfo(this.InputTerminal.DataType, this.InputTerminal.Identifier)
                { WaveformUnaryNodeUnsupportedUnsignedIntegerWaveform = WaveformUnaryNodeUnsupported.UnsignedIntegerWaveform };

                // The message is wire breaking, so the diagram cannot compile until the input is
                // changed to a supported type.
                DfirMessage unsupportedInputMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, VIUserMessage.WaveformUnaryNodeUnsupportedInput);
                unsupportedInputMessage.AddAttribute(string.Empty, waveformUnaryErrorInfo.GetErrorString());
                DfirMessageHelper.SetDfirMessage(this.InputTerminal, unsupportedInputMessage);

                // A double waveform output is still assigned on failure, so terminals downstream
                // keep a usable type while the error is shown.
                outputType = SolvaNia.DoubleAnalogWaveform;
                return false;
            }
            // Every other element type, including arrays of waveforms, is left to the shared unary
            // check in the base class.
            return base.CheckInputType(inputType, out outputType);
        }

        /// <summary>Implements the function of the primitive that this node scripts to.</summary>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            AbsoluteValuePrimitive absoluteValuePrimitive = AbsoluteValuePrimitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, absoluteValuePrimitive.InputTerminal, SourceModelIdSource.Propagated);
            outputTerminal = absoluteValuePrimitive.OutputTerminal;
        }

        #region IOverloadGroup Implementation

        /// <summary>Gets the overload group identifier that should be used by members of this overload group, NOT including an instance name.</summary>
        public string OverloadGroup
        {
            get
            {
                // Every node in one overload group must return the same identifier; the sub id
                // below is what tells members apart.
                return "NI:AbsoluteValue";
            }
        }

        /// <summary>Gets the instance specific component id for the group member.</summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformAbsoluteValueNode).ToString(); }
        }

        /// <summary> Refers to the interpreted or original node that is connected to the built-in MocNode. </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the side index for the given terminal.
        /// </summary>
        /// <param name="terminal">Terminal that may be one of this node's terminals.</param>
        /// <returns>
        /// Side index for <paramref name="terminal"/> if it is a terminal of this node; otherwise SideIndex.Invalid.
        /// </returns>
        /// <remarks>Used to disambiguate overload candidates based on the structure to which they are wired.</remarks>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return base.GetSideIndexFromTerminal(terminal);
        }

        #endregion
    }
}
