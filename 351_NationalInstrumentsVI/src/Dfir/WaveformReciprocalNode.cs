using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the reciprocal of a waveform.
    /// </summary>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/*" />
    public sealed class WaveformReciprocalNode : WaveformUnaryNode, IOverloadGroup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        private WaveformReciprocalNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        private WaveformReciprocalNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates an instance of the WaveformReciprocalNode.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>The created node.</returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Method[@Name='Create']/*" />
        public static WaveformReciprocalNode Create(Diagram diagram)
        {
            // The names "x" and "1/x" are the user-visible terminal labels.
            var terminalInfo = CreateTerminalData("x", "1/x");
            return new WaveformReciprocalNode(diagram, terminalInfo);
        }

        /// <summary>
        /// CopyNodeInto
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Method[@Name='CopyNodeInto']/*" />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
                => new WaveformReciprocalNode(newParentNode, this, copyInfo);

        /// <summary>
        /// Scripts the primitive code.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Method[@Name='ScriptPrimitiveCode']/*" />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // The reciprocal is applied to the Y samples; a zero sample is passed to the primitive
            // unchanged, with no check here.
            var draw = ReciprocalPrimitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, draw.InputTerminal, SourceModelIdSource.ProjectProvider);
            // The out terminal lets the base class rebuild the waveform around the result.
            outputTerminal = draw.OutputTerminal;
        }

        /// <summary>
        /// Refers to name of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Property[@Name='OverloadGroup']/*" />
        public string OverloadGroup => "NI:Reciprocal";

        /// <summary>
        /// Refers to sub-overload of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Property[@Name='OverloadGroupSubId']/*" />
        public string OverloadGroupSubId
            => typeof(WaveformReciprocalNode).ToString();

        /// <summary>
        /// References to the original node.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformReciprocalNode']/Property[@Name='OriginalNode']/*" />
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation forwards to the base terminal lookup for overload resolution.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);
    }
}
