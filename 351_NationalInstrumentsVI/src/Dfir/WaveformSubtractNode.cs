using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Does a binary Subtract on waveforms
    /// </summary>
    [SuppressMessage("Globalization", "CA1303")]
    public sealed class WaveformSubtractNode : WaveformBinaryNode, IOverloadGroup
    {
        /// <summary>
        /// The same identifier names the output terminal both when terminal data is built in Create
        /// and when the base constructors look it up, so changing it here changes both together.
        /// </summary>
        private const string OutputTerminalIdentifier = "x-y";

        /// <summary>
        /// Used by Create after the terminal data is built; the caller owns the list and it must
        /// describe the same output identifier passed to the base.
        /// </summary>
        public WaveformSubtractNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base copies state from
        /// nodeToCopy into the new parent diagram.
        /// </summary>
        private WaveformSubtractNode(Diagram newParentDiagram, WaveformSubtractNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Creation method for the WaveformSubtractNode
        /// </summary>
        /// <param name="diagram">
        /// The diagram this node will will belong to
        /// </param>
        /// <returns>
        /// A new <see cref="WaveformSubtractNode"/> instance
        /// </returns>
        public static WaveformSubtractNode Create(Diagram diagram)
        {
            // Terminal data must be built before construction because the constructor hands it
            // straight to the base.
            WaveformBinaryNode.InitializeTerminalData(OutputTerminalIdentifier, out var terminalData);

            return new WaveformSubtractNode(diagram, terminalData);
        }

        /// <summary>
        /// Copies the node into the given diagram.
        /// </summary>
        /// <param name="newParentNode">
        /// The node on which the copy should be made
        /// </param>
        /// <param name="copyInfo">
        /// What gets copied
        /// </param>
        /// <returns>
        /// The copied node
        /// </returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the copy target is always a Diagram; any other node type throws
            // InvalidCastException.
            return new WaveformSubtractNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The overload group of the node, NI:Subtract.
        /// </summary>
        public string OverloadGroup => "NI:Subtract";

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformSubtractNode).ToString();

        /// <summary>
        /// The original node of the overload
        /// </summary>
        public Node OriginalNode { get; set; }

        #region script related methods

        /// <summary>
        /// Provides the primitive node to be scripted into the diagram.
        /// </summary>
        /// <param name="diagram">
        /// The diagram that the code will be scripted into.
        /// </param>
        /// <param name="xTerminal">
        /// The terminal defining the X input of the node.
        /// </param>
        /// <param name="yTerminal">
        /// The terminal defining the Y input of the node.  
        /// </param>
        /// <param name="outputTerminal">
        /// The terminal defining the output of the node.
        /// </param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal outputTerminal)
        {
            // get the primitive node corresponding to the waveform operation, in this case: Subtract
            SubtractPrimitive primitive = SubtractPrimitive.Create(diagram);

            // connect the primitive node's X input
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.PluginNode);

            // connect the primitives node's Y input
            WiringHelpers.WireTogether(yTerminal, primitive.YTerminal, SourceModelIdSource.PluginNode);

            // connect the primitive node's output
            WiringHelpers.WireTogether(primitive.OutputTerminal, outputTerminal, SourceModelIdSource.PluginNode);
        }
        #endregion

        /// <summary>
        /// Get the node name
        /// </summary>
        protected override string Name => "Subtract";

        /// <inheritdoc />
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            // Explicit interface implementation forwards to the base so overload resolution sees
            // the same side index as the node itself.
            return base.GetSideIndexFromTerminal(terminal);
        }
    }
}
