using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>Graph plugin node for the waveform add.</summary>
    public sealed class WaveformAddNode : WaveformBinaryNode, IOverloadGroup
    {
        /// <summary>
        /// The base class receives this identifier both when the node is created and when it is
        /// copied, so the output terminal keeps the same name in both cases.
        /// </summary>
        private const string OutputTerminalIdentifier = "x+y";

        private WaveformAddNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData) :
            base(diagram, terminalData, OutputTerminalIdentifier)
        {
        }

        private WaveformAddNode(Diagram newParentDiagram, WaveformAddNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
        }

        /// <summary>Creates a new instance of the <see cref="WaveformAddNode"/>.</summary>
        public static WaveformAddNode Create(Diagram diagram)
        {
            WaveformBinaryNode.InitializeTerminalData(OutputTerminalIdentifier, out var terminalData);
            return new WaveformAddNode(diagram, terminalData);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes a copy is only ever placed into a diagram; any other parent type
            // throws an InvalidCastException.
            return new WaveformAddNode((Diagram)newParentNode, this, copyInfo);
        }

        #region IOverloadGroup Implementation

        /// <summary>Gets the overload group identifier that should be used by members of this overload group, NOT including an instance name.</summary>
        public string OverloadGroup
        {
            get
            {
                // This must match the identifier shared by every other member of the add overload
                // group.
                return "NI:Add";
            }
        }

        /// <summary>Gets the instance specific component id for the group member.</summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformAddNode).ToString(); }
        }

        /// <summary> Refers to the interpreted or original node that is connected to the built-in MocNode. </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc/>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal outputTerminal)
        {
            // Both inputs and the output are wired in. The output terminal already exists and is
            // passed in, so it is not produced here.
            AddPrimitive addPrimitive = AddPrimitive.Create(diagram);
            WiringHelpers.WireTogether(xTerminal, addPrimitive.XTerminal, SourceModelIdSource.Propagated);
            WiringHelpers.WireTogether(yTerminal, addPrimitive.YTerminal, SourceModelIdSource.Propagated);
            // The primitive's output is wired forward into the node's existing output terminal,
            // instead of the output being handed back as in the unary nodes.
            WiringHelpers.WireTogether(addPrimitive.OutputTerminal, outputTerminal, SourceModelIdSource.Propagated);
        }

        /// <inheritdoc/>
        protected override string Name => "Add";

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
    }
}
