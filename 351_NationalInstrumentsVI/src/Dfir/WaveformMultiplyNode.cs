using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the product of two waveforms.
    /// </summary>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/*" />
    public sealed class WaveformMultiplyNode : WaveformBinaryNode, IOverloadGroup
    {
        /// <summary>
        /// Constant for User representation of the output terminal [x*y]
        /// </summary>
        private const string OutputTerminalIdentifier = "x*y";

        /// <summary>
        /// Constructor
        /// </summary>
        public WaveformMultiplyNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="newParentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        private WaveformMultiplyNode(Diagram newParentDiagram, WaveformMultiplyNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Creates an instance of WaveformMultiplyNode.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>The created node.</returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Method[@Name='Create']/*" />
        public static WaveformMultiplyNode Create(Diagram diagram)
        {
            // Terminal layout comes from the base class; only the output name is specific to
            // multiply.
            InitializeTerminalData(OutputTerminalIdentifier, out var terminalData);
            return new WaveformMultiplyNode(diagram, terminalData);
        }

        /// <summary>
        /// Copies the node.
        /// </summary>
        /// <param name="newParentNode">The parent node of the copy</param>
        /// <param name="copyInfo">Information for the copied node</param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Method[@Name='CopyNodeInto']/*" />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new WaveformMultiplyNode((Diagram)newParentNode, this, copyInfo);

        /// <summary>
        /// Refers to name of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Property[@Name='OverloadGroup']/*" />
        public string OverloadGroup => "NI:Multiply";

        /// <summary>
        /// Refers to sub-overload of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Property[@Name='OverloadGroupSubId']/*" />
        public string OverloadGroupSubId
            => typeof(WaveformMultiplyNode).ToString();

        /// <summary>
        /// References to the original node.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Property[@Name='OriginalNode']/*" />
        public Node OriginalNode { get; set; }
        /// <summary>
        /// Scripts the primitive code.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="xTerminal"></param>
        /// <param name="yTerminal"></param>
        /// <param name="outputTerminal"></param>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Method[@Name='ScriptPrimitiveCode']/*" />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal outputTerminal)
        {
            // Create Multiply prim
            var waveformMultiplyPrim = MultiplyPrimitive.Create(diagram);
            // Argument order matters for terminal mapping: x goes to X and y to Y even though
            // multiplication is commutative.
            WiringHelpers.WireTogether(xTerminal, waveformMultiplyPrim.XTerminal, SourceModelIdSource.ProjectProvider);
            WiringHelpers.WireTogether(yTerminal, waveformMultiplyPrim.YTerminal, SourceModelIdSource.ProjectProvider);
            // The product is wired to the terminal the base class supplies, not returned, unlike
            // the unary nodes.
            WiringHelpers.WireTogether(waveformMultiplyPrim.OutputTerminal, outputTerminal, SourceModelIdSource.ProjectProvider);
        }

        /// <summary>
        /// Gets the name of the node for compiler messages.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyNode']/Property[@Name='Name']/*" />
        protected override string Name => "Multiply";

        /// <summary>
        /// Explicit implementation forwards to the base terminal lookup for overload resolution.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);
    }
}
