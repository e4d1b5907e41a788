using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Negates a waveform.
    /// </summary>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/*" />
    public sealed class WaveformNegateNode : WaveformUnaryNode, IOverloadGroup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        private WaveformNegateNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        private WaveformNegateNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates an instance of the WaveformNegateNode.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>The created node.</returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Method[@Name='Create']/*" />
        public static WaveformNegateNode Create(Diagram diagram)
        {
            // The names "x" and "-x" are the user-visible terminal labels.
            var terminalInfo = CreateTerminalData("x", "-x");
            return new WaveformNegateNode(diagram, terminalInfo);
        }

        /// <summary>
        /// CopyNodeInto
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Method[@Name='CopyNodeInto']/*" />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
                => new WaveformNegateNode(newParentNode, this, copyInfo);

        /// <summary>
        /// Checks if the input type is a waveform.
        /// </summary>
        /// <param name="inputType"></param>
        /// <param name="outputType"></param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Method[@Name='CheckInputType']/*" />
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            var elementType = inputType.GetElementTypeIfArray();
            // Unsigned waveforms are rejected because negating unsigned samples cannot represent
            // the result.
            if (elementType.IsUIntAnalogWaveform())
            {
                // this is an unsigned integer analog waveform.
                // Error to attempt to run with this
                var errorInfo = new WaveformUnaryErrorInfo(InputTerminal.DataType, InputTerminal.Identifier)
                {
                    WaveformUnaryNodeUnsupportedUnsignedIntegerWaveform = WaveformUnaryNodeUnsupported.Negate
                };

                // Severe and wire-breaking, so the compile fails at this input instead of
                // producing code.
                var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, VIUserMessage.WaveformUnaryNodeUnsupportedInput);
                dfirMessage.AddAttribute(string.Empty, errorInfo.GetErrorString(), true);
                DfirMessageHelper.SetDfirMessage(InputTerminal, dfirMessage);

                // The output is still given a concrete waveform type so downstream type
                // propagation can go on while the error stands.
                outputType = SolvaNia.DoubleAnalogWaveform;
                return false;
            }
            else return base.CheckInputType(inputType, out outputType);
        }

        /// <summary>
        /// Scripts the primitive code.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Method[@Name='ScriptPrimitiveCode']/*" />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Negate receives the Y samples and returns samples of the same shape.
            var draw = NegatePrimitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, draw.InputTerminal, SourceModelIdSource.ProjectProvider);
            outputTerminal = draw.OutputTerminal;
        }

        /// <summary>
        /// Refers to name of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Property[@Name='OverloadGroup']/*" />
        public string OverloadGroup => "NI:Negate";

        /// <summary>
        /// Refers to sub-overload of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Property[@Name='OverloadGroupSubId']/*" />
        public string OverloadGroupSubId
            => typeof(WaveformNegateNode).ToString();

        /// <summary>
        /// References to the original node.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNegateNode']/Property[@Name='OriginalNode']/*" />
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation forwards to the base terminal lookup for overload resolution.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);

    }
}
