using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the quotient of two waveforms (x/y). Written new: the Divide waveform node (351's WaveformDivide) creates it
    /// and no part holds it; it follows its siblings, <see cref="WaveformMultiplyNode"/> and <see cref="WaveformSubtractNode"/>.
    /// </summary>
    public sealed class WaveformDivideNode : WaveformBinaryNode, IOverloadGroup
    {
        private const string OutputTerminalIdentifier = "x/y";

        private WaveformDivideNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
        }

        private WaveformDivideNode(Diagram newParentDiagram, WaveformDivideNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
        }

        /// <summary>Creates a <see cref="WaveformDivideNode"/> in the given diagram.</summary>
        public static WaveformDivideNode Create(Diagram diagram)
        {
            InitializeTerminalData(OutputTerminalIdentifier, out var terminalData);
            return new WaveformDivideNode(diagram, terminalData);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new WaveformDivideNode((Diagram)newParentNode, this, copyInfo);

        /// <inheritdoc/>
        public string OverloadGroup => "NI:Divide";

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(WaveformDivideNode).ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        /// <summary>Scripts a divide primitive of x by y into the output.</summary>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal outputTerminal)
        {
            var divide = DividePrimitive.Create(diagram);
            WiringHelpers.WireTogether(xTerminal, divide.XTerminal, SourceModelIdSource.ProjectProvider);
            WiringHelpers.WireTogether(yTerminal, divide.YTerminal, SourceModelIdSource.ProjectProvider);
            WiringHelpers.WireTogether(divide.OutputTerminal, outputTerminal, SourceModelIdSource.ProjectProvider);
        }

        /// <inheritdoc/>
        protected override string Name => "Divide";

        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);
    }
}
